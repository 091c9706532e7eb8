using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The curling natives over the blocks the wrappers allocate. The base (104 bytes) and the curves (8 bytes) keep a
// GCHandle at offset 0: the base's stones (x, y, z: the starting points of the curves) and the curves' vertex lists.
// CurlingConfig: UniqueHeight, a double at 0; SmoothConfig: Factor, a double at 0; progress: the fraction done at 0.
internal static unsafe partial class Module1
{
	internal static void* NativeNew(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		// Zero-filling makes the handle slot start as IntPtr.Zero, which Held and Hold treat as no
		// state.
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	/// <summary>
	/// The size is ignored; an AllocHGlobal block is freed whole.
	/// </summary>
	internal static void NativeDelete(void* memory, ulong size) { FreeMemory(memory); }
	internal static void FreeMemory(void* memory) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	internal static void NativeValue16Copy(void* target, void* source) { *(NativeValue16*)target = *(NativeValue16*)source; }
	internal static void NativeValue16Destroy(void* target) { *(NativeValue16*)target = default(NativeValue16); }

	internal static T Held<T>(void* block) where T : class
	{
		IntPtr h = *(IntPtr*)block;
		return h == IntPtr.Zero ? null : (T)GCHandle.FromIntPtr(h).Target;
	}
	internal static void Hold(void* block, object state)
	{
		// The old handle is freed first, so replacing the state does not leave the previous object
		// rooted. Null clears the slot.
		if (*(IntPtr*)block != IntPtr.Zero) GCHandle.FromIntPtr(*(IntPtr*)block).Free();
		*(IntPtr*)block = state == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(state));
	}

	internal static NativeCurlingBase* ConstructCurlingBase(NativeCurlingBase* curling) { Hold(curling, new List<double[]>()); return curling; }
	internal static void DestructCurlingBase(NativeCurlingBase* curling) { Hold(curling, null); }

	// Each stone, lowest first, continues the curve whose last vertex is nearest in plan among those within
	// UniqueHeight of it, or starts a curve of its own.
	internal static bool GenerateCurves(NativeCurlingBase* curling, NativeLevelCurves* curves, NativeCurlingConfig* config, NativeProgressIndicator* progress)
	{
		if (curling == null || curves == null || config == null) return false;
		// Sorting a copy leaves the base's own stone list in its order.
		var stones = new List<double[]>(Held<List<double[]>>(curling));
		// Ascending z, so each stone is matched only against curves whose last vertex is no
		// higher.
		stones.Sort((p, q) => p[2].CompareTo(q[2]));
		var result = new List<List<double[]>>();
		for (int i = 0; i < stones.Count; i++)
		{
			double[] s = stones[i];
			List<double[]> best = null;
			double bestDistance = double.MaxValue;
			foreach (var curve in result)
			{
				double[] last = curve[curve.Count - 1];
				double d = Math.Sqrt((s[0] - last[0]) * (s[0] - last[0]) + (s[1] - last[1]) * (s[1] - last[1]));
				// The height test is inclusive. With equal distances, the strict < keeps the curve
				// found first.
				if (Math.Abs(s[2] - last[2]) <= *(double*)config && d < bestDistance) { best = curve; bestDistance = d; }
			}
			if (best == null) result.Add(best = new List<double[]>());
			best.Add(s);
			// With 4 stones the fraction goes 0.25, 0.5, 0.75, 1.
			if (progress != null) *(double*)progress = (i + 1.0) / stones.Count;
		}
		// Also reports 1 when there are no stones.
		if (progress != null) *(double*)progress = 1;
		// Replaces any earlier result, freeing its handle.
		Hold(curves, result);
		return true;
	}

	// Drops each inner vertex that lies within Factor of the segment from the last kept vertex to the next one.
	internal static void SmoothCurves(NativeLevelCurves* curves, NativeSmoothConfig* config)
	{
		double factor = *(double*)config;
		foreach (var curve in Held<List<List<double[]>>>(curves))
			for (int i = 1; i + 1 < curve.Count;)
			{
				double[] p = curve[i - 1], q = curve[i + 1], v = curve[i];
				double dx = q[0] - p[0], dy = q[1] - p[1], len = Math.Sqrt(dx * dx + dy * dy);
				// When the chord's ends coincide, the distance to p is used instead of dividing by
				// zero.
				double d = len == 0 ? Math.Sqrt((v[0] - p[0]) * (v[0] - p[0]) + (v[1] - p[1]) * (v[1] - p[1]))
					: Math.Abs(dx * (v[1] - p[1]) - dy * (v[0] - p[0])) / len;
				// After a removal, i stays put, so the next vertex is measured from the same kept
				// p.
				if (d <= factor) curve.RemoveAt(i); else i++;
			}
	}
}
