using System;
using Wellemex.Wrappers.Grids;

// 007 ExtendedGrid: a grid with data layers runs the grid jobs; its layer list starts empty
static class ExtendedGridExample
{
	internal static void Run()
	{
		using (var grid = new ExtendedGrid(0, 0, 0.5, 0.5, 3u, 3u))
		{
			for (int y = 0; y < 3; y++)
				for (int x = 0; x < 3; x++)
					grid.SetHeight(0.5 * x, 0.5 * y, y);
			Console.WriteLine("ExtendedGrid: {0} heights, area 3D {1:F3}, {2} layers, layer 0: {3}",
				grid.ValidHeightsCount(), grid.Area3D(), grid.LayerCount(), grid.GetLayer(0) == null ? "none" : "some");
		}
	}
}
