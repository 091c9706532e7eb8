/*
 * Opaque 16-byte native vector. Copying and destruction go to native helpers through raw pointers,
 * so both arguments must point at valid storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeVector
{
	private long value;

	[SpecialName]
	public static unsafe void Copy(NativeVector* target, NativeVector* source)
	{
		Module1.NativeVectorCopy((void*)target, (void*)source);
	}

	[SpecialName]
	public static unsafe void Destroy(NativeVector* vector)
	{
		Module1.NativeVectorDestroy((void*)vector);
	}
}
