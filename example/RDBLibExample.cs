/*
 * Writes three points with a header line to a temporary text file and opens it with RDBLibReader.
 * It reads the points in blocks of at most two, printing the first point of each block, then
 * deletes the file.
 */
using System;
using System.IO;
using RDBLib;

// 022 RDBLib: a point file for the RIEGL RDB stand-in, read in blocks of two points
static class RDBLibExample
{
	internal static void Run()
	{
		// GetRandomFileName only makes a name; WriteAllLines below creates the file.
		string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		File.WriteAllLines(path, new[] { "xyz rgb intensity", "0 0 0 255 0 0 0.1", "1 2 0.5 0 255 0 0.4", "2 1 1 0 0 255 0.9" });
		var reader = new RDBLibReader();
		reader.Open(path);
		Console.WriteLine("RDBLib: {0} points, bounding box {1}", reader.TotalPoints(), string.Join(" ", reader.BoundingBox()));
		// Buffers sized for one block of two points: 6 coordinates (2 x XYZ), 6 colour bytes (2 x
		// RGB), 2 intensities; categories and times stay null.
		double[] coords = new double[6], intensities = new double[2], times = null;
		byte[] colors = new byte[6], categories = null;
		bool color = false, intensity = false, category = false, time = false;
		int read;
		// Ends when ReadPoints returns zero or less; three points in blocks of two would come as a
		// block of 2, then a block of 1.
		while ((read = reader.ReadPoints(2, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times)) > 0)
		{
			Console.WriteLine("RDBLib: block of {0}, first at {1} {2} {3} rgb {4} {5} {6} intensity {7}, {8} of {9} read",
				read, coords[0], coords[1], coords[2], colors[0], colors[1], colors[2], intensities[0], reader.PointsRead(), reader.TotalPoints());
		}
		// Reached only if nothing above throws.
		File.Delete(path);
	}
}
