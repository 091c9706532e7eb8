/*
 * Wraps a native three-dimensional alignment held through a raw pointer, built from a horizontal
 * alignment and either a fixed elevation or a vertical alignment. Each query passes the stored
 * pointer to a native function, and Dispose hands cleanup to ReleaseNative.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Alignments;

namespace Wellemex.Wrappers.Alignments
{
	public partial class Alignment3D : IDisposable
	{
		/// <summary>
		/// Zero when native allocation returned null; every query then receives a null pointer.
		/// </summary>
		protected IntPtr _NativePtr;

		public IntPtr GetNativePtr()
		{
			return _NativePtr;
		}

		public unsafe Alignment3D(Alignment align, double fixedZ)
		{
			NativeAlignment* nativeAlign = (NativeAlignment*)align.GetNativePtr().ToPointer();
			NativeAlignment3D* memory = (NativeAlignment3D*)Module1.NativeNew(32UL);
			NativeAlignment3D* created;
			bool constructed = false;
			try
			{
				created = memory != null ? Module1.ConstructAlignment3D(memory, nativeAlign, fixedZ) : null;
				constructed = true;
			}
			finally
			{
				// When construction throws, the 32 raw bytes are freed before the exception
				// propagates, so they do not leak.
				if (!constructed)
				{
					Module1.NativeDelete(memory, 32UL);
				}
			}
			_NativePtr = new IntPtr(created);
		}

		public unsafe Alignment3D(Alignment align, VerticalAlignment valign)
		{
			NativeAlignment* nativeAlign = (NativeAlignment*)align.GetNativePtr().ToPointer();
			NativeVerticalAlignment* nativeValign = (NativeVerticalAlignment*)valign.GetNativePtr().ToPointer();
			NativeAlignment3D* memory = (NativeAlignment3D*)Module1.NativeNew(32UL);
			NativeAlignment3D* created;
			bool constructed = false;
			try
			{
				created = memory != null ? Module1.ConstructAlignment3D(memory, nativeAlign, nativeValign) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.NativeDelete(memory, 32UL);
				}
			}
			_NativePtr = new IntPtr(created);
		}

		public unsafe double FirstPk()
		{
			return Module1.Alignment3DFirstPk((NativeAlignment3D*)_NativePtr.ToPointer());
		}

		public unsafe double LastPk()
		{
			return Module1.Alignment3DLastPk((NativeAlignment3D*)_NativePtr.ToPointer());
		}

		public unsafe double Length()
		{
			return Module1.Alignment3DLength((NativeAlignment3D*)_NativePtr.ToPointer());
		}

		/// <summary>
		/// Forwards with the values 1.0 and 0.0, filling pks and types alongside the returned list.
		/// </summary>
		public List<double> ToPolyline(out List<double> pks, out List<SEGMENT_TYPE> types)
		{
			return ToPolyline(1.0, 0.0, out pks, out types);
		}

		public List<double> ToPolyline()
		{
			return ToPolyline(1.0, 0.0);
		}

		/// <summary>
		/// Only the disposing path releases native memory; a false argument does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Tells the runtime no finalization is needed after explicit cleanup.
			GC.SuppressFinalize(this);
		}
	}
}
