using System;
using System.Runtime.InteropServices;

// The natives the wrappers call, named by what their callers do with them.
internal partial class Module1
{
	// operator new(size): a zeroed block.
	internal static unsafe void* NativeNew(ulong size)
	{
		// The zero fill matters, since the constructors below treat a zeroed block as the empty
		// object.
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	// operator delete(p, size).
	internal static unsafe void NativeDelete(void* memory, ulong size) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	// free(p).
	internal static unsafe void FreeMemory(void* memory) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }
	// Constructors of the 1176- and 272-byte objects: an empty object is its zeroed block.
	internal static unsafe RawRecord1176* ConstructNativeAllocation(RawRecord1176* target) { return target; }
	/// <summary>
	/// Both constructors only work on a block from NativeNew, which is already zeroed.
	/// </summary>
	internal static unsafe RawRecord272* ConstructNativeSmallBlock(RawRecord272* target) { return target; }
	// Copy and destroy of a 16-byte object (two words, nothing owned).
	internal static unsafe void NativeVector16Copy(void* target, void* source)
	{
		((long*)target)[0] = ((long*)source)[0];
		((long*)target)[1] = ((long*)source)[1];
	}
	/// <summary>
	/// Nothing is freed; clearing both words is the whole destruction.
	/// </summary>
	internal static unsafe void NativeVector16Destroy(void* target) { ((long*)target)[0] = ((long*)target)[1] = 0; }
}
