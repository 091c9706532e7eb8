using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.Surfaces;
using Wellemex.Wrappers.Volumes;
using Xunit;

public class VolumesTests
{
	// Blocks: configuration (CutFactor, topsoil thickness, cell size at 0, 8, 16); output (topsoil, cut, fill at 0, 8, 16)
	static double Get(IntPtr block, int offset) { return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(block, offset)); }
	static void Set(IntPtr block, int offset, double value) { Marshal.WriteInt64(block, offset, BitConverter.DoubleToInt64Bits(value)); }

	static VolumeDiffCalcConfig Config(VolumeDiffCalcConfig config)
	{
		config.CutFactor = 1.2;
		// The topsoil thickness has no property here, so it is written straight into the native
		// block.
		Set(config.GetNativePtr(), 8, 0.1);
		return config;
	}

	// Over the 2 x 2 cells both define: dz = x - 1, so 2 cells cut 0.5 each (x 1.2) and 2 fill 0.5 each; topsoil 0.1 x 4
	static void AssertVolumes(VolumeDiffOutputData output)
	{
		Assert.NotNull(output);
		Assert.Equal(0.4, output.TopsoilVol, 9);
		Assert.Equal(1.2, Get(output.GetNativePtr(), 8), 9);
		Assert.Equal(1.0, Get(output.GetNativePtr(), 16), 9);
		Assert.Equal(4.0, Get(output.GetNativePtr(), 40), 9);
		output.Dispose();
	}

	static BinaryGrid Grid(uint w, Func<int, double> z)
	{
		// Nodes sit at integer x, y from 0, and the height varies with the column only.
		var g = new BinaryGrid(0, 0, 1, 1, w, 3u);
		for (int j = 0; j < 3; j++)
			for (int i = 0; i < w; i++)
				g.SetHeight(i, j, z(i));
		return g;
	}

	static string Temp(string text)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void TwoGridsGiveCutFillAndTopsoilByObjectsAndByFilesAndWriteTheDifference()
	{
		using (var config = Config(new VolumeDiffCalcConfig()))
		using (var grid1 = Grid(3, i => 10))
		using (var grid2 = Grid(4, i => 9 + i))
		{
			AssertVolumes(BinaryGrids.VolumeDiffBinaryGrids(config, grid1, grid2));
			// file1 gives corners at -0.5 and file2 gives centres at 0. Both put the nodes at the
			// same points, and file2 has no NODATA line.
			string file1 = Temp("ncols 3\nnrows 3\nxllcorner -0.5\nyllcorner -0.5\ncellsize 1\nNODATA_value -9999\n10 10 10\n10 10 10\n10 10 10\n");
			string file2 = Temp("ncols 4\nnrows 3\nxllcenter 0\nyllcenter 0\ncellsize 1\n9 10 11 12\n9 10 11 12\n9 10 11 12\n");
			var result = new ResultGrid { resultGridPath = Path.GetTempFileName() };
			AssertVolumes(BinaryGrids.VolumeDiffBinaryGrids(config, file1, file2, result));
			string[] lines = File.ReadAllLines(result.resultGridPath);
			// The difference is written in centre form, grid2 minus grid1 over the shared columns:
			// 9 - 10, 10 - 10, 11 - 10.
			Assert.Equal(new[] { "ncols 3", "nrows 3", "xllcenter 0", "yllcenter 0", "cellsize 1", "NODATA_value -9999", "-1 0 1" }, lines.Take(7));
			// A missing input file gives null.
			Assert.Null(BinaryGrids.VolumeDiffBinaryGrids(config, file1, file1 + ".missing"));
			foreach (string f in new[] { file1, file2, result.resultGridPath }) File.Delete(f);
		}
	}

	[Fact]
	public void GridsThatShareNoCellGiveNull()
	{
		using (var config = new VolumeDiffCalcConfig())
		using (var grid1 = Grid(3, i => 10))
		using (var far = new BinaryGrid(100, 100, 1, 1, 3u, 3u))
		{
			// A new config has CutFactor 1.0.
			Assert.Equal(1.0, config.CutFactor);
			Assert.Null(BinaryGrids.VolumeDiffBinaryGrids(config, grid1, far));
		}
	}

	[Fact]
	public void TwoSurfacesGiveTheSameAsTheGridsTheySpan()
	{
		var flat = new Surface(new double[] { 0, 0, 10, 2, 0, 10, 2, 2, 10, 0, 2, 10 }, new[] { 0, 1, 2, 0, 2, 3 });
		// The surface file holds a vertex count and a triangle count, then xyz rows, then index
		// triples. This surface is z = 9 + x, matching grid2.
		string file2 = Temp("4 2\n0 0 9\n3 0 12\n3 2 12\n0 2 9\n0 1 2\n0 2 3\n");
		using (var config = Config(new VolumeDiffCalcConfig()))
		using (flat)
		using (var sloped = Surface.Load(file2))
		{
			AssertVolumes(Wellemex.Wrappers.Volumes.Surfaces.VolumeDiffSurfaces(config, flat, sloped));
			string file1 = Temp("4 2\n0 0 10\n2 0 10\n2 2 10\n0 2 10\n0 1 2\n0 2 3\n");
			AssertVolumes(Wellemex.Wrappers.Volumes.Surfaces.VolumeDiffSurfaces(config, file1, file2));
			Assert.Null(Wellemex.Wrappers.Volumes.Surfaces.VolumeDiffSurfaces(config, file1, file2 + ".missing"));
			File.Delete(file1);
		}
		File.Delete(file2);
	}

	[Fact]
	public void TwoCrossSectionFilesGiveStationAreasAndAverageEndAreaVolumes()
	{
		// station 0: 1 m lower across 10 m (cut 10); station 20: from 1 m lower to 1 m higher (cut 2.5, fill 2.5);
		// station 40 is only in the first file
		string tra1 = Temp("0 2\n-5 100\n5 100\n20 3\n-5 100\n0 100\n5 100\n40 2\n-5 100\n5 100\n");
		string tra2 = Temp("0 2\n-6 99\n6 99\n20 2\n-5 99\n5 101\n");
		string table = Path.GetTempFileName();
		using (var config = new ProfileVolumeDiffCalcConfig())
		{
			// The profile config keeps the topsoil thickness at the same offset 8.
			Set(config.GetNativePtr(), 8, 0.1);
			using (var output = Profiles.VolumeDiffProfiles(config, tra1, tra2, table))
			{
				// 0.1 across the 10 m width at stations 0 and 20, averaged over the 20 m between
				// them, gives 20.
				Assert.Equal(20.0, output.TopsoilVol, 9);
				Assert.Equal((10 + 2.5) / 2 * 20, Get(output.GetNativePtr(), 8), 9);
				Assert.Equal(2.5 / 2 * 20, Get(output.GetNativePtr(), 16), 9);
			}
			string[] rows = File.ReadAllLines(table);
			// Station 40 is only in the first file, so it gives no row.
			Assert.Equal(3, rows.Length);
			Assert.Equal("20 2.5 2.5 1 125 25 20", rows[2]);
			Assert.Null(Profiles.VolumeDiffProfiles(config, tra1, tra2 + ".missing"));
			// the same stations, but the sections of one file over [0, 10] and of the other over [20, 30]: nothing compared
			string apart1 = Temp("0 2\n0 100\n10 100\n20 2\n0 100\n10 100\n"), apart2 = Temp("0 2\n20 99\n30 99\n20 2\n20 99\n30 99\n");
			// Sections that share no span give null, even when their stations match.
			Assert.Null(Profiles.VolumeDiffProfiles(config, apart1, apart2));
			foreach (string f in new[] { apart1, apart2 }) File.Delete(f);
		}
		foreach (string f in new[] { tra1, tra2, table }) File.Delete(f);
	}

	[Fact]
	public void AProfilesResultAnswersByIndexStationAndTotal()
	{
		using (var result = new VolumeDiffProfilesResult())
		{
			Assert.Equal(0, result.Size());
			Assert.Equal(0, result.Cut());
			// A station that is not in the result gives NOT_FOUND.
			Assert.Equal(VolumeDiffProfilesResult.NOT_FOUND, result.CutArea(20.0));
			// On an empty result, any index is out of range.
			Assert.Throws<ArgumentOutOfRangeException>(() => result.PeakAt(0));
		}
	}
}
