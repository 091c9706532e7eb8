// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): the WPF control a canvas is shown in.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Wellemex.Cad.Wpf.Controls.Cad;

namespace Wellemex.Cad.Wpf.Controls
{
	// A plain surface (the engine stand-in draws nothing) that owns a canvas and hands its mouse to the canvas's
	// view, and its keys to the drawing: the engine turns a click into the pick an interactive command waits for,
	// and Esc ends a polyline or cancels a pick. A right click outside a command raises ContextMenuRequested.
	public class CadCanvasControl : Border
	{
		public CadCanvasControl()
		{
			Background = Brushes.Black;
			Focusable = true;
			Canvas = new CadCanvas(ProcessPendingEvents, 800, 600);
			SizeChanged += (s, e) => Canvas.CADDisplay.redimensiona((int)e.NewSize.Width, (int)e.NewSize.Height);
			MouseDown += (s, e) => { Focus(); Canvas.CADDisplay.ratonAbajo(X(e), Y(e), Buttons(e)); };
			MouseMove += (s, e) => Canvas.CADDisplay.ratonMovido(X(e), Y(e), Buttons(e));
			MouseUp += OnMouseUp;
			KeyDown += (s, e) => Canvas.CADControl.teclaPulsada(KeyInterop.VirtualKeyFromKey(e.Key), Keyboard.Modifiers.HasFlag(ModifierKeys.Shift),
				Keyboard.Modifiers.HasFlag(ModifierKeys.Control), Keyboard.Modifiers.HasFlag(ModifierKeys.Alt));
		}

		public CadCanvas Canvas { get; }

		public event Action<ICadCanvas> ContextMenuRequested;

		private void OnMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Right && !Canvas.InInteractiveCommand)
			{
				ContextMenuRequested?.Invoke(Canvas);
				return;
			}
			Canvas.CADDisplay.ratonArriba(X(e), Y(e), e.ChangedButton == MouseButton.Right ? 2 : 1);
		}

		private int X(MouseEventArgs e)
		{
			return (int)e.GetPosition(this).X;
		}

		private int Y(MouseEventArgs e)
		{
			return (int)e.GetPosition(this).Y;
		}

		private static int Buttons(MouseEventArgs e)
		{
			return (e.LeftButton == MouseButtonState.Pressed ? 1 : 0) | (e.RightButton == MouseButtonState.Pressed ? 2 : 0);
		}

		// Lets the window handle its input while a pick waits.
		private void ProcessPendingEvents()
		{
			Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
		}
	}
}
