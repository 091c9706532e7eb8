using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public partial class Am3Reader
    {
        unsafe private void cleanupPtr()
        {
            if( _nativePtr != IntPtr.Zero )
            {
                MelreNix.Am3Reader_destruct( _nativePtr.ToPointer() );
                _nativePtr = IntPtr.Zero;
            }
        }
    }

    public partial class ImportableModel
    {
        unsafe private void cleanupPtr()
        {
            if( _isOwner && _nativePtr != IntPtr.Zero )
            {
                MelreNix.ImportableModel_destruct( _nativePtr.ToPointer() );
                _nativePtr = IntPtr.Zero;
            }
        }
    }

    public partial class ModelMaterial
    {
        // An owned, empty material block for Am3Reader.Material to fill; its diffuse texture is part of it.
        unsafe public ModelMaterial()
        {
            _nativePtr = new IntPtr( MelreNix.Block( MelreNix.MaterialSize ) );
            _isPtrOwner = true;
            _texture = new ModelTexture( _nativePtr + 8, false );
        }
    }

    public partial class ModelHeader
    {
        // An owned, empty model header block for Am3Reader.Model to fill.
        unsafe internal ModelHeader() : this( new IntPtr( MelreNix.Block( MelreNix.HeaderSize ) ), true )
        {
        }
    }
}
