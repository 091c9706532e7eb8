using System;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.Surfaces;

// 009 Surface2Grid: a two-triangle roof surface turned into a grid
static class Surface2GridExample
{
	internal static void Run()
	{
		// a 4 x 4 square whose middle line (x = 2) is 3 high, its sides 1
		var xyz = new double[] { 0, 0, 1, 2, 0, 3, 4, 0, 1, 0, 4, 1, 2, 4, 3, 4, 4, 1 };
		var triangles = new[] { 0, 1, 4, 0, 4, 3, 1, 2, 5, 1, 5, 4 };
		using (var surface = new Surface(xyz, triangles))
		using (var grid = Surface2Grid.ConvertSurface2Grid(surface, 1.0))
			Console.WriteLine("Surface2Grid: {0} heights, area 2D {1}, area 3D {2:F3}", grid.ValidHeightsCount(), grid.Area2D(), grid.Area3D());
	}
}
