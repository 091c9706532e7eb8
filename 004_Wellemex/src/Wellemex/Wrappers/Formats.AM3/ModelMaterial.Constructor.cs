using System;

namespace Wellemex.Wrappers.Formats.AM3
{
    public partial class ModelMaterial
    {
        // An owned, empty material block for Am3Reader.Material to fill; its diffuse texture is part of it.
        unsafe public ModelMaterial()
        {
            _nativePtr = new IntPtr( Module1.NativeNew( Module1.MaterialSize ) );
            _isPtrOwner = true;
            // The texture borrows the pointer slot at offset 8 without owning it. The material's
            // destruct frees that string.
            _texture = new ModelTexture( _nativePtr + 8, false );
        }
    }
}
