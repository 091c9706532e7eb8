/*
 * Reserves a 41-byte native value, with a named long in its first 8 bytes only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock41A
{
	private long value;
}
