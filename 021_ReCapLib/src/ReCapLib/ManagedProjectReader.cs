/*
 * Wraps a native project object held through a pointer and exposes scan and point queries on it.
 * Every query checks isOpen first and returns a sentinel while the reader is closed: false for the
 * flag queries and -1 for counts and positions. That lets callers tell a closed reader from a real
 * zero. Close destroys the native object, frees its memory and clears both fields. Dispose(true)
 * reaches Close only while the reader is open.
 */
using System;
using System.Runtime.InteropServices;

namespace ReCapLib
{
	public class ManagedProjectReader : IDisposable
	{
		private bool isOpen;

		/// <summary>
		/// Owned pointer; meaningful only while isOpen is true, and set to null by Close.
		/// </summary>
		private unsafe NativeBlock264* project;

		public ManagedProjectReader()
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

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool LoadNextScan()
		{
			if (this.isOpen)
			{
				return Module1.LoadNextScan(this.project);
			}
			return false;
		}

		public unsafe void Close()
		{
			if (this.isOpen)
			{
				// Destroy runs before NativeDelete, so the object's teardown works on memory that
				// is still allocated.
				NativeBlock264* current = this.project;
				if (current != null)
				{
					Module1.Destroy(current);
					Module1.NativeDelete(current, 264uL);
				}
				// Clearing both fields makes a later Close, query or Dispose take the closed path.
				this.project = null;
				this.isOpen = false;
			}
		}

		public unsafe int TotalScans()
		{
			if (this.isOpen)
			{
				return Module1.TotalScans(this.project);
			}
			return -1;
		}

		public unsafe int CurrentScan()
		{
			if (this.isOpen)
			{
				return Module1.CurrentScan(this.project);
			}
			return -1;
		}

		public unsafe long TotalPoints()
		{
			if (this.isOpen)
			{
				return Module1.TotalPoints(this.project);
			}
			return -1L;
		}

		public unsafe long CurrentPoint()
		{
			if (this.isOpen)
			{
				return Module1.CurrentPoint(this.project);
			}
			return -1L;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasColor()
		{
			if (this.isOpen)
			{
				return Module1.HasColor(this.project);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasIntensity()
		{
			if (this.isOpen)
			{
				return Module1.HasIntensity(this.project);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasTimeStamp()
		{
			if (this.isOpen)
			{
				return Module1.HasTimeStamp(this.project);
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
