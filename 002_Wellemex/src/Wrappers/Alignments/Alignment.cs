using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Wellemex.Wrappers.Alignments
{
	// A horizontal alignment: a polyline axis (a flat x, y, x, y ... list) whose pk grows with the plan length
	// from the first vertex's pk. Offsets are positive to the right of the axis.
	public class Alignment : IDisposable
	{
		private IntPtr _NativePtr;

		private readonly AlignmentAxis _Axis;

		public unsafe Alignment(IList<double> xy, double firstPk = 0.0)
		{
			_Axis = new AlignmentAxis(xy, firstPk);
			void* block = Module1.NativeNew(16UL);
			Module1.Hold(block, _Axis);
			_NativePtr = new IntPtr(block);
		}

		// Reads an alignment file (README, "Alignment files"): one vertex "x y" a line, the first one optionally
		// "x y pk"; blank lines and lines starting with '#' are skipped. Null when the file can't be read as one.
		public static Alignment LoadAlignmentFile(string path)
		{
			try
			{
				var xy = new List<double>();
				double firstPk = 0.0;
				foreach (string line in File.ReadAllLines(path))
				{
					string text = line.Trim();
					if (text.Length == 0 || text[0] == '#') continue;
					string[] values = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (values.Length < 2 || values.Length > (xy.Count == 0 ? 3 : 2)) return null;
					foreach (string value in values)
					{
						if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) return null;
						if (xy.Count == 2 && values.Length == 3) firstPk = number;
						else xy.Add(number);
					}
				}
				return new Alignment(xy, firstPk);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				return null;
			}
		}

		public IntPtr GetNativePtr()
		{
			return _NativePtr;
		}

		public int Count
		{
			get { return _Axis.Count; }
		}

		public AlignmentVertex this[int index]
		{
			get { return new AlignmentVertex { CoordX = _Axis.X[index], CoordY = _Axis.Y[index], Pk = _Axis.Pk[index] }; }
		}

		public double FirstPk()
		{
			return _Axis.FirstPk;
		}

		public double LastPk()
		{
			return _Axis.LastPk;
		}

		// The plan point at pk, offset to the right of the axis, and the axis direction there: azimut in radians
		// clockwise from +Y, inclinacion 0 (a plan alignment has no slope). False, leaving them, outside the pk range.
		public bool CalculatePoint(double pk, double offset, ref double x, ref double y, ref double azimut, ref double inclinacion)
		{
			if (Count < 2 || pk < FirstPk() || pk > LastPk())
			{
				return false;
			}
			_Axis.Point(pk, offset, out x, out y, out azimut);
			inclinacion = 0.0;
			return true;
		}

		// Projects (x, y) on the axis: result gets the foot and its pk, offset the signed distance (right positive).
		// Points beyond the ends project on the end segments extended: false then, and with fewer than two vertices.
		public bool Analyze(double x, double y, AlignmentVertex result, ref double offset)
		{
			bool within = _Axis.Project(x, y, out double pk, out offset, out double fx, out double fy);
			result.CoordX = fx;
			result.CoordY = fy;
			result.Pk = pk;
			return within;
		}

		public unsafe void Dispose()
		{
			Module1.Free(_NativePtr.ToPointer());
			Module1.NativeDelete(_NativePtr.ToPointer(), 16UL);
			_NativePtr = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		~Alignment()
		{
			Dispose();
		}
	}
}
