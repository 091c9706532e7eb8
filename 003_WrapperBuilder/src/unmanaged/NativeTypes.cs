using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native types that the wrappers name and the repo did not define: opaque shells, sizes from the new/delete calls
// (the curves block, allocated by LevelCurves' own constructor, holds one handle).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 104)] internal struct NativeCurlingBase { private long _data; }
/// <summary>
/// Sizes must match the byte counts the wrappers pass to NativeNew and NativeDelete: 104, 56 and 8.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct NativeCurlingConfig { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeLevelCurves { private long _data; }
