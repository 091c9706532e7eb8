/*
 * Declares fixed-size value types whose unmanaged size comes from StructLayout Size rather than
 * from their fields. Each type holds one private long or int at offset 0, and the rest of the
 * declared size is unnamed padding. Managed code can therefore allocate, copy and pass these
 * blocks by pointer at the right byte width without seeing their contents. NativeCppClass marks
 * each one as a native type, and UnsafeValueType on some marks them as holding an unmanaged buffer
 * that could overrun. A few declare nested types of their own sizes, and three of those nested
 * types use explicit layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size = 16 overrides the 8 bytes the single long would need, so sizeof and value copies cover all
/// 16 bytes, while only the first 8 are reachable through the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock01
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock02
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock03
{
	private long _data;
}

/// <summary>
/// Unlike most blocks, the field here is an int, so the struct aligns to 4 and its 44-byte size, a
/// multiple of 4, is also its array stride. UnsafeValueType flags it as holding an unmanaged buffer
/// that could overrun, so the runtime may add overrun checks where it is a local.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct NativeBlock04
{
	private int _data;
}

/// <summary>
/// Size = 8 equals the long's own size, so here the field spans the whole block and there is no
/// padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock05
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock06
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock07
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock08
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock09
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock10
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock11
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock12
{
	private long _data;
}

/// <summary>
/// Size = 152 is the largest block here: the long covers bytes 0–7 and the other 144 bytes exist
/// only as layout, yet they are still copied whenever the struct is copied by value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct NativeBlock13
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock14
{
	private long _data;
}

/// <summary>
/// Slot, Frame and Cell do not add to these 16 bytes. Nested type declarations are not fields, so
/// each is a separate block with its own size (8, 56 and 16), and NativeBlock15 stays at 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock15
{
	private long _data;

	/// <summary>
	/// CLSCompliant(false) marks this public nested block as outside the Common Language
	/// Specification, while the internal outer struct still limits its visibility to this assembly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct Slot
	{
		private long _data;
	}

	[CLSCompliant(false)]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public struct Frame
	{
		private long _data;
	}

	[CLSCompliant(false)]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct Cell
	{
		private long _data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock17
{
	private long _data;
}

/// <summary>
/// This is the second int-based block: Size = 8 gives 4 bytes of field and 4 bytes of trailing
/// padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock18
{
	private int _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock19
{
	private long _data;
}

/// <summary>
/// This block is 64 bytes with UnsafeValueType. As with every block here, the declared Size alone
/// sets the length, so changing it changes every copy, pointer offset and array stride that uses
/// the type.
/// </summary>
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct NativeBlock20
{
	private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeBlock21
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock22
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock23
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock25
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock26
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock27
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock28
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock29
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock30
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock31
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock32
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock33
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock34
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock35
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock36
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock37
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBlock38
{
	private long _data;
}

/// <summary>
/// Blocks 39 to 49 span 96 to 128 bytes. Blocks of equal size, such as 39, 43 and 48 at 104 bytes,
/// are still distinct types and cannot be assigned to one another without a pointer cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeBlock39
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct NativeBlock40
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct NativeBlock41
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct NativeBlock42
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeBlock43
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct NativeBlock44
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 128)]
internal struct NativeBlock45
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct NativeBlock46
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct NativeBlock47
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeBlock48
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct NativeBlock49
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock50
{
	private long _data;
}

/// <summary>
/// Size = 48 is 8 bytes of field plus 40 of padding, six longs' worth of space in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeBlock51
{
	private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct NativeBlock52
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock53
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlock54
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock55
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock56
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock57
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeBlock58
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock59
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock60
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock61
{
	private long _data;
}

/// <summary>
/// Header (40), Body (24) and Trailer (24) add up to 88 bytes, more than this block's 72, because
/// nested types are independent blocks rather than parts of NativeBlock62's layout.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct NativeBlock62
{
	private long _data;

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[CLSCompliant(false)]
	public struct Header
	{
		private long _data;
	}

	/// <summary>
	/// Body and Trailer are internal while Header is public, but all three stay within this
	/// assembly because the containing struct is internal.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct Body
	{
		private long _data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct Trailer
	{
		private long _data;
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlock63
{
	private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock64
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlock65
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock66
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock67
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock68
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock69
{
	private long _data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeBlock70
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock71
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock72
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock73
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlock74
{
	private long _data;
}

/// <summary>
/// Tag (8 bytes) is nested but is not a field, so NativeBlock75 stays at its declared 32 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock75
{
	private long _data;

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Tag
	{
		private long _data;
	}
}

/// <summary>
/// Blocks 76 to 83 all have Size = 32 and UnsafeValueType; the order of their attributes differs,
/// which has no effect on layout.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
internal struct NativeBlock76
{
	private long _data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeBlock77
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
internal struct NativeBlock78
{
	private long _data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeBlock79
{
	private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
internal struct NativeBlock80
{
	private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock81
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock82
{
	private long _data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock83
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock84
{
	private long _data;

	/// <summary>
	/// Explicit layout puts the long at FieldOffset(0), so this 16-byte union starts with those 8
	/// bytes and the rest is padding. Unlike in the Sequential blocks, any field added here needs
	/// its own FieldOffset and may overlap existing ones.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	[NativeCppClass]
	[UnsafeValueType]
	[CLSCompliant(false)]
	public struct ExplicitUnionA
	{
		[FieldOffset(0)]
		private long _data;
	}
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock85
{
	private long _data;

	/// <summary>
	/// This union has the same 16-byte explicit shape as the one in NativeBlock84, and as a nested
	/// type it occupies none of the enclosing 32 bytes.
	/// </summary>
	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	[CLSCompliant(false)]
	public struct ExplicitUnionB
	{
		[FieldOffset(0)]
		private long _data;
	}
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeBlock86
{
	private long _data;

	/// <summary>
	/// This third union has the same size and offset as the other two, but each remains a distinct
	/// type, so values do not convert between ExplicitUnionA, B and C.
	/// </summary>
	[NativeCppClass]
	[CLSCompliant(false)]
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	[UnsafeValueType]
	public struct ExplicitUnionC
	{
		[FieldOffset(0)]
		private long _data;
	}
}
