/*
 * Disposable managed view of a native grid data layer, held through a NativeHandle created as
 * borrowed. Each query passes the handle's pointer to Module1 and casts the result to int, to an
 * enum or to a string. After Dispose the handle is null, so any later query throws a
 * NullReferenceException.
 */
using System;
using System.Runtime.CompilerServices;
using Wellemex.CliWrapperTools;
using CrtImplementationDetails;

namespace Wellemex.Wrappers.Grids
{
	public class GridDataLayer : IDisposable
	{
		/// <summary>
		/// Native results are cast straight to these enums, so member order must match the native
		/// numbering.
		/// </summary>
		public enum LAYER_TYPE
		{
			kSingleValue,
			kByCellValue,
			kByVertexValue
		}

		public enum DATA_TYPE
		{
			kByte,
			kInteger,
			kFloat,
			kComplex
		}

		public unsafe GridDataLayer(IntPtr ptr)
		{
			this._nativeGridDataLayer = new NativeHandle(ptr.ToPointer(), true);
		}

		private void ReleaseNative()
		{
			NativeHandle handle = this._nativeGridDataLayer;
			// The null check makes repeated Dispose calls harmless.
			if (handle != null)
			{
				((IDisposable)handle).Dispose();
				this._nativeGridDataLayer = null;
			}
		}

		public unsafe bool LoadedFromMdx()
		{
			return Module1.LayerLoadedFromMdx(this._nativeGridDataLayer.GetPointer());
		}

		public unsafe string Id()
		{
			// Copies the native null-terminated characters into a new managed string.
			return new string(Module1.LayerId(this._nativeGridDataLayer.GetPointer()));
		}

		public unsafe GridDataLayer.LAYER_TYPE Type()
		{
			return (GridDataLayer.LAYER_TYPE)Module1.LayerType(this._nativeGridDataLayer.GetPointer());
		}

		public unsafe GridDataLayer.DATA_TYPE DataType()
		{
			return (GridDataLayer.DATA_TYPE)Module1.LayerDataType(this._nativeGridDataLayer.GetPointer());
		}

		public unsafe bool IsSigned()
		{
			return Module1.LayerIsSigned(this._nativeGridDataLayer.GetPointer());
		}

		public unsafe int ItemByteSize()
		{
			return (int)Module1.LayerItemByteSize(this._nativeGridDataLayer.GetPointer());
		}

		public unsafe int TotalLayerSize(bool includeHeaderSize)
		{
			return (int)Module1.LayerTotalSize(this._nativeGridDataLayer.GetPointer(), includeHeaderSize);
		}

		public unsafe int Size()
		{
			return (int)Module1.LayerSize(this._nativeGridDataLayer.GetPointer());
		}

		internal NativeHandle GetNative()
		{
			return this._nativeGridDataLayer;
		}

		/// <summary>
		/// Only the disposing path releases the handle; the class has no finalizer, so false does
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected NativeHandle _nativeGridDataLayer;
	}
}
