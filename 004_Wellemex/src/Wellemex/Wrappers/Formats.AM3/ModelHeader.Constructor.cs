using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public partial class ModelHeader
    {
        // An owned, empty model header block for Am3Reader.Model to fill.
        unsafe internal ModelHeader() : this( new IntPtr( Module1.NativeNew( Module1.HeaderSize ) ), true )
        {
        }
    }
}
