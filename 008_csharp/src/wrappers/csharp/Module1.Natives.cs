using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;

// The pyramid block (NativePyramidGrid, 16 bytes): the grid block of its undoable grid at 0 (006's grid block, README),
// then a GCHandle of that UndoableBinaryGrid. The pyramid cuts the grid into blocks of 256 nodes a side, level after
// level, each level half the nodes of the one before, down to a level of one block.
internal unsafe struct PyramidHead { public byte* Grid; public IntPtr Undoable; }

internal static partial class Module1
{
	internal const uint BlockNodes = 256;

	/// <summary>
	/// Every byte is zeroed, so a new block reads as all-zero fields. ConstructViewParams relies on
	/// this.
	/// </summary>
	internal static unsafe void* NativeNew(int size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	internal static unsafe void NativeDelete(void* memory, int size) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	// The view starts at the origin, every parameter 0 (the zeroed block).
	internal static unsafe NativeViewParams* ConstructViewParams(NativeViewParams* view) { return view; }

	// changed is called at the end of each edition of the grid (an edit, an undo or a redo step), refused ones having none.
	internal static unsafe NativePyramidGrid* ConstructPyramid(NativePyramidGrid* pyramid, Action changed)
	{
		var grid = new UndoableBinaryGrid();
		grid.EditionEnds += (sender, args) => changed();
		PyramidHead* p = (PyramidHead*)pyramid;
		p->Grid = (byte*)grid.GetNativePtr();
		// The GCHandle keeps the UndoableBinaryGrid, and the changed delegate its event holds,
		// alive while only unmanaged memory refers to it. DestructPyramid frees it.
		p->Undoable = GCHandle.ToIntPtr(GCHandle.Alloc(grid));
		return pyramid;
	}
	internal static unsafe void DestructPyramid(NativePyramidGrid* pyramid)
	{
		// Dispose the grid before freeing the handle, because Grid reads the grid through the
		// handle's target.
		Grid(pyramid).Dispose();
		GCHandle.FromIntPtr(((PyramidHead*)pyramid)->Undoable).Free();
	}
	private static unsafe UndoableBinaryGrid Grid(NativePyramidGrid* pyramid) { return (UndoableBinaryGrid)GCHandle.FromIntPtr(((PyramidHead*)pyramid)->Undoable).Target; }

	//
	// The grid and its properties
	//
	internal static unsafe NativeBinaryGrid* _getMDEGrid(NativePyramidGrid* pyramid) { return (NativeBinaryGrid*)((PyramidHead*)pyramid)->Grid; }
	internal static unsafe double _area2D(NativePyramidGrid* pyramid) { return Grid(pyramid).Area2D(); }
	internal static unsafe double _area3D(NativePyramidGrid* pyramid) { return Grid(pyramid).Area3D(); }
	/// <summary>
	/// The grid block holds the X and Y spacing as doubles at 16 and 24, width and height as uints
	/// at 32 and 36, and a pointer to the heights at 40.
	/// </summary>
	internal static unsafe double _getXDelta(NativePyramidGrid* pyramid) { return *(double*)(((PyramidHead*)pyramid)->Grid + 16); }
	internal static unsafe double _getYDelta(NativePyramidGrid* pyramid) { return *(double*)(((PyramidHead*)pyramid)->Grid + 24); }
	internal static unsafe uint _getWidth(NativePyramidGrid* pyramid) { return *(uint*)(((PyramidHead*)pyramid)->Grid + 32); }
	internal static unsafe uint _getHeight(NativePyramidGrid* pyramid) { return *(uint*)(((PyramidHead*)pyramid)->Grid + 36); }

	// The steepest rise between two defined neighbouring nodes, as height over distance.
	internal static unsafe double _maxSlope(NativePyramidGrid* pyramid)
	{
		byte* g = ((PyramidHead*)pyramid)->Grid;
		double dx = *(double*)(g + 16), dy = *(double*)(g + 24), undefined = PyramidGrid.UndefinedHeight();
		uint w = _getWidth(pyramid), h = _getHeight(pyramid);
		// Heights are stored row after row, w nodes per row, so node (i, j) sits at j * w + i. For
		// example, with w = 3, node (1, 2) is at 7.
		double* z = *(double**)(g + 40);
		double max = 0;
		for (uint j = 0; j < h; j++)
			for (uint i = 0; i < w; i++)
			{
				double a = z[j * w + i];
				if (a == undefined) continue;
				// Each pair is checked once, from a node to its right and lower neighbours. A pair
				// with an undefined end is skipped, so the result is 0 when no pair is defined.
				if (i + 1 < w && z[j * w + i + 1] != undefined) max = Math.Max(max, Math.Abs(z[j * w + i + 1] - a) / dx);
				if (j + 1 < h && z[(j + 1) * w + i] != undefined) max = Math.Max(max, Math.Abs(z[(j + 1) * w + i] - a) / dy);
			}
		return max;
	}

	//
	// Levels and blocks: level 0 is the grid, each next level halves the nodes; the last fits in one block
	//
	internal static unsafe uint _getLevels(NativePyramidGrid* pyramid)
	{
		if (_getWidth(pyramid) == 0 || _getHeight(pyramid) == 0) return 0;
		uint nodes = Math.Max(_getWidth(pyramid), _getHeight(pyramid));
		// For 1000 nodes: 1000 / 256 = 3.9, log2 of that is 1.97, rounded up to 2, plus 1 gives 3
		// levels (1000, 500, 250). Under 256 nodes the log is negative and clamps to 0, giving one
		// level.
		return (uint)Math.Max(0, Math.Ceiling(Math.Log((double)nodes / BlockNodes, 2))) + 1;
	}
	internal static unsafe uint _getBlockCountX(NativePyramidGrid* pyramid, uint level) { return Blocks(_getWidth(pyramid), level); }
	internal static unsafe uint _getBlockCountY(NativePyramidGrid* pyramid, uint level) { return Blocks(_getHeight(pyramid), level); }
	/// <summary>
	/// For 1000 nodes at level 1: 1000 &gt;&gt; 1 = 500, and (500 + 255) / 256 = 2 blocks. Levels
	/// of 32 and above give 0, because C# masks a uint shift count to 5 bits, so 1000 &gt;&gt; 32
	/// would be 1000 again.
	/// </summary>
	private static uint Blocks(uint nodes, uint level) { return level < 32 ? ((nodes >> (int)level) + BlockNodes - 1) / BlockNodes : 0; }

	//
	// Undo: the undoable grid's own
	//
	internal static unsafe bool _canUndo(NativePyramidGrid* pyramid) { return Grid(pyramid).CanUndo(); }
	internal static unsafe bool _canRedo(NativePyramidGrid* pyramid) { return Grid(pyramid).CanRedo(); }
	internal static unsafe bool _undo(NativePyramidGrid* pyramid) { return Grid(pyramid).Undo(); }
	internal static unsafe bool _redo(NativePyramidGrid* pyramid) { return Grid(pyramid).Redo(); }
	internal static unsafe void _undoAll(NativePyramidGrid* pyramid) { Grid(pyramid).UndoAll(); }
	internal static unsafe void _redoAll(NativePyramidGrid* pyramid) { Grid(pyramid).RedoAll(); }

	//
	// Edits
	//
	internal static unsafe bool _merge(NativePyramidGrid* pyramid, NativeBinaryGrid* other) { return Grid(pyramid).Merge(new BinaryGrid((IntPtr)other)); }
	// Adds offset to every defined height; false on an empty pyramid.
	internal static unsafe bool _offsetHeight(NativePyramidGrid* pyramid, double offset, NativeProgressIndicator* progress)
	{
		// An empty pyramid is refused before the grid is touched, and progress stays unset.
		if (_getWidth(pyramid) == 0 || _getHeight(pyramid) == 0) return false;
		Grid(pyramid).OffsetHeight(offset);
		// Writes the fraction done, the double at offset 0 of the progress block, as complete.
		if (progress != null) *(double*)progress = 1;
		return true;
	}
}
