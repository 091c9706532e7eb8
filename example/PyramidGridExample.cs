using System;
using Wellemex.Wrappers.Grids;

// 008 PyramidGrid: a 600 x 300 grid merged into an empty pyramid, its levels and blocks, an edit and its undo
static class PyramidGridExample
{
	internal static void Run()
	{
		using (var pyramid = new PyramidGrid())
		using (var grid = new BinaryGrid(0, 0, 2, 2, 600u, 300u))
		{
			for (int y = 0; y < 300; y++)
				for (int x = 0; x < 600; x++)
					grid.SetHeight(2 * x, 2 * y, 0.1 * x);
			pyramid.Merge(grid);
			Console.WriteLine("PyramidGrid: {0} x {1} nodes, {2} levels, blocks at level 0: {3} x {4}, area 2D {5}, max slope {6:F3}",
				pyramid.Width(), pyramid.Height(), pyramid.Levels(), pyramid.BlockCountX(0), pyramid.BlockCountY(0), pyramid.Area2D(), pyramid.MaxSlope());
			pyramid.OffsetHeight(5);
			Console.WriteLine("PyramidGrid: raised by 5, can undo: {0}; undone: {1}, can redo: {2}", pyramid.CanUndo(), pyramid.Undo(), pyramid.CanRedo());
		}
	}
}
