using System;
using System.Collections.Generic;
using WraperCAD;

// 023 WraperCAD: a drawing, a polyline, an undo and a redo, its vertices read back
static class WraperCadExample
{
	internal static void Run()
	{
		using (var dibujo = new WrapDibujoCAD(null, null))
		{
			long polilinea = dibujo.nuevaPolilinea3D(new double[] { 0, 0, 0, 10, 0, 1, 10, 5, 2 });
			var vertices = new List<double>();
			dibujo.deshacer();
			Console.WriteLine("WraperCAD: polyline {0} undone, still there: {1}", polilinea, dibujo.getSoloVertices(polilinea, vertices));
			dibujo.rehacer();
			dibujo.getSoloVertices(polilinea, vertices);
			Console.WriteLine("WraperCAD: redone, vertices {0}", string.Join(" ", vertices));
		}
	}
}
