/*
 * Fixes a 24-byte native value and declares three nested 24-byte overlays, each holding a 24-byte
 * record that nests its own 16-byte overlay. These nested declarations are types, not fields, so
 * none of them adds bytes to the outer struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24B
{
	/// <summary>
	/// Explicit layout pins the one field at offset 0. Bytes 8 to 23 stay unnamed but still count
	/// toward the declared Size, and the same holds in the two sibling overlays below.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct Overlay24A
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24A
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16E
			{
				[FieldOffset(0)]
				private long value;
			}

			private long value;
		}

		[FieldOffset(0)]
		private long value;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct Overlay24B
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24B
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16F
			{
				[FieldOffset(0)]
				private long value;
			}

			private long value;
		}

		[FieldOffset(0)]
		private long value;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct Overlay24C
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24C
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16G
			{
				[FieldOffset(0)]
				private long value;
			}

			private long value;
		}

		[FieldOffset(0)]
		private long value;
	}

	/// <summary>
	/// This is the outer struct's only instance field, so its other 16 bytes exist only because of
	/// the declared Size.
	/// </summary>
	private long value;
}
