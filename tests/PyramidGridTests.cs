/*
 * Merges a grid into an empty PyramidGrid, then edits, undoes and redoes it, counting the Changed
 * events and reading heights straight from the native grid block.
 */
using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Xunit;

public class PyramidGridTests
{
	/// <summary>
	/// Reads the width at offset 32 and the heights pointer at offset 40, then indexes the
	/// row-major doubles. For example, node (1, 2) in a 257-wide grid sits at byte (2 * 257 + 1) *
	/// 8.
	/// </summary>
	static double Z(BinaryGrid g, int i, int j)
	{
		int w = Marshal.ReadInt32(g.GetNativePtr(), 32);
		return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Marshal.ReadIntPtr(g.GetNativePtr(), 40), (j * w + i) * 8));
	}

	[Fact]
	public void MergeFillsAnEmptyPyramidAndEditsUndo()
	{
		using (var pyramid = new PyramidGrid())
		using (var grid = new BinaryGrid(0, 0, 1, 0.5, 257u, 3u))
		using (var progress = new ProgressIndicator())
		{
			Assert.Equal(0, pyramid.Levels());
			int changes = 0;
			pyramid.Changed += sender => changes++;
			// An empty pyramid refuses edits and raises no Changed event.
			Assert.False(pyramid.OffsetHeight(1));
			Assert.Equal(0, changes);
			// Node (i, j) lies at x = i, y = 0.5 * j and gets height 0.5 * i + j.
			for (int j = 0; j < 3; j++)
				for (int i = 0; i < 257; i++)
					grid.SetHeight(i, 0.5 * j, 0.5 * i + j);
			Assert.True(pyramid.Merge(grid));
			Assert.Equal(1, changes);
			Assert.Equal(257, pyramid.Width());
			Assert.Equal(3, pyramid.Height());
			Assert.Equal(0.5, pyramid.YDelta());
			Assert.Equal(2, pyramid.Levels());
			// The 257 columns need two 256-wide blocks at level 0 but only one at level 1.
			Assert.Equal(new[] { 2, 1, 1 }, new[] { pyramid.BlockCountX(0), pyramid.BlockCountX(1), pyramid.BlockCountY(0) });
			Assert.Equal(256 * 1.0, pyramid.Area2D(), 9);
			// Height climbs 1 per 0.5 in y, giving slope 2, which is more than the 0.5 per 1 in x.
			Assert.Equal(2, pyramid.MaxSlope(), 9);
			Assert.True(pyramid.OffsetHeight(10, progress));
			Assert.Equal(1.0, progress.Progress);
			Assert.Equal(2, changes);
			// Node (1, 2) was 0.5 + 2 = 2.5, and the offset adds 10 to it.
			Assert.Equal(12.5, Z(pyramid.GetBinaryGrid(), 1, 2));
			Assert.True(pyramid.SetHeightsInContour(new[] { 0.5, -1, 1.5, -1, 1.5, 2, 0.5, 2 }, PyramidGrid.CONTOUR_OPERATION.kSetToFixHeight, 0));
			Assert.Equal(0, Z(pyramid.GetBinaryGrid(), 1, 2));
			// A contour far from the grid holds no nodes, so the call fails and raises no event.
			Assert.False(pyramid.SetHeightsInContour(new[] { 1000.0, 1000, 1001, 1000, 1001, 1001 }, PyramidGrid.CONTOUR_OPERATION.kSetToFixHeight, 0));
			Assert.Equal(3, changes);
			Assert.True(pyramid.Undo());
			Assert.Equal(12.5, Z(pyramid.GetBinaryGrid(), 1, 2));
			Assert.True(pyramid.Redo());
			Assert.False(pyramid.Redo());
			// One undo and one redo add two events, 3 + 2 = 5, and a redo with nothing left fails.
			Assert.Equal(5, changes);
			Assert.True(pyramid.Undo());
			// UndoAll goes back before the merge, leaving an empty grid that again refuses edits.
			pyramid.UndoAll();
			Assert.Equal(0, pyramid.Width());
			Assert.False(pyramid.CanUndo());
			Assert.False(pyramid.OffsetHeight(1));
			pyramid.RedoAll();
			Assert.Equal(0, Z(pyramid.GetBinaryGrid(), 1, 2));
		}
		// A second Dispose is expected not to throw.
		var view = new ViewParameters();
		view.Dispose();
		view.Dispose();
	}
}
