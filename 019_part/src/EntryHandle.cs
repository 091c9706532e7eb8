/*
 * Opaque 24-byte native value; its move and release calls pass instance pointers on to Module1
 * routines.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 0809, 0628, 0114, 0108

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct EntryHandle
{
    /// <summary>
    /// Only eight bytes are declared; the Size attribute pads the struct to 24.
    /// </summary>
    private long data;

    [SpecialName]
    public unsafe static void Transfer(EntryHandle* pThis, EntryHandle* other)
    {
        global::Module1.MoveEntry(pThis, other);
    }

    [SpecialName]
    public unsafe static void Release(EntryHandle* pThis)
    {
        global::Module1.ReleaseEntry(pThis);
    }
}
