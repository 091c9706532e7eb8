// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): line patterns of a layer.
namespace Wellemex.Cad.Drawing
{
	public enum LinePattern
	{
		Solid
	}
}
