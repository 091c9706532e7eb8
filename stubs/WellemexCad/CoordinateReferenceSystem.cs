// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): a canvas's local frame.
namespace Wellemex.Cad.Math
{
	// The host's drawings keep coordinates relative to an origin; the stand-in's drawings keep world coordinates,
	// so both moves leave a point as it is.
	public class CoordinateReferenceSystem
	{
		public void FromWorldToLocal(ref double x, ref double y, ref double z)
		{
		}

		public void FromLocalToWorld(ref double x, ref double y, ref double z)
		{
		}
	}
}
