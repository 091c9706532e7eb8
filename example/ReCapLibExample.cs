using System;
using ReCapLib;

// 021 ReCapLib: nothing opens a ReCap project here, so a new reader answers its "not open" values
static class ReCapLibExample
{
	internal static void Run()
	{
		using (var project = new ManagedProjectReader())
		{
			Console.WriteLine("ReCapLib: scans {0}, points {1}, next scan loaded: {2}", project.TotalScans(), project.TotalPoints(), project.LoadNextScan());
		}
	}
}
