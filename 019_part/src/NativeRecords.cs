/*
 * Declares opaque fixed-size value types marked with NativeCppClass, each reserving a block of
 * memory for a native C++ class so managed code can hold, copy and pass it by address without
 * seeing its members. Every struct uses Sequential layout with an explicit Size, and that Size,
 * not the single private field, sets how many bytes an instance takes. The structs nested inside
 * NativeRecord8B and NativeStream are separate types and add nothing to the size of the struct
 * around them. Several types also carry UnsafeValueType, which tells the runtime they may hold a
 * buffer that could overrun.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0809, 0628, 0114, 0108, 0169

/// <summary>
/// With Size = 16 the long field fills bytes 0 to 7, and bytes 8 to 15 are reserved but unnamed;
/// changing Size changes how much memory is copied and passed, so it has to match the native class
/// exactly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16B
{
    /// <summary>
    /// The one named field gives the struct its starting offset and 8-byte alignment; the bytes
    /// after it can be reached only through a pointer to the whole struct.
    /// </summary>
    private long data;
}

/// <summary>
/// Size = 88 here: 8 bytes for the field and 80 reserved bytes after it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct NativeRecord88A
{
    private long data;
}

/// <summary>
/// When Size equals the field's own 8 bytes, there is no reserved tail and the struct is exactly
/// one long wide.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8A
{
    private long data;
}

/// <summary>
/// Same 16-byte shape as NativeRecord16B, but a distinct type, so one cannot be passed where the
/// other is expected even though the layouts match.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct EmptyNodeHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8B
{
    private long data;

    /// <summary>
    /// A nested type declaration is not a field, so NativeRecord8B stays 8 bytes and
    /// NativeNodeState is its own separate 8-byte struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [CLSCompliant(false)]
    public struct NativeNodeState
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8E
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8F
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8G
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8H
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8I
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16E
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16F
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ObjectHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16H
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord88B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8J
{
    private long data;
}

/// <summary>
/// Size = 48 leaves 40 reserved bytes after the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeRecord48A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8K
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8L
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8M
{
    private long data;
}

/// <summary>
/// NativeBuffer reserves 72 bytes, 64 of them after the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeBuffer
{
    private long data;
}

/// <summary>
/// NativeStream is 112 bytes; its nested Slot (8 bytes) and Token (16 bytes) are declared inside it
/// but are not stored in it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct NativeStream
{
    private long data;

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    [CLSCompliant(false)]
    public struct Slot
    {
        private long data;
    }

    /// <summary>
    /// The attributes are listed in a different order than elsewhere, which has no effect on
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct Token
    {
        private long data;
    }
}

/// <summary>
/// 120 bytes: the field plus 112 reserved.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct NativeRecord120A
{
    private long data;
}

/// <summary>
/// 24 bytes with UnsafeValueType, the smallest size in this file that carries that marking.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[UnsafeValueType]
internal struct HandleOptions
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeRecord40A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8N
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24C
{
    private long data;
}

/// <summary>
/// BufferHandle and NativeRecord24C have the same 24-byte size but stay separate types, so a call
/// that expects one cannot take the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct BufferHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16I
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ReleasableHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8P
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ValueHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct PointerArrayHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16L
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct StateHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct PointerArrayHandleTwo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16O
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16P
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16Q
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16R
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16S
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16T
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16U
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ArrayHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ListHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct MatrixHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24E
{
    private long data;
}

/// <summary>
/// 104 bytes, 96 of them after the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeString
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct NativeTable
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct NativeRecord128A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeRecord24F
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8Q
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8R
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8S
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeRecord48B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8T
{
    private long data;
}

/// <summary>
/// 232 bytes is the largest block declared here: 8 for the field and 224 reserved.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 232)]
[NativeCppClass]
internal struct NativeRecord232A
{
    private long data;
}

/// <summary>
/// 56 bytes with UnsafeValueType; this type is declared in the global namespace and is separate
/// from System.Collections.BitArray.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct BitArray
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord96B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ReleaseBase
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord120B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord128B
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[UnsafeValueType]
[NativeCppClass]
internal struct DisposableHandle
{
    private long data;
}

/// <summary>
/// 144 bytes: the field plus 136 reserved.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 144)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord144A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord120D
{
    private long data;
}

/// <summary>
/// 136 bytes: 8 for the field plus 128 reserved.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord136A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord128C
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord128D
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NodeItem
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeRecord16AA
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct FlagHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct FlagHandleTwo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NumericHandle
{
    private long data;
}

/// <summary>
/// DoubleHandle, DecimalHandle and the handles around them each reserve 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct DoubleHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct DecimalHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct BoolHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ByteHandle
{
    private long data;
}

/// <summary>
/// Unlike every other struct here, the field is an int, which gives 4-byte alignment; 36 is a
/// multiple of 4 (9 × 4), so the declared size is not padded past 36.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord36A
{
    private int data;
}
