/*
 * Checks that a new AM3 reader is empty and stays empty after Close, and that a model's material
 * id is read by index from a header block built by hand.
 */
using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Formats.AM3;
using Xunit;

public class Am3Tests
{
	[Fact]
	public void ANewReaderHoldsNoModelsOrMaterials()
	{
		using (var reader = new Am3Reader())
		{
			Assert.Equal(0u, reader.MaterialCount());
			Assert.Equal(0u, reader.ModelCount());
			Assert.Null(reader.Material(0));
			Assert.Null(reader.Model(0));
			reader.Close();
			Assert.Equal(0u, reader.ModelCount());
		}
	}

	[Fact]
	public void ModelMaterialIdReadsTheHeadersIds()
	{
		// A model header block: id at 0, material id count at 8, pointer to the ids at 16.
		IntPtr block = Marshal.AllocHGlobal(24), ids = Marshal.AllocHGlobal(16);
		Marshal.WriteInt64(ids, 0, 7); Marshal.WriteInt64(ids, 8, 9);
		Marshal.WriteInt64(block, 0, 1); Marshal.WriteInt64(block, 8, 2); Marshal.WriteIntPtr(block, 16, ids);
		using (var reader = new Am3Reader())
		using (var header = new ModelHeader(block, false))
		{
			// The header lists two ids, 7 and 9. Index 1 gives 9, and index 2, past the count,
			// gives 0.
			Assert.Equal(9ul, reader.ModelMaterialId(header, 1));
			Assert.Equal(0ul, reader.ModelMaterialId(header, 2));
		}
		// The test allocated both blocks, so it frees them once the wrappers are gone.
		Marshal.FreeHGlobal(ids); Marshal.FreeHGlobal(block);
	}
}
