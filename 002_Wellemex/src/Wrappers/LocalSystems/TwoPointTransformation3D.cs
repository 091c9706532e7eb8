/*
 * Rotates a plan point about a centre, then shifts it in x, y and z. The inverse undoes both
 * steps, and SaveNtrByParameters writes the transformation file that
 * LocalSystem.LoadLocalSystemFile reads back.
 */
using System;
using System.Globalization;
using System.IO;

namespace Wellemex.Wrappers.LocalSystems
{
	// Rotation by angle (radians, counter-clockwise) about (ox, oy) in plan, then translation by (dx, dy, dz).
	public class TwoPointTransformation3D : LocalSystem
	{
		/// <summary>
		/// This is the order of the lines in a saved file. The loader also uses it as the list of
		/// keys it accepts.
		/// </summary>
		internal static readonly string[] Keys = { "dx", "dy", "dz", "angle", "cx", "cy" };

		private readonly double _OX, _OY, _DX, _DY, _DZ, _Angle;

		public TwoPointTransformation3D(double ox, double oy, double dx, double dy, double dz, double angle)
		{
			_OX = ox;
			_OY = oy;
			_DX = dx;
			_DY = dy;
			_DZ = dz;
			_Angle = angle;
		}

		public bool Transform(double x, double y, double z, out double tx, out double ty, out double tz)
		{
			double cos = Math.Cos(_Angle), sin = Math.Sin(_Angle);
			// For example, with angle π/2, centre (0, 0) and no shift, the point (1, 0) becomes
			// (0, 1).
			tx = _OX + cos * (x - _OX) - sin * (y - _OY) + _DX;
			ty = _OY + sin * (x - _OX) + cos * (y - _OY) + _DY;
			tz = z + _DZ;
			return true;
		}

		public bool TransformInverse(double x, double y, double z, out double tx, out double ty, out double tz)
		{
			double cos = Math.Cos(_Angle), sin = Math.Sin(_Angle);
			// The shift is removed first and the rotation by -angle comes second, the reverse of
			// Transform. Without that order the inverse would not undo Transform.
			double rx = x - _DX - _OX, ry = y - _DY - _OY;
			tx = _OX + cos * rx + sin * ry;
			ty = _OY - sin * rx + cos * ry;
			tz = z - _DZ;
			return true;
		}

		public bool GetParameters(out double ox, out double oy, out double dx, out double dy, out double dz, out double angle)
		{
			ox = _OX;
			oy = _OY;
			dx = _DX;
			dy = _DY;
			dz = _DZ;
			angle = _Angle;
			return true;
		}

		// Writes the parameters as a transformation file (see LocalSystem); false when the file can't be written.
		public bool SaveNtrByParameters(string path)
		{
			// This array is in the same order as Keys, so line i + 1 pairs Keys[i] with values[i].
			double[] values = { _DX, _DY, _DZ, _Angle, _OX, _OY };
			var lines = new string[Keys.Length + 1];
			// The loader skips this line because it starts with '#'.
			lines[0] = "# TwoPointTransformation3D: rotation by angle (radians) about (cx, cy), then translation by (dx, dy, dz)";
			for (int i = 0; i < Keys.Length; i++)
			{
				// The "R" format round-trips each double, so reloading the file gives the same
				// values.
				lines[i + 1] = Keys[i] + "=" + values[i].ToString("R", CultureInfo.InvariantCulture);
			}
			try
			{
				File.WriteAllLines(path, lines);
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				return false;
			}
		}
	}
}
