/*
 * Builds the aligner's window from one MainViewModel over the three canvases and separate view
 * models for the transformations panel and the menu. It wires them together through services found
 * with Splat's Locator. A mouse-down on any canvas makes it current in the CAD service. That
 * service's Current stream then pushes the current canvas's ID into the menu view model. Undo and
 * redo buttons take the menu service's commands, and one context menu instance is shared by all
 * three canvases.
 */
using System;
using System.Reactive.Linq;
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
            // Must run first: the named controls used below (SourceCanvas, MenuPanel, UndoButton,
            // ...) are only set by InitializeComponent.
            InitializeComponent();

            // The view model takes the canvases in source, target, unified order, not the order of
            // the loop below.
            DataContext = new MainViewModel(SourceCanvas.Canvas, TargetCanvas.Canvas, UnifiedCanvas.Canvas);
            TransformationsPanel.DataContext = new TransformationsViewModel();
            var menuViewModel = new MenuViewModel();
            MenuPanel.DataContext = menuViewModel;

            // As the shell does: a click makes a canvas current; the menu's draw buttons follow the current canvas.
            var canvases = Locator.Current.GetService<ICadService>().Canvas;
            // Null currents are filtered out so the menu keeps the last real canvas ID.
            canvases.Current.Where(canvas => canvas != null).Subscribe(canvas => menuViewModel.TargetCanvasID = (int)canvas.ID);
            foreach (var control in new[] { UnifiedCanvas, SourceCanvas, TargetCanvas })
            {
                // The foreach variable is fresh on each pass, so each handler makes its own canvas
                // current.
                control.MouseDown += (s, e) => canvases.SetCurrentSync(control.Canvas.ID);
            }

            // A hard cast: the undo and redo commands live on the concrete MenuService, and any
            // other IMenuService registration would throw InvalidCastException here.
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
