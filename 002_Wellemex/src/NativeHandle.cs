/*
 * Wraps a 16-byte native value whose copy and release are both handed to Module1 through raw
 * pointers, so callers manage its lifetime explicitly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeHandle
{
	private long _handle;

	[SpecialName]
	public static unsafe void CopyFrom(NativeHandle* target, NativeHandle* source)
	{
		Module1.NativeHandleCopy((void*)target, (void*)source);
	}

	[SpecialName]
	public static unsafe void Release(NativeHandle* handle)
	{
		Module1.NativeHandleRelease((void*)handle);
	}
}
