using System;
using System.Runtime.InteropServices;

namespace ReCapLib
{
	public class ManagedProjectReader : IDisposable
	{
		private bool isOpen;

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
				return Module1.h(this.project);
			}
			return false;
		}

		public unsafe void Close()
		{
			if (this.isOpen)
			{
				NativeBlock264* current = this.project;
				if (current != null)
				{
					Module1.i(current);
					Module1.b((void*)current, 264uL);
				}
				this.project = null;
				this.isOpen = false;
			}
		}

		public unsafe int TotalScans()
		{
			if (this.isOpen)
			{
				return Module1.g(this.project);
			}
			return -1;
		}

		public unsafe int CurrentScan()
		{
			if (this.isOpen)
			{
				return Module1.f(this.project);
			}
			return -1;
		}

		public unsafe long TotalPoints()
		{
			if (this.isOpen)
			{
				return Module1.e(this.project);
			}
			return -1L;
		}

		public unsafe long CurrentPoint()
		{
			if (this.isOpen)
			{
				return Module1.d(this.project);
			}
			return -1L;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasColor()
		{
			if (this.isOpen)
			{
				return Module1.c(this.project);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasIntensity()
		{
			if (this.isOpen)
			{
				return Module1.b(this.project);
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasTimeStamp()
		{
			if (this.isOpen)
			{
				return Module1.a(this.project);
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
