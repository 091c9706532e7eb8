/*
 * Reserves a 49-byte native value, with a named long in its first 8 bytes only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 49)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock49A
{
	private long value;
}
