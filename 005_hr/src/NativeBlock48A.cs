/*
 * Reserves a 48-byte native value whose only named part is a leading long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeBlock48A
{
	private long value;
}
