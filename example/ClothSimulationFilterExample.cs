using System;
using ClothSimulationFilter.NET;

// 015 ClothSimulationFilter.NET: only construction and release survive (no filtering API).
static class ClothSimulationFilterExample
{
	internal static void Run()
	{
		using (var csf = new CSF())
		{
			Console.WriteLine("CSF: new filter, native handle {0}", csf.GetNativePtr());
		}
		Console.WriteLine("CSF: released");
	}
}
