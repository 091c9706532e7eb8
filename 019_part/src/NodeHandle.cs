/*
 * Opaque 32-byte native value; releasing it hands its pointer to Module1.TidyString with the fixed
 * arguments true and 0.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 0809, 0628, 0114, 0108

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NodeHandle
{
    private long data;

    [SpecialName]
    public unsafe static void Release(NodeHandle* pThis)
    {
        global::Module1.TidyString(pThis, true, 0ul);
    }
}
