/*
 * Declares opaque value types whose byte sizes, from 8 up to 536, are fixed by StructLayout.Size
 * rather than by their contents. Each declares one private int or long at offset 0 and leaves the
 * rest as unnamed space, so each value copies, zero-initialises and passes by value as one whole
 * block. Types of equal size stay distinct and cannot be assigned to one another, and some are
 * also marked UnsafeValueType as holding an unmanaged buffer that may overflow.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size 16 with one long leaves bytes 8 to 15 without a managed field; default(NativeValue16A) is
/// still 16 zero bytes, since a struct's default clears its whole layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16B
{
    private long value;
}

/// <summary>
/// The declared int covers only bytes 0 to 3, leaving 40 of the 44 bytes unnamed; with 4-byte
/// alignment sizeof gives 44, so an array of ten elements occupies 440 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue44
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16C
{
    private long value;
}

/// <summary>
/// First of many 24-byte types: only bytes 0 to 7 are named, and the other 16 are reached by no
/// field declared here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24C
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16D
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16E
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24D
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24E
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24F
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24G
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24H
{
    private long value;
}

/// <summary>
/// Marked UnsafeValueType as holding an unmanaged buffer that might overflow; of its 96 bytes only
/// the first 8 form a named field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 96)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue96A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeValue48A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16F
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16G
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeValue40A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeValue40B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16H
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16I
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16J
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24I
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24J
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24K
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24L
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24M
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24N
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24O
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24P
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24Q
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8C
{
    private long value;
}

/// <summary>
/// NativeValue104 and NativeValue104B share size and field yet remain separate types, so code
/// written against one does not accept the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeValue104
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeValue32B
{
    private long value;
}

/// <summary>
/// At 152 bytes, each assignment or by-value argument pass copies 19 longs' worth of data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct NativeValue152
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8D
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16L
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24R
{
    private long value;
}

/// <summary>
/// Unlike the other 8-byte types, the field is an int, so bytes 4 to 7 are reserved space; a struct
/// with one int field would otherwise occupy only 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8E
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24S
{
    private long value;
}

/// <summary>
/// Two 64-byte UnsafeValueType blocks follow with identical declarations; their attributes appear
/// in different order, which has no effect on layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeValue64A
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeValue64B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16M
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeValue48B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue96B
{
    private long value;
}

/// <summary>
/// 120 bytes with a named long only at offset 0; the remaining 112 bytes have no field name in
/// managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct NativeValue120
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeValue104B
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct NativeValue96C
{
    private long value;
}

/// <summary>
/// Largest type here: 528 of its 536 bytes follow the named long, and passing it by value copies
/// all 536 bytes each time.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 536)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeValue536
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue32C
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeValue32D
{
    private long value;
}

/// <summary>
/// An int field inside a 16-byte UnsafeValueType block leaves 12 bytes beyond the named field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue16N
{
    private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeValue24T
{
    private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeValue16O
{
    private long value;
}

/// <summary>
/// Same size and field as NativeValue24A, but also marked UnsafeValueType, which the plain 24-byte
/// types are not.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeValue24U
{
    private long value;
}

/// <summary>
/// Last 8-byte type; its long fills the entire size, so no reserved tail remains.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeValue8F
{
    private long value;
}
