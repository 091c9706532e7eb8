using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

// Native types that the decompiled files name and the repo did not define: opaque shells, sizes from the new/delete calls.
// The configuration: CutFactor, topsoil thickness and the cell size for surfaces (doubles at 0, 8, 16).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 112)] internal struct VolumeDiffConfigData { private long _data; }
// 006's grid block (BinaryGrid.GetNativePtr()).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1176)] internal struct GridNative { private long _data; }
// The output: topsoil, cut and fill volumes, cut, fill and compared areas (doubles at 0 to 40).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct VolumeOutputNative { private long _data; }
// 006's progress block (ProgressIndicator.GetNativePtr()): the fraction done at 0.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct ProgressNative { private long _data; }
// The table of stations: ProfileHead (Module1.Natives.cs).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 216)] internal struct ProfileResultNative { private long _data; }
