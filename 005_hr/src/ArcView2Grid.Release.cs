/*
 * Frees the settings' native block through Module1.Release, which also frees its own contour copy.
 */
using System;

namespace Wellemex.Wrappers.Grids
{
	public static partial class ArcView2Grid
	{
		public partial class ASCImportSettings
		{
			private void FinalizeNative()
			{
				DestroyNative();
			}

			private void DestroyNative()
			{
				if (_nativePtr == IntPtr.Zero)
					return;
				unsafe
				{
					Module1.Release((ImportSettingsNative*)_nativePtr.ToPointer());
				}
				// Zeroed so later calls return early.
				_nativePtr = IntPtr.Zero;
			}
		}
	}
}
