/*
 * Rasterises triangulated surfaces onto BinaryGrid nodes and checks heights, bounds and progress,
 * reading values straight from the native grid block.
 */
using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;
using Xunit;

public class Surface2GridTests
{
	// The native grid block: origin x at 0, width and height (uints at 32, 36), heights pointer at 40.
	static uint Width(BinaryGrid g) { return (uint)Marshal.ReadInt32(g.GetNativePtr(), 32); }
	static uint Height(BinaryGrid g) { return (uint)Marshal.ReadInt32(g.GetNativePtr(), 36); }
	static double Z(BinaryGrid g, int i, int j)
	{
		// Heights are row-major doubles, so node (i, j) is at byte (j * width + i) * 8.
		return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Marshal.ReadIntPtr(g.GetNativePtr(), 40), (int)(j * Width(g) + i) * 8));
	}

	// Two triangles over the square (0, 0)-(2, 2) on the plane z = 1 + x + 2y
	static Surface Square()
	{
		// The corners (0,0), (2,0), (2,2) and (0,2) get heights 1, 3, 7 and 5.
		return new Surface(new double[] { 0, 0, 1, 2, 0, 3, 2, 2, 7, 0, 2, 5 }, new[] { 0, 1, 2, 0, 2, 3 });
	}

	[Fact]
	public void GridNodesInsideTheSurfaceTakeItsPlaneAndOthersStayUndefined()
	{
		// Origin (-1, -1) with unit cells puts nodes at -1 to 3 on each axis, so the outer ring
		// lies outside the square.
		using (var surf = Square())
		using (var grid = new BinaryGrid(-1, -1, 1, 1, 5u, 5u))
		using (var progress = new ProgressIndicator())
		{
			Assert.True(Surface2Grid.SetGridHeightsFromSurface(grid, surf, progress));
			Assert.Equal(1.0, progress.Progress);
			for (int j = 0; j < 5; j++)
				for (int i = 0; i < 5; i++)
				{
					double x = i - 1, y = j - 1;
					bool inside = x >= 0 && x <= 2 && y >= 0 && y <= 2;
					// Nodes outside the surface keep -9999 as the undefined height.
					Assert.Equal(inside ? 1 + x + 2 * y : -9999.0, Z(grid, i, j), 9);
				}
			// A null surface makes the call fail.
			Assert.False(Surface2Grid.SetGridHeightsFromSurface(grid, null, null));
		}
		// the last triangle degenerate (its three points on y = 0): the progress still ends at 1
		using (var surf = new Surface(new double[] { 0, 0, 2, 4, 0, 4, 4, 4, 3, 0, 4, 1, 2, 0, 3 }, new[] { 0, 1, 2, 0, 2, 3, 0, 4, 1 }))
		using (var grid = new BinaryGrid(0, 0, 1, 1, 5u, 5u))
		using (var progress = new ProgressIndicator())
		{
			Assert.True(Surface2Grid.SetGridHeightsFromSurface(grid, surf, progress));
			Assert.Equal(1.0, progress.Progress);
		}
	}

	[Fact]
	public void ConvertingASurfaceGivesAGridOverItsBoundsAtTheCellSize()
	{
		using (var surf = Square())
		using (var grid = Surface2Grid.ConvertSurface2Grid(surf, 0.5, null))
		{
			Assert.Equal(5u, Width(grid));
			Assert.Equal(5u, Height(grid));
			Assert.Equal(25, grid.ValidHeightsCount());
			// Node (3, 1) lies at x = 1.5, y = 0.5, so its height is 1 + 1.5 + 1 = 3.5.
			Assert.Equal(1 + 1.5 + 2 * 0.5, Z(grid, 3, 1), 9);
			Assert.Equal(4.0, grid.Area2D(), 9);
			// A zero cell size gives no grid.
			Assert.Null(Surface2Grid.ConvertSurface2Grid(surf, 0));
		}
	}
}
