// Native types that the files name and the part did not define: opaque shells, sizes from the new/delete calls.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

// The extended grid: the grid block of 006 (1176 bytes), then its data layers (ExtendedGridHead, Module1.Natives.cs).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1208)] internal struct ExtendedGridNative { private long _data; }
// A data layer (LayerHead, Module1.Natives.cs).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct GridDataLayerNative { private long _data; }
