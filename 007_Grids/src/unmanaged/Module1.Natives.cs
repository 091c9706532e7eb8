using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;

#pragma warning disable CS0649 // the layer fields are written by the layers' producers, not here

// The extended grid block (ExtendedGridNative, 1208 bytes): the grid block of 006 (origin, delta, nodes, heights; README), then at 1176
// its data layers: an array of layer pointers and their count. Nothing adds a layer: the list starts empty.
internal unsafe struct ExtendedGridHead { public fixed byte Grid[1176]; public GridDataLayerNative** Layers; public uint Count; }
// A data layer block (GridDataLayerNative, 40 bytes): its id (UTF-16, 0-ended), whether it was loaded from an MDX file, layer type,
// data type, signed, bytes per item, items, and the items.
internal unsafe struct LayerHead
{
	/// <summary>
	/// With sequential layout and natural alignment the fields sit at 0, 8, 12, 16, 20, 24, 28 and
	/// 32. That gives the 40 bytes of the layer block.
	/// </summary>
	public char* Id; public byte FromMdx; public int Type, DataType; public byte Signed; public uint ItemBytes, Items; public void* Data;
}

internal static partial class Module1
{
	//
	// Memory
	//
	internal static unsafe void* NativeNew(ulong size)
	{
		// Every block is zeroed, so a new list or layer starts with null pointers and a count of
		// 0.
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	/// <summary>
	/// The size is not needed, because FreeHGlobal takes only the address.
	/// </summary>
	internal static unsafe void NativeDelete(void* memory, ulong size) { FreeMemory(memory); }
	/// <summary>
	/// Null is ignored, so an empty list or a layer without id or data frees without a check.
	/// </summary>
	internal static unsafe void FreeMemory(void* memory) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	// A two-word record: copied as it is; released, it holds nothing.
	internal static unsafe void NativeRecord16Copy(void* target, void* source) { *(NativeRecord16*)target = *(NativeRecord16*)source; }
	/// <summary>
	/// Releasing only zeroes the two words. Nothing they point at is freed.
	/// </summary>
	internal static unsafe void NativeRecord16Destroy(void* record) { *(NativeRecord16*)record = default; }

	//
	// The extended grid: its grid part is built by 006's BinaryGrid.Build on the block
	//
	internal static unsafe ExtendedGridNative* Construct(ExtendedGridNative* grid, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY)
	{
		// Node counts include both ends. Origin 0, last 10 and delta 2.5 give round(4)+1 = 5
		// nodes.
		return Construct(grid, originX, originY, deltaX, deltaY, Nodes(originX, lastX, deltaX), Nodes(originY, lastY, deltaY));
	}
	internal static unsafe ExtendedGridNative* Construct(ExtendedGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint width, uint height)
	{
		new BinaryGrid((IntPtr)grid).Build(originX, originY, deltaX, deltaY, width, height);
		return grid;
	}
	/// <summary>
	/// Leaves the block as it is. Only the other overloads build the grid part.
	/// </summary>
	internal static unsafe ExtendedGridNative* Construct(ExtendedGridNative* grid) { return grid; }
	/// <summary>
	/// Rounding absorbs small floating-point error in the step count. A last value before the
	/// origin gives 0 nodes.
	/// </summary>
	private static uint Nodes(double from, double to, double delta) { double n = Math.Round((to - from) / delta) + 1; return n > 0 ? (uint)n : 0; }

	internal static unsafe uint LayerCount(ExtendedGridNative* grid) { return ((ExtendedGridHead*)grid)->Count; }
	internal static unsafe GridDataLayerNative* GetLayer(ExtendedGridNative* grid, uint i)
	{
		ExtendedGridHead* g = (ExtendedGridHead*)grid;
		// An index at or past Count gives null instead of reading past the array.
		return i < g->Count ? g->Layers[i] : null;
	}
	// Removes layer i (the grid owns its layers); false when there is none.
	internal static unsafe bool RemoveLayer(ExtendedGridNative* grid, uint i)
	{
		ExtendedGridHead* g = (ExtendedGridHead*)grid;
		if (i >= g->Count) return false;
		// The layer is deleted before the shift. Layers above i then move down one, so their
		// indices drop by one and the array keeps its size.
		DeleteLayer(g->Layers[i]);
		for (uint k = i + 1; k < g->Count; k++) g->Layers[k - 1] = g->Layers[k];
		g->Count--;
		return true;
	}
	internal static unsafe void DeleteLayer(GridDataLayerNative* layer)
	{
		// Id, data and block are each freed. Pointers already handed out by LayerId must not be
		// used afterwards.
		FreeMemory(((LayerHead*)layer)->Id);
		FreeMemory(((LayerHead*)layer)->Data);
		FreeMemory((void*)layer);
	}

	//
	// Layer getters
	//
	internal static unsafe bool LayerLoadedFromMdx(GridDataLayerNative* layer) { return ((LayerHead*)layer)->FromMdx != 0; }
	internal static unsafe char* LayerId(GridDataLayerNative* layer) { return ((LayerHead*)layer)->Id; }
	internal static unsafe int LayerType(GridDataLayerNative* layer) { return ((LayerHead*)layer)->Type; }
	internal static unsafe int LayerDataType(GridDataLayerNative* layer) { return ((LayerHead*)layer)->DataType; }
	internal static unsafe bool LayerIsSigned(GridDataLayerNative* layer) { return ((LayerHead*)layer)->Signed != 0; }
	internal static unsafe uint LayerItemByteSize(GridDataLayerNative* layer) { return ((LayerHead*)layer)->ItemBytes; }
	internal static unsafe uint LayerSize(GridDataLayerNative* layer) { return ((LayerHead*)layer)->Items; }
	// The items' bytes, and with the header the layer block's own 40.
	internal static unsafe uint LayerTotalSize(GridDataLayerNative* layer, bool includeHeaderSize) { return LayerSize(layer) * LayerItemByteSize(layer) + (includeHeaderSize ? 40u : 0u); }
}
