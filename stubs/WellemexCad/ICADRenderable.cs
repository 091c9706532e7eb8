// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): what a canvas renders.
using System;
using System.ComponentModel;
using Wellemex.Cad.Contracts;

namespace Wellemex.Cad
{
	// An entity a canvas renders into its drawing; a PropertyChanged asks the canvas to render it again.
	public interface ICADRenderable : INotifyPropertyChanged
	{
		// Reference of the layer the entity is drawn on (CADLayer.Reference).
		int Layer { get; set; }

		event RenderCompletedHandler OnRenderCompleted;

		event EventHandler OnRemovedEvent;

		void Render(ICadCanvas canvas);

		void Unrender(ICadCanvas canvas, bool removed);
	}
}
