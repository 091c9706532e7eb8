// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): a canvas's local frame.
namespace Wellemex.Cad.Math
{
	// The drawing keeps coordinates relative to an origin (large world coordinates lose precision in the view).
	public class CoordinateReferenceSystem
	{
		public double OriginX { get; set; }

		public double OriginY { get; set; }

		public double OriginZ { get; set; }

		public void FromWorldToLocal(ref double x, ref double y, ref double z)
		{
			x -= OriginX;
			y -= OriginY;
			z -= OriginZ;
		}

		public void FromLocalToWorld(ref double x, ref double y, ref double z)
		{
			x += OriginX;
			y += OriginY;
			z += OriginZ;
		}
	}
}
