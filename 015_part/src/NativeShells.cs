using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0169

// csf's CSF (point cloud at 0, Params at 24, index at 64), its Params (bSloopSmooth first) and csf::PointCloud.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 72)] internal struct NativeCsfHandle { private long field_0; }
/// <summary>
/// Only the Size matters to native code. The private field is never read, hence the 0169
/// suppression.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeParamsRecord { private long field_0; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativePointCloud { private long field_0; }
