/*
 * Reserves a 60-byte native value whose only named part is a leading int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock60A
{
	private int value;
}
