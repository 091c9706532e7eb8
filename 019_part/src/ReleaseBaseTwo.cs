/*
 * Opaque 16-byte native value; releasing it passes the instance pointer to Module1.ReleaseNode.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 0809, 0628, 0114, 0108

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ReleaseBaseTwo
{
    private long data;

    [SpecialName]
    public unsafe static void Release(ReleaseBaseTwo* pThis)
    {
        global::Module1.ReleaseNode(pThis);
    }
}
