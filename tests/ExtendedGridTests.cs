/*
 * Checks that an extended grid does the plain grid's work (heights, 3D area, merging) and starts
 * with no layers, and that a wrapper of another grid's block frees nothing. It also checks that a
 * data layer reads its fields from a block built by hand and leaves that block intact on disposal.
 */
using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Xunit;

public class ExtendedGridTests
{
	[Fact]
	public void ExtendedGridRunsGridJobsAndStartsWithoutLayers()
	{
		// Origin (0, 0), spacing 1 and far corner (2, 2) give 3 × 3 nodes.
		using (var g = new ExtendedGrid(0, 0, 1, 1, 2.0, 2.0))
		{
			for (int j = 0; j < 3; j++)
				for (int i = 0; i < 3; i++)
					g.SetHeight(i, j, i);
			// Heights rise 1 per unit in x, so each of the 4 cells has area √2.
			Assert.Equal(4 * Math.Sqrt(2), g.Area3D(), 9);
			Assert.Equal(0, g.LayerCount());
			Assert.Null(g.GetLayer(0));
			Assert.False(g.RemoveLayer(0));
			// a wrapper of the same block frees nothing; the owner frees it once
			new ExtendedGrid(g.GetNativePtr()).Dispose();
			// The owner's heights are still all readable after the second wrapper's Dispose.
			Assert.Equal(9, g.ValidHeightsCount());
			// Disposing clears the pointer, so the using's second Dispose has nothing to free.
			g.Dispose();
			Assert.Equal(IntPtr.Zero, g.GetNativePtr());
		}
		using (var g = new ExtendedGrid())
		using (var other = new ExtendedGrid(1, 1, 1, 1, 2u, 2u))
		{
			other.SetHeight(1, 1, 5);
			// Merging into an empty grid takes the other grid's one defined node.
			Assert.True(g.Merge(other));
			Assert.Equal(1, g.ValidHeightsCount());
		}
	}

	[Fact]
	public void LayerAnswersItsBlockAndDisposingItLeavesTheGridsMemory()
	{
		// layer block: id, from MDX, layer type, data type, signed, bytes per item, items, data
		IntPtr block = Marshal.AllocHGlobal(40), id = Marshal.StringToHGlobalUni("slope");
		Marshal.WriteIntPtr(block, 0, id);
		Marshal.WriteByte(block, 8, 1);
		Marshal.WriteInt32(block, 12, (int)GridDataLayer.LAYER_TYPE.kByVertexValue);
		Marshal.WriteInt32(block, 16, (int)GridDataLayer.DATA_TYPE.kFloat);
		Marshal.WriteByte(block, 20, 1);
		Marshal.WriteInt32(block, 24, 4);
		Marshal.WriteInt32(block, 28, 9);
		var layer = new GridDataLayer(block);
		Assert.Equal("slope", layer.Id());
		Assert.True(layer.LoadedFromMdx() && layer.IsSigned());
		Assert.Equal(GridDataLayer.LAYER_TYPE.kByVertexValue, layer.Type());
		Assert.Equal(GridDataLayer.DATA_TYPE.kFloat, layer.DataType());
		Assert.Equal(9, layer.Size());
		// 9 items of 4 bytes give 36; the true variant reports 40 more.
		Assert.Equal(36, layer.TotalLayerSize(false));
		Assert.Equal(76, layer.TotalLayerSize(true));
		layer.Dispose();
		// The id pointer and its string are still in place after Dispose, so the test frees both.
		Assert.Equal(id, Marshal.ReadIntPtr(block, 0));
		Assert.Equal("slope", Marshal.PtrToStringUni(id));
		Marshal.FreeHGlobal(id);
		Marshal.FreeHGlobal(block);
	}
}
