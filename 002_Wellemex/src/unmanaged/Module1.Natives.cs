using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Alignments;

// The horizontal alignment as the natives keep it: a polyline axis, its vertices and their chainage (pk).
// The pk grows with the plan length from the first vertex's pk; offsets are positive to the right of the axis.
internal sealed class AlignmentAxis
{
	internal readonly double[] X, Y, Pk;

	internal AlignmentAxis(IList<double> xy, double firstPk)
	{
		if (xy.Count % 2 != 0) throw new ArgumentException("The vertices are x, y pairs", nameof(xy));
		int n = xy.Count / 2;
		X = new double[n]; Y = new double[n]; Pk = new double[n];
		for (int i = 0; i < n; i++)
		{
			X[i] = xy[2 * i]; Y[i] = xy[2 * i + 1];
			Pk[i] = i == 0 ? firstPk : Pk[i - 1] + Math.Sqrt((X[i] - X[i - 1]) * (X[i] - X[i - 1]) + (Y[i] - Y[i - 1]) * (Y[i] - Y[i - 1]));
			if (i > 0 && Pk[i] == Pk[i - 1]) throw new ArgumentException("Two consecutive vertices are the same point", nameof(xy));
		}
	}

	internal int Count { get { return X.Length; } }
	internal double FirstPk { get { return Count > 0 ? Pk[0] : 0.0; } }
	internal double LastPk { get { return Count > 0 ? Pk[Count - 1] : 0.0; } }

	// Unit direction of segment i (from vertex i to i + 1); its right-hand normal is (uy, -ux).
	private void Direction(int i, out double ux, out double uy)
	{
		double len = Pk[i + 1] - Pk[i];
		ux = (X[i + 1] - X[i]) / len; uy = (Y[i + 1] - Y[i]) / len;
	}

	// The segment (from i to i + 1) of increasing pks that starts at or before pk (the last one past the end,
	// the first one before the start).
	internal static int Segment(double[] pks, double pk)
	{
		int i = 0;
		while (i < pks.Length - 2 && pk >= pks[i + 1]) i++;
		return i;
	}

	// The plan point at pk, offset to the right of the axis, on its Segment, and the axis azimut there: radians
	// clockwise from +Y.
	internal void Point(double pk, double offset, out double x, out double y, out double azimut)
	{
		int i = Segment(Pk, pk);
		Direction(i, out double ux, out double uy);
		double t = pk - Pk[i];
		x = X[i] + t * ux + offset * uy;
		y = Y[i] + t * uy - offset * ux;
		azimut = Math.Atan2(ux, uy);
		if (azimut < 0) azimut += 2 * Math.PI;
	}

	// The foot of (x, y) on the axis (the end segments extended beyond the ends), its pk and the signed distance to it.
	// At an inner vertex the side is taken from both segments' normals. True when the foot lies within the pk range.
	internal bool Project(double x, double y, out double pk, out double offset, out double fx, out double fy)
	{
		pk = offset = fx = fy = 0.0;
		double best = double.MaxValue;
		for (int i = 0; i + 1 < Count; i++)
		{
			Direction(i, out double ux, out double uy);
			double len = Pk[i + 1] - Pk[i];
			double t = (x - X[i]) * ux + (y - Y[i]) * uy;
			if (t < 0 && i > 0) t = 0;
			if (t > len && i + 2 < Count) t = len;
			double px = X[i] + t * ux, py = Y[i] + t * uy;
			double d = Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py));
			if (d >= best) continue;
			double nx = uy, ny = -ux;
			int vertex = t == 0 && i > 0 ? i : t == len && i + 2 < Count ? i + 1 : -1;
			if (vertex >= 0)
			{
				Direction(vertex - 1, out double ax, out double ay);
				Direction(vertex, out double bx, out double by);
				nx = ay + by; ny = -ax - bx;
			}
			best = d;
			pk = Pk[i] + t; fx = px; fy = py;
			offset = (x - px) * nx + (y - py) * ny < 0 ? -d : d;
		}
		return Count > 1 && pk >= FirstPk && pk <= LastPk;
	}
}

// The vertical alignment: heights at increasing pks, linear in between.
internal sealed class VerticalProfile
{
	internal readonly double[] Pk, Z;

	internal VerticalProfile(IList<double> pkz)
	{
		if (pkz.Count % 2 != 0 || pkz.Count < 4) throw new ArgumentException("At least two pk, z pairs are needed", nameof(pkz));
		int n = pkz.Count / 2;
		Pk = new double[n]; Z = new double[n];
		for (int i = 0; i < n; i++)
		{
			Pk[i] = pkz[2 * i]; Z[i] = pkz[2 * i + 1];
			if (i > 0 && Pk[i] <= Pk[i - 1]) throw new ArgumentException("The pks must increase", nameof(pkz));
		}
	}

	internal double Height(double pk)
	{
		int i = AlignmentAxis.Segment(Pk, pk);
		return Z[i] + (Z[i + 1] - Z[i]) * (pk - Pk[i]) / (Pk[i + 1] - Pk[i]);
	}
}

// The 3-D alignment: the plan axis with a fixed height or a vertical alignment, over the pks both cover.
internal sealed class Alignment3DState
{
	internal AlignmentAxis Axis;
	internal VerticalProfile Profile;
	internal double FixedZ;

	internal double FirstPk { get { return Profile == null ? Axis.FirstPk : Math.Max(Axis.FirstPk, Profile.Pk[0]); } }
	internal double LastPk { get { return Profile == null ? Axis.LastPk : Math.Min(Axis.LastPk, Profile.Pk[Profile.Pk.Length - 1]); } }
	internal double Height(double pk) { return Profile == null ? FixedZ : Profile.Height(pk); }

	// The pks where the 3-D axis breaks (plan vertices and vertical break points) within the range, with its ends.
	internal List<double> Breaks()
	{
		var pks = new List<double>();
		double first = FirstPk, last = LastPk;
		if (Axis.Count < 2 || first > last) return pks;
		pks.Add(first);
		foreach (double pk in Axis.Pk) if (pk > first && pk < last) pks.Add(pk);
		if (Profile != null) foreach (double pk in Profile.Pk) if (pk > first && pk < last) pks.Add(pk);
		pks.Add(last);
		pks.Sort();
		return pks;
	}

	internal double Length()
	{
		List<double> pks = Breaks();
		double length = 0.0;
		for (int i = 1; i < pks.Count; i++)
		{
			double dz = Height(pks[i]) - Height(pks[i - 1]), ds = pks[i] - pks[i - 1];
			length += Math.Sqrt(ds * ds + dz * dz);
		}
		return length;
	}
}

internal static partial class Module1
{
	internal static unsafe void* NativeNew(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}

	internal static unsafe void NativeDelete(void* memory, ulong size) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }

	// Blocks holding a GCHandle at offset 0
	internal static unsafe object Target(void* block) { return block == null || *(IntPtr*)block == IntPtr.Zero ? null : GCHandle.FromIntPtr(*(IntPtr*)block).Target; }
	internal static unsafe void Hold(void* block, object target) { *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(target)); }
	internal static unsafe void Free(void* block)
	{
		if (block == null || *(IntPtr*)block == IntPtr.Zero) return;
		GCHandle.FromIntPtr(*(IntPtr*)block).Free();
		*(IntPtr*)block = IntPtr.Zero;
	}

	internal static unsafe NativeAlignment3D* ConstructAlignment3D(NativeAlignment3D* memory, NativeAlignment* align, double fixedZ)
	{
		Hold(memory, new Alignment3DState { Axis = (AlignmentAxis)Target(align), FixedZ = fixedZ });
		return memory;
	}

	internal static unsafe NativeAlignment3D* ConstructAlignment3D(NativeAlignment3D* memory, NativeAlignment* align, NativeVerticalAlignment* valign)
	{
		Hold(memory, new Alignment3DState { Axis = (AlignmentAxis)Target(align), Profile = (VerticalProfile)Target(valign) });
		return memory;
	}

	internal static unsafe Alignment3DState Alignment3DOf(NativeAlignment3D* alignment) { return (Alignment3DState)Target(alignment); }
	internal static unsafe double Alignment3DFirstPk(NativeAlignment3D* alignment) { return Alignment3DOf(alignment).FirstPk; }
	internal static unsafe double Alignment3DLastPk(NativeAlignment3D* alignment) { return Alignment3DOf(alignment).LastPk; }
	internal static unsafe double Alignment3DLength(NativeAlignment3D* alignment) { return Alignment3DOf(alignment).Length(); }

	// NativeHandle (16 bytes): a GCHandle at offset 0. A copy holds its own handle to the same object; release frees it.
	internal static unsafe void NativeHandleCopy(void* target, void* source)
	{
		object held = Target(source);
		*(IntPtr*)target = IntPtr.Zero;
		if (held != null) Hold(target, held);
	}

	internal static unsafe void NativeHandleRelease(void* handle) { Free(handle); }
}
