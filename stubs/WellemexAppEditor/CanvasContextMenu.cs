// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): shows an editor's context menu on its canvases.
using System.Windows.Controls;
using Wellemex.App.Editor.ContextMenus;
using Wellemex.Cad.Wpf.Controls;

namespace Wellemex.App.Editor.Controls.ViewModels.Cad
{
	public static class CanvasContextMenu
	{
		// A right click on the control opens the items menu.BuildMenu gives for its canvas.
		public static void Attach(CadCanvasControl control, BasicContextMenu menu)
		{
			control.ContextMenuRequested += canvas =>
			{
				var contextMenu = new ContextMenu { PlacementTarget = control };
				foreach (CommandItem item in menu.BuildMenu(new CanvasInteractionArgs(canvas)))
				{
					var menuItem = new MenuItem { Header = item.Description, Icon = item.Image };
					menuItem.Click += (s, e) => item.Action?.Invoke();
					contextMenu.Items.Add(menuItem);
				}
				contextMenu.IsOpen = contextMenu.Items.Count > 0;
			};
		}
	}
}
