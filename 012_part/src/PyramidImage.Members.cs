/*
 * Creates and releases the native blocks behind the imaging wrappers. Each constructor takes a
 * zeroed block of its type's byte size from Module1.NativeNew. Release first destroys the state
 * that a pyramid or converter holds, then returns the block with the same size and zeroes the
 * pointer, so a second call does nothing.
 */
using System;

namespace Wellemex.Wrappers.Imaging
{
	public delegate void ViewUpdatedEventHandler(object sender, ViewUpdatedEventArgs e);

	public delegate void BlockComputedEventHandler(object sender, BlockComputedEventArgs e);

	public partial class PyramidImage
	{
		private unsafe void Release()
		{
			if (_nativePtr != IntPtr.Zero)
			{
				Module1.Destroy((NativePyramid*)_nativePtr.ToPointer());
				Module1.NativeDelete(_nativePtr.ToPointer(), 32uL);
				_nativePtr = IntPtr.Zero;
			}
		}
	}

	public partial class PyramidImageConverter
	{
		// A converter holding no image yet.
		public unsafe PyramidImageConverter()
		{
			// Construct stores a GCHandle to a new ConverterState in the 8-byte block and returns
			// the same pointer.
			_nativePtr = new IntPtr(Module1.Construct((NativeConverter*)Module1.NativeNew(8uL)));
		}

		private unsafe void Release()
		{
			if (_nativePtr != IntPtr.Zero)
			{
				Module1.Destroy((NativeConverter*)_nativePtr.ToPointer());
				Module1.NativeDelete(_nativePtr.ToPointer(), 8uL);
				_nativePtr = IntPtr.Zero;
			}
		}
	}

	public partial class PyramidImageSettings
	{
		public unsafe PyramidImageSettings()
		{
			_nativePtr = new IntPtr(Module1.NativeNew(2056uL));
		}
	}

	public partial class ViewParameters
	{
		public unsafe ViewParameters()
		{
			_nativePtr = new IntPtr(Module1.NativeNew(136uL));
		}
	}
}
