/*
 * Wraps a native AM3 reader whose constructor creates the native object. The two count methods
 * give the index ranges. Material and Model each allocate a managed wrapper whose native buffer
 * the reader then fills. A failed fill disposes that wrapper and yields null. ModelMaterialId
 * reads a material id through a header obtained from Model.
 */
using System;

namespace Wellemex.Wrappers.Formats.AM3
{
	public partial class Am3Reader : IDisposable
    {

        protected IntPtr _nativePtr;

        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        unsafe public Am3Reader()
        {
            _nativePtr = new IntPtr( Module1.Am3Reader_construct() );
        }

        unsafe public void Close()
        {
            Module1.Am3Reader_Close( _nativePtr.ToPointer() );
        }

        unsafe public uint MaterialCount()
        {
            return (uint)Module1.Am3Reader_MaterialCount( _nativePtr.ToPointer() );
        }

        unsafe public ModelMaterial Material(uint i)
        {
            ModelMaterial material = new ModelMaterial();
            IntPtr matptr = material.GetNativePtr();
            // The native call writes into the new material's own buffer; on false that wrapper is
            // disposed, so null is returned rather than a half-filled object.
            if( Module1.Am3Reader_Material( _nativePtr.ToPointer(), i, matptr.ToPointer() ) )
                return material;
            material.Dispose();
            return null;
        }

        unsafe public uint ModelCount()
        {
            return (uint)Module1.Am3Reader_ModelCount( _nativePtr.ToPointer() );
        }

		unsafe public ModelHeader Model(uint i)
		{
			ModelHeader header = new ModelHeader();
			IntPtr mdlptr = header.GetNativePtr();
            if( Module1.Am3Reader_Model( _nativePtr.ToPointer(), i, mdlptr.ToPointer() ) )
                return header;
			header.Dispose();
			return null;
		}

		/// <summary>
		/// The header should come from Model and still be undisposed, since its native pointer goes
		/// straight to the reader.
		/// </summary>
		unsafe public UInt64 ModelMaterialId(ModelHeader model, uint i)
		{
			IntPtr mdlptr = model.GetNativePtr();
            return Module1.Am3Reader_ModelMaterialId( _nativePtr.ToPointer(), mdlptr.ToPointer(), i );
		}

        protected virtual void Dispose( bool isManuallyDisposing )
        {
            if( isManuallyDisposing )
            {
                this.cleanupPtr();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
        }
    }
}
