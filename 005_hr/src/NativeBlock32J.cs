/*
 * Reserves a 32-byte native value and declares a public 16-byte overlay type, marked not
 * CLS-compliant, that takes no space in it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock32J
{
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	[CLSCompliant(false)]
	[UnsafeValueType]
	[NativeCppClass]
	public struct Overlay16B
	{
		[FieldOffset(0)]
		private long value;
	}

	private long value;
}
