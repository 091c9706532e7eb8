using System;
using System.Runtime.InteropServices;

// The C++ library helpers that the inlines of Module1.Inlines.cs call and nothing declares: the allocator, float vectors
// (three floats), points (three doubles), vector tidying (begin, end, capacity pointers) and std::string
// (a 16-byte buffer or a pointer, the size at 16, the capacity at 24).
internal partial class Module1
{
	internal static unsafe void* AllocateElements(ulong count, ulong size, bool checkOverflow)
	{
		// Checked form: when count × size would pass ulong.MaxValue it throws instead of wrapping,
		// e.g. size 32 allows at most 576460752303423487 elements.
		if (checkOverflow && size != 0 && count > ulong.MaxValue / size) throw new OutOfMemoryException();
		// A zero-byte request returns null without allocating, and DeallocateElements accepts that
		// null.
		return count * size == 0 ? null : (void*)Marshal.AllocHGlobal((IntPtr)(long)(count * size));
	}
	internal static unsafe void DeallocateElements(void* pointer, ulong count, ulong size) { if (pointer != null) Marshal.FreeHGlobal((IntPtr)pointer); }

	internal static unsafe float DotProduct(ModelItem* a, ModelItem* b) { float* u = (float*)a, v = (float*)b; return u[0] * v[0] + u[1] * v[1] + u[2] * v[2]; }
	internal static unsafe void DivideVector(ModelItem* a, float d) { float* u = (float*)a; u[0] /= d; u[1] /= d; u[2] /= d; }
	internal static unsafe double SquaredDistance(Coordinates* a, Coordinates* b)
	{
		double* p = (double*)a, q = (double*)b;
		double dx = p[0] - q[0], dy = p[1] - q[1], dz = p[2] - q[2];
		return dx * dx + dy * dy + dz * dz;
	}

	// Vector tidying: free the buffer, clear the three pointers.
	private static unsafe void Tidy(void* vector)
	{
		void** v = (void**)vector;
		if (v[0] != null) Marshal.FreeHGlobal((IntPtr)v[0]);
		// Nulling all three pointers makes a second call a no-op.
		v[0] = v[1] = v[2] = null;
	}
	internal static unsafe void TidyVerticeVector(void* v) { Tidy(v); }
	internal static unsafe void TidyEntityVector(void* v) { Tidy(v); }
	internal static unsafe void TidySegmentVector(void* v) { Tidy(v); }
	internal static unsafe void TidyFaceVector(void* v) { Tidy(v); }
	internal static unsafe void TidyLoopVector(void* v) { Tidy(v); }
	internal static unsafe void TidySelectionVector(void* v) { Tidy(v); }
	internal static unsafe void TidyPointerVector(void* v) { Tidy(v); }
	internal static unsafe void TidyStringVector(void* v) { Tidy(v); }
	internal static unsafe void TidyIntVector(void* v) { Tidy(v); }
	internal static unsafe void TidyPointVector(void* v) { Tidy(v); }

	// std::string: tidy (free a long buffer, back to the empty short one) and assign.
	internal static unsafe void TidyString(std.basic_string* s, bool built, ulong newSize)
	{
		byte* b = (byte*)s;
		// Only a built string with capacity 16 or more owns a heap buffer; an unbuilt string's
		// capacity is never read.
		if (built && *(ulong*)(b + 24) >= 16) Marshal.FreeHGlobal(*(IntPtr*)b);
		*(ulong*)(b + 16) = newSize;
		*(ulong*)(b + 24) = 15;
		b[0] = 0;
	}
	internal static unsafe void AssignString(std.basic_string* s, std.basic_string* other)
	{
		// Expects s already tidied: a long buffer it still held would be overwritten, not freed.
		byte* d = (byte*)s, o = (byte*)other;
		ulong n = *(ulong*)(o + 16);
		// Capacity 16 or more means the characters are on the heap, otherwise in the first 16
		// bytes.
		byte* from = *(ulong*)(o + 24) >= 16 ? *(byte**)o : o;
		byte* to = d;
		if (n >= 16)
		{
			to = (byte*)Marshal.AllocHGlobal((IntPtr)(long)(n + 1));
			*(byte**)d = to;
		}
		// n + 1 bytes so the terminator is copied too.
		Buffer.MemoryCopy(from, to, n + 1, n + 1);
		*(ulong*)(d + 16) = n;
		*(ulong*)(d + 24) = n >= 16 ? n : 15;
	}
	internal static unsafe void ConstructStrings(std.ka* allocator, std.basic_string* first, std.basic_string* last) { for (var s = first; s < last; s++) TidyString(s, false, 0); }
	internal static unsafe void DestroyStrings(std.ka* allocator, std.basic_string* first, std.basic_string* last) { for (var s = first; s < last; s++) TidyString(s, true, 0); }
}
