/*
 * Managed wrapper over a native extended grid, derived from BinaryGrid. Three constructors
 * allocate a 1208-byte native block, construct the grid in place and take ownership of it. The
 * IntPtr constructor instead wraps an existing pointer without owning it. The layer methods hand
 * the stored pointer to Module1 and cast int indices to uint.
 */
using System;

namespace Wellemex.Wrappers.Grids
{
	public class ExtendedGrid : BinaryGrid
	{
		public unsafe ExtendedGrid(double originX, double originY, double deltaX, double deltaY, double lastX, double lastY) : base(IntPtr.Zero)
        {
            try
            {
                ExtendedGridNative* memory = (ExtendedGridNative*)Module1.NativeNew(1208uL);
                ExtendedGridNative* nativeGrid;
                // Allocation and construction are separate steps; if construction throws, the raw
                // block is freed here with the same 1208 size before the rethrow, so it does not
                // leak.
                try
                {
                    // A null allocation skips construction and leaves nativeGrid null, which is
                    // still stored below.
                    nativeGrid = ((memory == null) ? null : Module1.Construct(memory, originX, originY, deltaX, deltaY, lastX, lastY));
                }
                catch
                {
                    if (memory != null)
                    {
                        Module1.NativeDelete((void*)memory, 1208uL);
                    }
                    throw;
                }
                this._NativeBinaryGrid = new IntPtr((void*)nativeGrid);
                // Ownership is recorded only after the pointer is stored; the borrowing
                // constructor sets this flag to false instead.
                this._IsPtrOwner = true;
            }
            catch
            {
                // Any failure, including the rethrow above, runs the base Dispose(true) before it
                // propagates.
                base.Dispose(true);
                throw;
            }
        }

		/// <summary>
		/// Same allocate, construct and own sequence, but it takes width and height counts where
		/// the other overload takes lastX and lastY.
		/// </summary>
		public unsafe ExtendedGrid(double originX, double originY, double deltaX, double deltaY, uint width, uint height) : base(IntPtr.Zero)
        {
            try
            {
                ExtendedGridNative* memory = (ExtendedGridNative*)Module1.NativeNew(1208uL);
                ExtendedGridNative* nativeGrid;
                try
                {
                    nativeGrid = ((memory == null) ? null : Module1.Construct(memory, originX, originY, deltaX, deltaY, width, height));
                }
                catch
                {
                    if (memory != null)
                    {
                        Module1.NativeDelete((void*)memory, 1208uL);
                    }
                    throw;
                }
                this._NativeBinaryGrid = new IntPtr((void*)nativeGrid);
                this._IsPtrOwner = true;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Wraps the caller's pointer without taking ownership, so the native grid must outlive
        /// this object.
        /// </summary>
        public ExtendedGrid(IntPtr ptr) : base(ptr)
		{
			try
			{
				this._NativeBinaryGrid = ptr;
				this._IsPtrOwner = false;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

        /// <summary>
        /// Same allocate, construct and own sequence, with no grid parameters passed to Construct.
        /// </summary>
        public unsafe ExtendedGrid() : base(IntPtr.Zero)
        {
            try
            {
                ExtendedGridNative* memory = (ExtendedGridNative*)Module1.NativeNew(1208uL);
                ExtendedGridNative* nativeGrid;
                try
                {
                    nativeGrid = ((memory == null) ? null : Module1.Construct(memory));
                }
                catch
                {
                    if (memory != null)
                    {
                        Module1.NativeDelete((void*)memory, 1208uL);
                    }
                    throw;
                }
                this._NativeBinaryGrid = new IntPtr((void*)nativeGrid);
                this._IsPtrOwner = true;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

		public unsafe bool RemoveLayer(int i)
		{
			// A negative index becomes a large uint after the cast; for example, -1 becomes
			// 4294967295.
			return Module1.RemoveLayer((ExtendedGridNative*)this._NativeBinaryGrid.ToPointer(), (uint)i);
		}

		public unsafe int LayerCount()
		{
			return (int)Module1.LayerCount((ExtendedGridNative*)this._NativeBinaryGrid.ToPointer());
		}

		public unsafe GridDataLayer GetLayer(int i)
		{
			// Returns null when the native lookup finds no layer; otherwise the new GridDataLayer
			// wraps the pointer through a handle created as borrowed.
			GridDataLayerNative* nativeGridDataLayer = Module1.GetLayer((ExtendedGridNative*)this._NativeBinaryGrid.ToPointer(), (uint)i);
			if (nativeGridDataLayer != null)
			{
				return new GridDataLayer(new IntPtr((void*)nativeGridDataLayer));
			}
			return null;
		}
	}
}
