using System;
using System.Collections.Generic;

namespace Wellemex.Wrappers.Alignments
{
	public partial class Alignment3D
	{
		// A flat x, y, z list along the alignment at the lateral offset (right positive): a point every step of pk
		// from FirstPk, at every break of the 3-D axis (plan vertices, vertical break points) and at LastPk.
		public List<double> ToPolyline(double step, double offset)
		{
			return ToPolyline(step, offset, out _, out _);
		}

		public unsafe List<double> ToPolyline(double step, double offset, out List<double> pks, out List<SEGMENT_TYPE> types)
		{
			// Written as !(step > 0) so that NaN is rejected as well as zero and negatives.
			if (!(step > 0.0))
			{
				throw new ArgumentOutOfRangeException(nameof(step), "The step must be positive");
			}
			Alignment3DState state = Module1.Alignment3DOf((NativeAlignment3D*)_NativePtr.ToPointer());
			List<double> breaks = state.Breaks();
			pks = new List<double>();
			types = new List<SEGMENT_TYPE>();
			var points = new List<double>();
			// With no breaks, all three lists come back empty.
			if (breaks.Count == 0)
			{
				return points;
			}
			double first = breaks[0], last = breaks[breaks.Count - 1];
			// Each sample is first + k * step rather than a running sum, so rounding does not
			// drift. With first 0, last 10 and step 3 it adds 3, 6 and 9.
			for (long k = 1; first + k * step < last; k++)
			{
				breaks.Add(first + k * step);
			}
			breaks.Sort();
			const double same = 1e-9;
			foreach (double pk in breaks)
			{
				// After sorting, a pk within 1e-9 of the last kept one is skipped, so a step point
				// that lands on a break is emitted once.
				if (pks.Count > 0 && pk - pks[pks.Count - 1] < same) continue;
				state.Axis.Point(pk, offset, out double x, out double y, out _);
				points.Add(x);
				points.Add(y);
				points.Add(state.Height(pk));
				pks.Add(pk);
				// Only pks matching a plan vertex are VERTEX; vertical breaks and step points are
				// STRAIGHT.
				int vertex = Array.FindIndex(state.Axis.Pk, v => Math.Abs(v - pk) < same);
				types.Add(vertex >= 0 ? SEGMENT_TYPE.VERTEX : SEGMENT_TYPE.STRAIGHT);
			}
			return points;
		}

		public unsafe void ReleaseNative()
		{
			Module1.Free(_NativePtr.ToPointer());
			Module1.NativeDelete(_NativePtr.ToPointer(), 32UL);
			// Cleared so the wrapper no longer refers to the freed block.
			_NativePtr = IntPtr.Zero;
		}
	}
}
