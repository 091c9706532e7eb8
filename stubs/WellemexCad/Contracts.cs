// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): the render event.
namespace Wellemex.Cad.Contracts
{
	// Raised after an entity has been rendered, with the drawing entities it made.
	public delegate void RenderCompletedHandler(ICADRenderable entity, CADHandlerCollection handlers);
}
