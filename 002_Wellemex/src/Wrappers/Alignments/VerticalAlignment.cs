using System;
using System.Collections.Generic;

namespace Wellemex.Wrappers.Alignments
{
	// A vertical alignment: heights at increasing pks (a flat pk, z, pk, z ... list), linear in between.
	public class VerticalAlignment : IDisposable
	{
		private IntPtr _NativePtr;

		public unsafe VerticalAlignment(IList<double> pkz)
		{
			var profile = new VerticalProfile(pkz);
			void* block = Module1.NativeNew(16UL);
			Module1.Hold(block, profile);
			_NativePtr = new IntPtr(block);
		}

		public IntPtr GetNativePtr()
		{
			return _NativePtr;
		}

		public unsafe void Dispose()
		{
			Module1.Free(_NativePtr.ToPointer());
			Module1.NativeDelete(_NativePtr.ToPointer(), 16UL);
			_NativePtr = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		~VerticalAlignment()
		{
			Dispose();
		}
	}
}
