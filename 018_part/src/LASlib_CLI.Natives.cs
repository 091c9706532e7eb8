/*
 * Declares fixed-size opaque structs that stand for native classes, so pointers to them carry each
 * class's byte size while its fields stay hidden, and gives Module1 its heap routines. NativeNew
 * takes blocks from Marshal.AllocHGlobal and zeroes them; FreeMemory and NativeFree give blocks
 * back through Marshal.FreeHGlobal. Because of this pairing, a block from NativeNew must be
 * released by one of those two routines and no other allocator.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0169

// LASzip/LASlib classes: ArithmeticDecoder, ArithmeticBitModel, ArithmeticModel, ArithmeticEncoder, LASquadtree,
// point writers and readers, ByteStreamIn, LASitem.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ArithmeticDecoder { private long _data; }
/// <summary>
/// Size 20 is not a multiple of 8, so an int placeholder keeps the alignment at 4 and the size at
/// exactly 20 bytes.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ArithmeticBitModel { private int _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct ArithmeticModel { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ArithmeticEncoder { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 184)] internal struct LASquadtree { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mdx { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mdy { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mdr { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct md0 { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mdu { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mds { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mdt { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct l1n { private long _data; }

internal partial class Module1
{
    // The flag SetGlobalFlag raises.
    internal static bool GlobalFlag;

    // free: the block at that address (a model's distribution table).
    internal static unsafe partial void* NativeFree(ulong memory)
    {
        // Going through long keeps all 64 address bits when the ulong becomes an IntPtr.
        Marshal.FreeHGlobal((IntPtr)(long)memory);
        // The result is null on every call, so callers get nothing back from it.
        return null;
    }

    // delete.
    internal static unsafe partial void FreeMemory(void* memory)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    // new: a zeroed block.
    internal static unsafe partial void* NativeNew(ulong size)
    {
        IntPtr block = Marshal.AllocHGlobal((IntPtr)(long)size);
        // AllocHGlobal leaves the block's contents unset, so each of the size bytes is cleared one
        // at a time; a size of 0 skips the loop.
        for (ulong i = 0; i < size; i++)
        {
            ((byte*)block)[i] = 0;
        }
        return (void*)block;
    }
}
