/*
 * Wraps a native scan object through a pointer and answers point-count and attribute queries on
 * it. Each query returns false or -1 while isOpen is false. Close destroys the native object,
 * releases its memory and resets the pointer and flag. Dispose(true) reaches Close only while the
 * reader is open.
 */
using System;
using System.Runtime.InteropServices;

namespace ReCapLib
{
	public class ManagedScanReader : IDisposable
	{
		private bool isOpen;

		private unsafe NativeBlock192* scan;

		public ManagedScanReader()
		{
			this.isOpen = false;
		}

		private void CloseIfOpen()
		{
			if (this.isOpen)
			{
				this.Close();
			}
		}

		public unsafe void Close()
		{
			if (this.isOpen)
			{
				// The null check lets an open reader with no object still be marked closed without
				// calling native code.
				NativeBlock192* current = this.scan;
				if (current != null)
				{
					Module1.Destroy(current);
					Module1.NativeDelete(current, 192uL);
				}
				this.scan = null;
				this.isOpen = false;
			}
		}

		public unsafe long TotalPoints()
		{
			if (this.isOpen)
			{
				return Module1.TotalPoints(this.scan);
			}
			return -1L;
		}

		public unsafe long CurrentPoint()
		{
			if (this.isOpen)
			{
				return Module1.CurrentPoint(this.scan);
			}
			return -1L;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasColor()
		{
			if (this.isOpen)
			{
				return Module1.HasColor(this.scan);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasIntensity()
		{
			if (this.isOpen)
			{
				return Module1.HasIntensity(this.scan);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasTimeStamp()
		{
			if (this.isOpen)
			{
				return Module1.HasTimeStamp(this.scan);
			}
			return false;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (this.isOpen)
				{
					this.Close();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
