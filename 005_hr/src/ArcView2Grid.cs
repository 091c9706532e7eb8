/*
 * Wraps native grid header and import-settings objects in disposable classes that each hold a raw
 * pointer. ASCHeader takes over a pointer made elsewhere, while the public ASCImportSettings
 * constructor allocates and builds its own native object from a header's pointer. Both read and
 * write Cols as the first four bytes at their pointer. Both route Dispose(true) and Dispose(false)
 * into private release methods.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Grids
{
	public static partial class ArcView2Grid
	{
		/// <summary>
		/// Owns the native header at _nativePtr. After release the pointer is zero, so Cols must
		/// not be used after Dispose.
		/// </summary>
		public class ASCHeader : IDisposable
		{
			protected IntPtr _nativePtr;

			/// <summary>
			/// Takes the given pointer as is, with no null check and no copy.
			/// </summary>
			internal ASCHeader(IntPtr nativePtr)
			{
				_nativePtr = nativePtr;
			}

			public IntPtr GetNativePtr()
			{
				return _nativePtr;
			}

			/// <summary>
			/// Deletes the native header only when the pointer is non-zero, then zeroes it, so a
			/// second Dispose does nothing.
			/// </summary>
			private void DestroyNative()
			{
				if (!(_nativePtr == IntPtr.Zero))
				{
					unsafe
					{
						Module1.DeleteHeader((NativeHeader*)_nativePtr.ToPointer());
					}
					_nativePtr = IntPtr.Zero;
				}
			}

			/// <summary>
			/// Does the same release as DestroyNative, reached through Dispose(false).
			/// </summary>
			private void FinalizeNative()
			{
				if (!(_nativePtr == IntPtr.Zero))
				{
					unsafe
					{
						Module1.DeleteHeader((NativeHeader*)_nativePtr.ToPointer());
					}
					_nativePtr = IntPtr.Zero;
				}
			}

			public uint Cols
			{
				get
				{
					unsafe
					{
						// Cols is the first 32-bit field. The getter reads it as int and casts, so
						// the bits round-trip: 3000000000 is stored, read as -1294967296, and cast
						// back to 3000000000.
						return (uint)(*(int*)_nativePtr.ToPointer());
					}
				}
				set
				{
					unsafe
					{
						*(uint*)_nativePtr.ToPointer() = value;
					}
				}
			}

			/// <summary>
			/// Both values of disposing end in the same native delete.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					DestroyNative();
				}
				else
				{
					FinalizeNative();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public partial class ASCImportSettings : IDisposable
		{
			protected IntPtr _nativePtr;

			/// <summary>
			/// Allocates 48 native bytes and builds the settings in them from the header's pointer.
			/// The finally block frees the block only if construction throws before flag is set.
			/// </summary>
			public ASCImportSettings(ASCHeader header)
			{
				unsafe
				{
					ImportSettingsNative* ptr = (ImportSettingsNative*)Module1.NativeNew(48uL);
					bool flag = false;
					ImportSettingsNative* settings;
					try
					{
						if (ptr != null)
						{
							IntPtr intPtr = header.GetNativePtr();
							settings = Module1.ConstructImportSettings(ptr, (NativeHeader*)intPtr.ToPointer(), null, 0u);
							flag = true;
						}
						else
						{
							// If allocation returned null, the object ends up holding a zero
							// pointer instead of throwing.
							settings = null;
							flag = true;
						}
					}
					finally
					{
						if (!flag)
						{
							Module1.NativeDelete(ptr, 48uL);
						}
					}
					_nativePtr = new IntPtr(settings);
				}
			}

			internal ASCImportSettings(IntPtr nativePtr)
			{
				_nativePtr = nativePtr;
			}

			public IntPtr GetNativePtr()
			{
				return _nativePtr;
			}

			public void AdjustToContour()
			{
				unsafe
				{
					Module1.AdjustToContour((ImportSettingsNative*)_nativePtr.ToPointer());
				}
			}

			public uint Cols
			{
				get
				{
					unsafe
					{
						// As in ASCHeader, Cols is the first 32-bit field of the native object.
						return (uint)(*(int*)_nativePtr.ToPointer());
					}
				}
				set
				{
					unsafe
					{
						*(uint*)_nativePtr.ToPointer() = value;
					}
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					DestroyNative();
				}
				else
				{
					FinalizeNative();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
