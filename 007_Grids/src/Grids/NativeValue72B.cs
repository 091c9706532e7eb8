/*
 * Declares an opaque 72-byte value type with a nested 4-byte type, which itself nests another
 * 4-byte type. Nesting adds no bytes to the outer struct.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeValue72B
{
	private long value;

	[StructLayout(LayoutKind.Explicit, Size = 4)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct NativeInner4
	{
		[FieldOffset(0)]
		private int value;
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		[CLSCompliant(false)]
		public struct NativeLeaf4
		{
			private int value;

		}
	}
}
