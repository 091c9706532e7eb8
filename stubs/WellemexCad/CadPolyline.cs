// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): a polyline entity.
using System.Collections.Generic;
using Wellemex.Cad.Wpf.Elements;

namespace Wellemex.Cad
{
	// A 3-D polyline whose vertices are world coordinates.
	public class CadPolyline : CadEntity
	{
		public class PolylineVertex
		{
			public double X { get; set; }

			public double Y { get; set; }

			public double Z { get; set; }
		}

		public List<PolylineVertex> Vertices { get; } = new List<PolylineVertex>();

		// Lets the user pick the vertices on the canvas, one getPunto after another until one is refused (Esc);
		// null with fewer than two. The polyline goes on the named layer (made if missing) and, if
		// addToCanvas, into the canvas's entities.
		public static CadPolyline DrawNewInCanvas(ICadCanvas canvas, string layer, bool addToCanvas)
		{
			var vertices = new List<PolylineVertex>();
			double x = 0, y = 0, z = 0;
			while (canvas.CADControl.getPunto("Next point (Esc ends)", ref x, ref y, ref z))
			{
				double wx = x, wy = y, wz = z;
				canvas.CADCRS.FromLocalToWorld(ref wx, ref wy, ref wz);
				vertices.Add(new PolylineVertex { X = wx, Y = wy, Z = wz });
			}
			canvas.CADDisplay.ratonArriba(0, 0, 0);
			if (vertices.Count < 2)
			{
				return null;
			}
			var polyline = new CadPolyline { Layer = (canvas.GetLayer(layer) ?? canvas.NewLayer(layer)).Reference };
			polyline.Vertices.AddRange(vertices);
			if (addToCanvas)
			{
				canvas.Entities.Add(polyline);
			}
			return polyline;
		}

		protected override void InternalRender(ICadCanvas Canvas)
		{
			var points = new double[Vertices.Count * 3];
			for (int i = 0; i < Vertices.Count; i++)
			{
				points[i * 3] = Vertices[i].X;
				points[i * 3 + 1] = Vertices[i].Y;
				points[i * 3 + 2] = Vertices[i].Z;
				Canvas.CADCRS.FromWorldToLocal(ref points[i * 3], ref points[i * 3 + 1], ref points[i * 3 + 2]);
			}
			cadHandlers.Add(new CADHandler("Vertices", Canvas.CADControl.nuevaPolilinea3D(points)));
		}
	}
}
