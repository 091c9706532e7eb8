// Native types that the decompiled files name and the repo did not define: opaque shells, sizes from the new/delete calls.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

// The grid: see GridHead (Module1.Natives.cs) for the fields at fixed offsets.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1176)] internal struct BinaryGridNative
{
	/// <summary>
	/// The StructLayout Size, not this field, makes the block 1176 bytes; the long only gives the
	/// struct a member, and the other 1168 bytes have no C# fields. CS0169 is disabled above
	/// because the field is never read. NativeCppClass marks the struct as an unmanaged native
	/// type.
	/// </summary>
	private long _data;
	/// <summary>
	/// Each member's number is written out, so the integer it carries stays the same if members are
	/// reordered or added; the first member of each enum is 0, the value of a fresh enum variable.
	/// </summary>
	public enum NativeMergeCriteria { kReplace = 0, kMax = 1, kMin = 2 }
	public enum NativeSmoothFilter { kNone = 0, kOnlyCut = 1, kOnlyFill = 2 }
	public enum NativeFileFormat { MDE = 0, MLL = 1, MDX = 2 }
	public enum NativeContourOperation { kSetToFixHeight = 0, kSetToMinHeight = 1, kSetToMaxHeight = 2, kSetToAvgHeight = 3, kMakeRegularSurface = 4 }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] public struct b { private long _data; }
}
/// <summary>
/// The struct is 16 bytes with one long field, so its second 8 bytes exist only through the Size.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct SlopeCheckNative
{
	private long _data;
	/// <summary>
	/// Numbered like the grid's enums, with kMax also being the default value 0.
	/// </summary>
	public enum NativeSlopeCalcMethod { kMax = 0, kNS = 1, kEW = 2 }
}
/// <summary>
/// 1248 bytes, 72 more than BinaryGridNative's 1176.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1248)] internal struct UndoableBinaryGridNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NodeTriangleIteratorNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct GridTriangleIteratorNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct GridCellsIteratorNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct GroupedCellsIteratorNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct IterGridVerticesNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct GridRegionNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct ProgressNative { private long _data; }
/// <summary>
/// InitializeModule in Module1.Plumbing.cs takes a pointer to this 8-byte block.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LongBlock8B { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LongBlock8C { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct LongBlock16D { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeBlock { private long _data; }
/// <summary>
/// Each of these is 24 bytes. PushBack reads ekq as three 8-byte words, and ClearList casts eko to
/// ekq, which works because the two sizes are equal.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ekz { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ekq { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ek5 { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ek7 { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct eko { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ekw { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ekx { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct eky { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ekn { private long _data; }
/// <summary>
/// FillBlock in Module1.Plumbing.cs takes a pointer to this 16-byte block.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ekr { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct epm { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct epu { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct epv { private long _data; }
/// <summary>
/// The struct is 16 bytes but declares a single long; sizeof reports the full Size, not the field's
/// 8.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Point2DNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct emz { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Point3DNative { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct eop { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct emn { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct emd { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct elc { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ely { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct esm { private long _data; }
/// <summary>
/// For these one-byte shells the byte field and Size 1 agree, and 1 byte is the smallest size a C#
/// struct takes. ei1 and ei5 are passed by value through the CopyEntries overloads.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ej0 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ej1 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ej4 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ei0 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ei1 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ei2 { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ei3 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ei4 { private byte _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ei5 { private byte _data; }
/// <summary>
/// Four bytes, the size its int field already has.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct eaq { private int _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct es8 { private byte _data; }
/// <summary>
/// Neither enum has named members, so every value of these types is a cast integer, and a field of
/// either type that is never assigned holds 0.
/// </summary>
internal enum eao { }
internal enum NativeStartupState { }
