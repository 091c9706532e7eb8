using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable CS0626, CS0649, CS0169

/// <summary>
/// The long field takes 8 bytes, so Size = 8 adds nothing here. In the 24-byte blocks the same
/// field is followed by 16 bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8),
    NativeCppClass]
internal struct NativeBlock8A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8),
    NativeCppClass]
internal struct NativeBlock8B
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24B
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24C
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8),
    NativeCppClass]
internal struct NativeBlock8C
{
    private long _data;
}

/// <summary>
/// In the 16-byte blocks, 8 bytes of long are followed by 8 bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16),
    NativeCppClass]
internal struct NativeBlock16A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24D
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24E
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24F
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24G
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24H
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24I
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24J
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16),
    NativeCppClass]
internal struct NativeBlock16B
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8),
    NativeCppClass]
internal struct NativeBlock8D
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24K
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24L
{
    private long _data;
}

/// <summary>
/// UnsafeValueType flags the type as holding an unmanaged buffer that could be overrun. The same
/// flag is set on NativeBlock32C and NativeBlock16D.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32),
    NativeCppClass, UnsafeValueType]
internal struct NativeBlock32A
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24M
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24N
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32),
    NativeCppClass, UnsafeValueType]
internal struct NativeBlock32C
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24O
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24P
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24R
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24S
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24T
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24),
    NativeCppClass]
internal struct NativeBlock24U
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16),
    NativeCppClass]
internal struct NativeBlock16C
{
    private long _data;
}

/// <summary>
/// The only block in this file with an int field: 4 bytes of field padded out to 16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16),
    NativeCppClass, UnsafeValueType]
internal struct NativeBlock16D
{
    private int _data;
}
