// Native types that gridsWrapper.cs names and the part did not define: opaque shells.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

// The pyramid (PyramidHead, Module1.Natives.cs).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativePyramidGrid { private long _data; }
// The grid block of 006 (README, "Grids (006): native blocks").
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1176)] internal struct NativeBinaryGrid { private long _data; }
// ProgressIndicator's block: the fraction done, a double at 0.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeProgressIndicator { private long _data; }
// The view parameters: the eye position first (EyePosX, a double at 0).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 144)] internal struct NativeViewParams { private long _data; }
