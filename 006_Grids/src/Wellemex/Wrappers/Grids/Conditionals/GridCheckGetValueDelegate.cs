/*
 * Callback type that takes a grid and unsigned indices ix, iy, and yields a double through an out
 * parameter plus a bool.
 */
using System;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    /// <summary>
    /// The bool result crosses interop as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public delegate bool GridCheckGetValueDelegate(BinaryGrid grid, UInt32 ix, UInt32 iy, out double val);
}
