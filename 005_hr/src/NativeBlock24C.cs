/*
 * Fixes a 24-byte native value and nests three parallel chains of types. Each chain runs from a
 * 24-byte overlay to a 24-byte record, then a 16-byte overlay and a 16-byte record. Nested
 * declarations take no space in their parent, and every level holds one long at its start.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24C
{
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct Overlay24D
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24D
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16H
			{
				/// <summary>
				/// This is the innermost level: 16 bytes with a long in the first 8, so bytes 8 to
				/// 15 are reserved but unnamed.
				/// </summary>
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				[NativeCppClass]
				internal struct Record16A
				{
					private long value;
				}

				[FieldOffset(0)]
				private long value;
			}

			private long value;
		}

		/// <summary>
		/// This field sits at offset 0, just as the long does at the start of every sequential
		/// level inside it.
		/// </summary>
		[FieldOffset(0)]
		private long value;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct Overlay24E
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24E
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16I
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				[NativeCppClass]
				internal struct Record16B
				{
					private long value;
				}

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
	internal struct Overlay24F
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct Record24F
		{
			[StructLayout(LayoutKind.Explicit, Size = 16)]
			[NativeCppClass]
			internal struct Overlay16J
			{
				[StructLayout(LayoutKind.Sequential, Size = 16)]
				[NativeCppClass]
				internal struct Record16C
				{
					private long value;
				}

				[FieldOffset(0)]
				private long value;
			}

			private long value;
		}

		[FieldOffset(0)]
		private long value;
	}

	/// <summary>
	/// This is the outer struct's sole field, at offset 0, and the declared Size supplies the other
	/// 16 bytes.
	/// </summary>
	private long value;
}
