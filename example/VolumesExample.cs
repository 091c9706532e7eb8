/*
 * Fills two 11 x 11 grids at 1 m spacing: a terrain rising 0.2 per column from 100 to 102 and a
 * flat platform at 101. It prints cut, fill and topsoil from their difference. Then it writes two
 * cross-section text files and computes the volume between them into a table file, printing that
 * file's third line. All three temporary files are deleted at the end.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.Volumes;

// 014 Volumes: cut and fill between a terrain grid and a levelled platform, and between two cross-section files
static class VolumesExample
{
	internal static void Run()
	{
		using (var config = new VolumeDiffCalcConfig())
		using (var terrain = new BinaryGrid(0, 0, 1, 1, 11u, 11u))
		using (var platform = new BinaryGrid(0, 0, 1, 1, 11u, 11u))
		{
			// Inclusive bounds give 11 nodes per side, i.e. 10 x 10 cells; terrain is 100 at x = 0
			// and 102 at x = 10, crossing the platform at x = 5.
			for (int y = 0; y <= 10; y++)
				for (int x = 0; x <= 10; x++)
				{
					terrain.SetHeight(x, y, 100 + 0.2 * x);
					platform.SetHeight(x, y, 101);
				}
			using (VolumeDiffOutputData output = BinaryGrids.VolumeDiffBinaryGrids(config, terrain, platform))
				Console.WriteLine("Volumes: platform at 101 on a 10 x 10 slope from 100 to 102: cut {0}, fill {1}, topsoil {2}",
					Get(output, 8), Get(output, 16), output.TopsoilVol);
		}
		string tra1 = Path.GetTempFileName(), tra2 = Path.GetTempFileName(), table = Path.GetTempFileName();
		// The second file differs only in heights: 99 instead of 100 in its first section and 99.5
		// in its second.
		File.WriteAllText(tra1, "0 2\n-5 100\n5 100\n10 2\n-5 100\n5 100\n");
		File.WriteAllText(tra2, "0 2\n-5 99\n5 99\n10 2\n-5 99.5\n5 99.5\n");
		using (var config = new ProfileVolumeDiffCalcConfig())
		using (VolumeDiffOutputData output = Profiles.VolumeDiffProfiles(config, tra1, tra2, table))
			Console.WriteLine("Volumes: cross sections 1 m and 0.5 m lower, 10 m apart: {0}", File.ReadAllLines(table)[2]);
		foreach (string f in new[] { tra1, tra2, table }) File.Delete(f);
	}

	// The output block: topsoil, cut and fill volumes at 0, 8, 16
	static double Get(VolumeDiffOutputData output, int offset)
	{
		// Reads 8 raw bytes at the byte offset and reinterprets their bits as a double, with no
		// numeric conversion.
		return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(output.GetNativePtr(), offset));
	}
}
