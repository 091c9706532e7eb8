/*
 * Opaque 36-byte native C++ struct, flagged as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock36C
{
	private long value;
}
