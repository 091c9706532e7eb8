// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): the base of the entities a canvas renders.
using System;
using System.ComponentModel;
using Wellemex.Cad;
using Wellemex.Cad.Contracts;

namespace Wellemex.Cad.Wpf.Elements
{
	// An entity rendered as drawing entities of the canvas's CAD drawing; their handles are kept in cadHandlers.
	public abstract class CadEntity : ICADRenderable
	{
		protected readonly CADHandlerCollection cadHandlers = new CADHandlerCollection();

		private int _Layer;

		public event PropertyChangedEventHandler PropertyChanged;

		public event RenderCompletedHandler OnRenderCompleted;

		public event EventHandler OnRemovedEvent;

		public int Layer
		{
			get { return _Layer; }
			set
			{
				if (_Layer != value)
				{
					_Layer = value;
					Notify(nameof(Layer));
				}
			}
		}

		// Drops what was drawn before and draws the entity again, in its layer's colour.
		public void Render(ICadCanvas canvas)
		{
			Unrender(canvas, false);
			CADLayer layer = canvas.GetLayer(Layer);
			if (layer != null)
			{
				canvas.CADControl.setColorActualRGB(layer.LayerColor.R, layer.LayerColor.G, layer.LayerColor.B);
			}
			InternalRender(canvas);
			OnRenderCompleted?.Invoke(this, cadHandlers);
		}

		// Deletes the drawing entities; removed: the entity left the canvas (OnRemovedEvent).
		public void Unrender(ICadCanvas canvas, bool removed)
		{
			foreach (CADHandler handler in cadHandlers)
			{
				canvas.CADControl.borraEntidad(handler.Handle);
			}
			cadHandlers.Clear();
			if (removed)
			{
				OnRemovedEvent?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Owns(long handle)
		{
			return cadHandlers.Exists(h => h.Handle == handle);
		}

		protected abstract void InternalRender(ICadCanvas Canvas);

		// Tells the canvas that the entity changed (it renders it again).
		protected void Notify(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
