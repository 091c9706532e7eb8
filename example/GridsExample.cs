using System;
using Wellemex.Wrappers.Grids;

// 006 Grids: a 5 x 5 height grid with a spike, smoothed, and its statistics
static class GridsExample
{
	internal static void Run()
	{
		using (var grid = new BinaryGrid(0, 0, 1, 1, 4.0, 4.0))
		{
			for (int y = 0; y < 5; y++)
				for (int x = 0; x < 5; x++)
					grid.SetHeight(x, y, x == 2 && y == 2 ? 10 : 0.5 * x);
			Console.WriteLine("Grids: {0} heights, {1} valid cells, area 2D {2}, area 3D {3:F3}",
				grid.ValidHeightsCount(), grid.ValidCellsCount(), grid.Area2D(), grid.Area3D());
			grid.Smooth(1, 2);
			Console.WriteLine("Grids: smoothed twice, area 3D {0:F3}", grid.Area3D());
		}
	}
}
