// Native types that the decompiled files name and the repo did not define: opaque shells, sizes from the new/delete calls.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

// A gcroot cell: the GCHandle of a managed object (ReadNativeProfileCoordinate reads a vertex through it).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcHandleCell { private long _data; }
// Objects only ever borrowed (NativeObjectRef, NativeRecordHandle): no new/delete names their size.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RawRecord8F { private long _data; }
/// <summary>
/// Size overrides the one named field, so only the size is meaningful; the long just gives the
/// struct storage.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RawRecord8G { private long _data; }
// A BinaryGrid-sized object (NativeAllocation) and a 272-byte one (NativeSmallBlock).
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1176)] internal struct RawRecord1176 { private long _data; }
/// <summary>
/// sizeof is 272 here, not 8, because of Size; a block allocated for it must be at least that big.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 272)] internal struct RawRecord272 { private long _data; }
