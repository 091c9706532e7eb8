using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Wellemex.Wrappers.LocalSystems
{
	// A local coordinate system, kept in a transformation file (.ntr, README "Transformation files"):
	// key=value lines dx, dy, dz, angle, cx, cy; blank lines and lines starting with '#' or '*' are skipped.
	public abstract class LocalSystem
	{
		// The local system a transformation file holds; null when it can't be read as one.
		public static LocalSystem LoadLocalSystemFile(string path)
		{
			var values = new Dictionary<string, double>();
			try
			{
				foreach (string line in File.ReadAllLines(path))
				{
					if (string.IsNullOrWhiteSpace(line) || line[0] == '#' || line[0] == '*') continue;
					string[] pair = line.Split('=');
					if (pair.Length != 2) continue;
					string key = pair[0].Trim().ToLowerInvariant();
					if (Array.IndexOf(TwoPointTransformation3D.Keys, key) < 0 ||
						!double.TryParse(pair[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
					{
						return null;
					}
					values[key] = value;
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				return null;
			}
			if (values.Count == 0) return null;
			values.TryGetValue("cx", out double ox);
			values.TryGetValue("cy", out double oy);
			values.TryGetValue("dx", out double dx);
			values.TryGetValue("dy", out double dy);
			values.TryGetValue("dz", out double dz);
			values.TryGetValue("angle", out double angle);
			return new TwoPointTransformation3D(ox, oy, dx, dy, dz, angle);
		}
	}
}
