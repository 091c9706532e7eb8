// Stand-in for the RIEGL RDB library (rdblib, .rdbx point clouds), a RIEGL product that can't be had here.
// Only what RDBLib's reader calls. A point cloud is a plain text file: the first line names its attributes,
// "xyz" first, then any of "rgb", "intensity", "class", "timestamp"; then one point per line, its values in
// that order separated by blanks ("x y z", "r g b" 0-255, one value for each other attribute).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace riegl.rdb
{
	public sealed class Pointcloud
	{
		private readonly List<string> columns = new List<string>();
		private readonly List<double[]> points = new List<double[]>();
		private int next;

		// Reads the file; throws FileNotFoundException when it is missing, InvalidDataException on a short point line.
		public Pointcloud(string path)
		{
			string[] lines = File.ReadAllLines(path);
			foreach (string attribute in lines[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
			{
				int width = attribute == "xyz" || attribute == "rgb" ? 3 : 1;
				for (int i = 0; i < width; i++)
				{
					columns.Add(attribute);
				}
			}
			foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
			{
				points.Add(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray());
				if (points[points.Count - 1].Length < columns.Count)
				{
					throw new InvalidDataException("a point with fewer values than the header names: " + line);
				}
			}
		}

		public long PointCount => points.Count;

		// Index of the attribute's first value in a point, -1 when the file lacks it.
		public int Column(string attribute) => columns.IndexOf(attribute);

		// Smallest and largest x, y, z of the points (0 when there are none).
		public double[] Minimum => Enumerable.Range(0, 3).Select(i => points.Select(p => p[i]).DefaultIfEmpty().Min()).ToArray();
		public double[] Maximum => Enumerable.Range(0, 3).Select(i => points.Select(p => p[i]).DefaultIfEmpty().Max()).ToArray();

		// The next block of up to count points (their values, as Column indexes them); empty at the end.
		public double[][] Next(int count)
		{
			double[][] block = points.Skip(next).Take(count).ToArray();
			next += block.Length;
			return block;
		}
	}
}
