/*
 * Runs curve generation on an empty base, with and without a progress indicator. It checks that
 * the curves come out empty, that progress ends at 1, and that smoothing empty curves leaves them
 * empty.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Curling;
using Wellemex.Wrappers.IO;
using Xunit;

public class CurlingTests
{
	// The curves' native block holds a handle to their vertex lists at offset 0.
	static List<List<double[]>> Curves(LevelCurves c) { return (List<List<double[]>>)GCHandle.FromIntPtr(Marshal.ReadIntPtr(c.GetNativePtr())).Target; }

	[Fact]
	public void ANewBaseGeneratesEmptyCurvesThatSmoothAccepts()
	{
		using (var curling = new BaseCurling())
		using (var config = new CurlingConfig { UniqueHeight = 0.5 })
		using (var smooth = new SmoothConfig { Factor = 0.1 })
		using (var progress = new ProgressIndicator())
		using (var curves = curling.GenerateCurves(config, progress))
		using (var plain = curling.GenerateCurves(config))
		{
			Assert.Empty(Curves(curves));
			Assert.Equal(1.0, progress.Progress);
			curves.Smooth(smooth);
			Assert.Empty(Curves(curves));
			Assert.NotNull(plain);
		}
	}
}
