/*
 * Reserves a 64-byte native value whose only named part is a leading long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock64A
{
	private long value;
}
