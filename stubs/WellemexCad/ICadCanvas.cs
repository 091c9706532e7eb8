// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): the canvas the editor draws on, over the CAD wrapper
// (023, WraperCAD) that drives the in-house CAD engine. Only what the editors built on it call.
using System.Collections.ObjectModel;
using Wellemex.Cad.Math;
using WraperCAD;

namespace Wellemex.Cad
{
	// A drawing canvas: one CAD drawing (CADControl) shown in one view (CADDisplay). Entities are kept in world
	// coordinates; CADCRS moves them to the drawing's local frame. Layers belong to the canvas.
	public interface ICadCanvas
	{
		uint ID { get; }

		bool InInteractiveCommand { get; }

		WrapDibujoCAD CADControl { get; }

		WrapPantallaCAD CADDisplay { get; }

		CoordinateReferenceSystem CADCRS { get; }

		// Layers by name (null when missing); NewLayer creates one, or returns the one of that name.
		CADLayer GetLayer(string name);

		CADLayer NewLayer(string name);

		// The layer an entity names by its Layer reference.
		CADLayer GetLayer(int reference);

		CADLayer CurrentLayer { get; set; }

		// Adding an entity renders it in the drawing; removing it deletes its drawing entities.
		ObservableCollection<ICADRenderable> Entities { get; }

		// Redraws the view after rendering the entity changes pending (editors pass all false).
		void ForceRedisplay(bool all);

		// While locked (counted), entity changes are not rendered and the view is not redrawn.
		void LockRendering();

		void UnlockRendering();
	}
}
