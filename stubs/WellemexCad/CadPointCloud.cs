// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): a point cloud entity.
using Wellemex.Cad.Wpf.Elements;

namespace Wellemex.Cad
{
	// A point cloud: x, y, z triples (world coordinates, the vertical already scaled by _currentVerticalFactor
	// and z by _currentZScale) and one 0xRRGGBB colour a point (none: the layer's colour).
	public class CadPointCloud : CadEntity
	{
		protected double[] _Points = new double[0];

		protected int[] _Colors = new int[0];

		protected double _currentVerticalFactor = 1.0;

		protected double _currentZScale = 1.0;

		public void SetPoints(double[] xyz, int[] colors)
		{
			_Points = xyz;
			_Colors = colors;
			Notify(nameof(_Points));
		}

		protected override void InternalRender(ICadCanvas Canvas)
		{
			RenderPointCloud(Canvas, _Points, _Colors);
		}

		// Draws one drawing point a cloud point, moved to the canvas's local frame.
		protected void RenderPointCloud(ICadCanvas Canvas, double[] xyz, int[] colors)
		{
			CADLayer layer = Canvas.GetLayer(Layer);
			int layerColor = layer == null ? 0xFFFFFF : layer.LayerColor.ToArgb() & 0xFFFFFF;
			for (int i = 0; i + 2 < xyz.Length; i += 3)
			{
				double x = xyz[i], y = xyz[i + 1], z = xyz[i + 2];
				Canvas.CADCRS.FromWorldToLocal(ref x, ref y, ref z);
				int color = colors != null && i / 3 < colors.Length ? colors[i / 3] : layerColor;
				cadHandlers.Add(new CADHandler("Point", Canvas.CADControl.nuevoPunto(x, y, z, color)));
			}
		}
	}
}
