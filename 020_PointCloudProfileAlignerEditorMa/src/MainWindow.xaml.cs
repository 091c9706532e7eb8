using System.Windows;
using Splat;
using Wellemex.App.Editor.Contracts;
using Wellemex.App.Editor.Controls.ViewModels.Cad;
using Wellemex.App.Editor.PointCloudProfileAligner.ContextMenus;
using Wellemex.App.Editor.PointCloudProfileAligner.ViewModels;
using Wellemex.App.Editor.ViewModels;

namespace Wellemex.App.Editor.PointCloudProfileAligner
{
    /// <summary>
    /// The three canvases (unified, source, target) with MainViewModel, the transformations panel and the menu.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            DataContext = new MainViewModel(SourceCanvas.Canvas, TargetCanvas.Canvas, UnifiedCanvas.Canvas);
            TransformationsPanel.DataContext = new TransformationsViewModel();
            MenuPanel.DataContext = new MenuViewModel();

            var menu = (MenuService)Locator.Current.GetService<IMenuService>();
            UndoButton.Command = menu.GoBackCommand;
            RedoButton.Command = menu.GoNextCommand;

            var contextMenu = new EditorContextMenu();
            CanvasContextMenu.Attach(UnifiedCanvas, contextMenu);
            CanvasContextMenu.Attach(SourceCanvas, contextMenu);
            CanvasContextMenu.Attach(TargetCanvas, contextMenu);
        }
    }
}
