// Native types that the decompiled files name and the repo did not define: opaque shells, sizes from the new/delete calls.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The blocks of Alignment and VerticalAlignment (GetNativePtr): a GCHandle to their geometry at offset 0.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeAlignment { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeVerticalAlignment { private long _data; }
// The 3-D alignment (Alignment3D, 32 bytes): a GCHandle to its Alignment3DState at offset 0.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct NativeAlignment3D { private long _data; }
