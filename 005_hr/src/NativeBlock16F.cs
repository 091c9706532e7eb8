/*
 * Reserves an opaque 16-byte native value and names only its first 8 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock16F
{
	private long value;
}
