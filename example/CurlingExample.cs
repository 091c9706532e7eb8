using System;
using Wellemex.Wrappers.Curling;
using Wellemex.Wrappers.IO;

// 003 Curling: level curves generated on a new curling base (no stones yet), then smoothed
static class CurlingExample
{
	internal static void Run()
	{
		using (var curling = new BaseCurling())
		using (var config = new CurlingConfig { UniqueHeight = 0.5 })
		using (var smooth = new SmoothConfig { Factor = 0.25 })
		using (var progress = new ProgressIndicator())
		using (var curves = curling.GenerateCurves(config, progress))
		{
			curves.Smooth(smooth);
			Console.WriteLine("Curling: curves generated (unique height {0}), progress {1}, smoothed with factor {2}",
				config.UniqueHeight, progress.Progress, smooth.Factor);
		}
	}
}
