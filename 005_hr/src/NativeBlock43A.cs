/*
 * Reserves a 43-byte native value, with a named long in its first 8 bytes only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 43)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock43A
{
	private long value;
}
