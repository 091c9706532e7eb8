using System;
using System.Diagnostics.SymbolStore;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0169

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24Q
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
internal struct NativeBlock32B
{
    private long _data;

    /// <summary>
    /// Explicit layout with FieldOffset 0 puts the long at the start, and Size = 16 leaves 8 bytes
    /// after it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    [NativeCppClass, UnsafeValueType, CLSCompliant(false)]
    public struct ExplicitBlock16
    {
        [FieldOffset(0x0)]
        private long _data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct NativeBlock32D
{
    private long _data;

    [StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false), NativeCppClass]
    public struct SequentialBlock32
    {
        private long _data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24), CLSCompliant(false), NativeCppClass]
    public struct SequentialBlock24
    {
        private long _data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
internal struct NativeBlock72
{
    private long _data;

    /// <summary>
    /// A 4-byte explicit block whose int fills it exactly. IntBlock4, nested inside it, has the
    /// same 4-byte size.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    [CLSCompliant(false), NativeCppClass]
    public struct ExplicitBlock4
    {
        [FieldOffset(0x0)]
        private int _data;

        [StructLayout(LayoutKind.Sequential, Size = 4), CLSCompliant(false), NativeCppClass]
        public struct IntBlock4
        {
            private int _data;
        }
    }
}
