/*
 * Sets up a pyramid converter over a 5000 x 3000 region with a 2500 x 1500 target and prints what
 * it derives. It then prints the defaults of a new, empty pyramid, including the pixel size asked
 * for at level 2.
 */
using System;
using Wellemex.Wrappers.Imaging;

// 012 Wellemex.Wrappers.Imaging, part B: planning a pyramid over a region
static class ImagingBExample
{
	internal static void Run()
	{
		using (var converter = new PyramidImageConverter())
		{
			// Region from (0, 0), 5000 wide and 3000 high.
			converter.SelectRegion(0, 0, 5000, 3000);
			converter.SetTargetResolution(2500, 1500);
			Console.WriteLine("Imaging B: region {0}x{1}, pixel size {2}, {3} levels, conversion mandatory: {4}",
				converter.RegionWidth(), converter.RegionHeight(), converter.RegionPixelSizeX(),
				converter.EstimatedLevelCount(), converter.ConversionIsMandatory());
		}
		// A separate empty pyramid; nothing from the converter is loaded into it.
		using (var pyramid = new PyramidImage())
		{
			Console.WriteLine("Imaging B: new pyramid, block size {0}, {1} level(s), pixel size at level 2: {2}",
				pyramid.BlockSize(), pyramid.Levels(), pyramid.PixelSizeX(2));
		}
	}
}
