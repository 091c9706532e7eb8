/*
 * Reserves a 32-byte native value and declares a public 16-byte overlay type, marked not
 * CLS-compliant, that takes no space in it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32L
{
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	[NativeCppClass]
	[CLSCompliant(false)]
	[UnsafeValueType]
	public struct Overlay16D
	{
		[FieldOffset(0)]
		private long value;
	}

	private long value;
}
