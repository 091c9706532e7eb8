/*
 * Wraps a native writer through a pointer and offers two ways to end it. Close calls Finish and
 * then destroys and frees the 32-byte object. Dispose goes through Release, which calls
 * ReleaseWithoutCommit and leaves the pointer field unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace ReCapLib
{
	public class ManagedScanWriter : IDisposable
	{
		private bool isOpen;

		private bool hasColor;

		private bool hasIntensity;

		private bool hasTimeStamp;

		private unsafe NativeBlock32D* writer;

		public ManagedScanWriter()
		{
			this.isOpen = false;
		}

		private unsafe void Release()
		{
			if (this.isOpen)
			{
				// Clearing isOpen first makes a repeated Release or Close do nothing.
				this.isOpen = false;
				Module1.ReleaseWithoutCommit(this.writer);
			}
		}

		public unsafe void Close()
		{
			if (this.isOpen)
			{
				this.isOpen = false;
				Module1.Finish(this.writer);
				NativeBlock32D* current = this.writer;
				if (current != null)
				{
					Module1.Destroy(current);
					Module1.NativeDelete(current, 32uL);
				}
				this.writer = null;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
