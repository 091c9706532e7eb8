// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the canvas context menu.
using System;
using System.Collections.Generic;
using Wellemex.Cad;

namespace Wellemex.App.Editor.ContextMenus
{
	public class CanvasInteractionArgs
	{
		public CanvasInteractionArgs(ICadCanvas canvas)
		{
			Canvas = canvas;
		}

		public ICadCanvas Canvas { get; }
	}

	public class CommandItem
	{
		public Action Action { get; set; }

		public string Description { get; set; }

		public object Image { get; set; }
	}

	// The menu a right click on a canvas outside a command shows; editors add their items (the shell has none).
	public class BasicContextMenu
	{
		public virtual IEnumerable<CommandItem> BuildMenu(CanvasInteractionArgs args)
		{
			return new CommandItem[0];
		}
	}
}
