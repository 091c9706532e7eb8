/*
 * Reserves 4 native bytes, which its single int field fills exactly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct NativeBlock4A
{
	private int value;
}
