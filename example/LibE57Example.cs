using System;
using libE57;

// 019 libE57: what the reader and writer classes offer without a file (no open, read or write survives).
static class LibE57Example
{
	internal static void Run()
	{
		var reader = new E57Reader();
		Console.WriteLine("libE57: new reader: {0} scans, {1} of {2} points read, coordinate system ok: {3}",
			reader.NumberOfScans(), reader.PointsRead(), reader.TotalPoints(), reader.CheckCoordinateSystem());
		var writer = new E57Writer();
		writer.SetNumberOfPoints(1000);
		writer.SetBoundingBox(new double[] { 0, 0, 0, 10, 10, 5 });
		writer.SetAdditionalFields(true, true, false, false);
		writer.SetColorRange(0, 0, 0, 255, 255, 255);
		writer.SetIntensityRange(0.0, 1.0);
		writer.SetBlockSize(256);
		Console.WriteLine("libE57: writer set up for 1000 points with colour and intensity, blocks of 256");
	}
}
