/*
 * Declares value types that stand for native structures by size alone. Each uses sequential layout
 * with an explicit Size, so the runtime reserves that many bytes, while the single declared field
 * names only the first 4 or 8. The field type sets the alignment: a long gives 8 and an int gives
 * 4. Types marked UnsafeValueType are flagged to the runtime as possibly holding an overflowable
 * buffer, so stack copies of them get buffer-overrun checks. A type nested inside NativeBlock72 or
 * NativeChunkGroup16 is only scoped by its outer type and adds nothing to the outer size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Sixteen bytes at 8-byte alignment: the named long is the first word, and the second word is
/// reserved but unnamed.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16C
{
	private long data;
}
/// <summary>
/// With an int field its alignment is 4, so 44 bytes needs no tail padding, and an array of these
/// strides exactly 44 bytes.
/// </summary>
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=44)]
internal struct NativeRecord44
{
	private int data;
}
/// <summary>
/// 2056 bytes, the same count that PyramidImageSettings asks Module1.NativeNew for.
/// </summary>
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=2056)]
internal struct NativeRecord2056
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16D
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24C
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24D
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16E
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24E
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24F
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24G
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24H
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24I
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=48)]
internal struct NativeBlock48
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16F
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16G
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=40)]
internal struct NativeBlock40A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=40)]
internal struct NativeBlock40B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16H
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16I
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16J
{
	private long data;
}
/// <summary>
/// The outer layout is 72 bytes whatever its nested types hold, because declaring a nested type
/// adds no field.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=72)]
internal struct NativeBlock72
{
	private long data;

	/// <summary>
	/// Unlike its internal siblings, this nested type is public and marked CLSCompliant(false).
	/// </summary>
	[NativeCppClass, CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size=40)]
	public struct SecondaryBlock40
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=24)]
	internal struct TertiaryBlock24
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=24)]
	internal struct QuaternaryBlock24
	{
		private long data;
	}
}
/// <summary>
/// The int field keeps 4-byte alignment while Size still reserves 16 bytes.
/// </summary>
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeRecord16
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24J
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24K
{
	private long data;
}
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeRecord32
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24L
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24M
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24N
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24O
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24P
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24Q
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16K
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8C
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=104)]
internal struct NativeBlock104
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeRecord32B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=152)]
internal struct NativeBlock152
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8D
{
	private long data;
}
/// <summary>
/// The outer type is 16 bytes, so Chunk56 nested here cannot fit inside one instance of it; nesting
/// only scopes the name.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeChunkGroup16
{
	private long data;

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), CLSCompliant(false)]
	public struct Chunk8
	{
		private long data;
	}

	[NativeCppClass, CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size=56)]
	public struct Chunk56
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=16)]
	[CLSCompliant(false)]
	public struct Chunk16
	{
		private long data;
	}
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16L
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24R
{
	private long data;
}
/// <summary>
/// Eight bytes but only 4-byte alignment, since its one field is an int rather than a long.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8E
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24S
{
	/// <summary>
	/// The long names bytes 0 to 7, and Size=24 leaves 16 more bytes reserved after it.
	/// </summary>
	private long data;
}
