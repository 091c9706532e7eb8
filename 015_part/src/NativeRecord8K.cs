/*
 * Declares an 8-byte native value whose one Int32 field takes bytes 0–3, and the Size pads the
 * remaining 4 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1570, 1584, 1591

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRecord8K
{
    private Int32 field_0;
};
