/*
 * Disposable holder of a raw pointer to a native grid data layer and a borrowed flag. GetPointer
 * returns the pointer or throws if it is null, and Dispose(true) hands off to ReleaseOnDispose.
 */
using System;
using System.Runtime.CompilerServices;

namespace Wellemex.CliWrapperTools
{
	public partial class NativeHandle : IDisposable
	{
		private unsafe GridDataLayerNative* pointer;

		private bool isBorrowed;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		internal unsafe NativeHandle(void* pointer, bool borrowed)
		{
			this.pointer = (GridDataLayerNative*)pointer;
			this.isBorrowed = borrowed;
		}

		[SpecialName]
		internal unsafe GridDataLayerNative* GetPointer()
		{
			GridDataLayerNative* ptr = this.pointer;
			if (ptr == null)
			{
				throw new Exception("Attempted to access a native null pointer");
			}
			return ptr;
		}
	}
}
