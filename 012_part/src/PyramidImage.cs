/*
 * Wraps native imaging objects behind managed classes that each keep one native address in
 * _nativePtr and forward every call to a matching Module1 function. PyramidImageSettings and
 * ViewParameters read and write their field straight from the first bytes of their native block.
 * PyramidImage allocates and builds its own native object, passes queries through, and raises two
 * events whose argument classes are defined here. PyramidImageConverter only forwards queries and
 * setters, so its pointer must already be set before any call. In each class, Dispose() runs
 * Dispose(true) and then skips finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Imaging
{
	public partial class PyramidImageSettings : IDisposable
	{
		/// <summary>
		/// Address of the native block; the pointer members read or write through it without a null
		/// check, so it must be valid while they are used.
		/// </summary>
		protected IntPtr _nativePtr;

		public unsafe int VirtualTileSize
		{
			get
			{
				// Reads the first four bytes of the native block as an int; the setter writes
				// those same bytes.
				return *(int*)_nativePtr.ToPointer();
			}
			set
			{
				*(int*)_nativePtr.ToPointer() = value;
			}
		}

		private unsafe void Release()
		{
			if (_nativePtr != IntPtr.Zero)
			{
				// The size passed here must match the size the block was allocated with.
				Module1.NativeDelete(_nativePtr.ToPointer(), 2056uL);
				// Clearing the address makes a second Release, and so a second Dispose, do
				// nothing.
				_nativePtr = IntPtr.Zero;
			}
		}

		public IntPtr GetNativePtr()
		{
			return _nativePtr;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				// The false path also runs the full release and suppresses finalization.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class ViewParameters : IDisposable
	{
		protected IntPtr _nativePtr;

		public unsafe double EyePosX
		{
			get
			{
				// The value is the first eight bytes of the native block read as a double.
				return *(double*)_nativePtr.ToPointer();
			}
			set
			{
				*(double*)_nativePtr.ToPointer() = value;
			}
		}

		public IntPtr GetNativePtr()
		{
			return _nativePtr;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Unlike PyramidImageSettings, this does not clear _nativePtr after deleting.
				Module1.NativeDelete(_nativePtr.ToPointer(), 136uL);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public class ViewUpdatedEventArgs
	{
		/// <summary>
		/// All fields are public and start at their defaults, so VisibleBlocks stays null until a
		/// caller assigns it.
		/// </summary>
		public int Token;

		public int Stamp;

		public List<Tuple<int, int, int>> VisibleBlocks;

		public ViewUpdatedEventArgs()
		{
		}
	}
	public class BlockComputedEventArgs
	{
		public int Token;

		public int Stamp;

		/// <summary>
		/// The block is named by a triple of ints, the same shape as the entries in
		/// ViewUpdatedEventArgs.VisibleBlocks.
		/// </summary>
		public Tuple<int, int, int> BlockID;

		public double MinX;

		public double MinY;

		public double MaxX;

		public double MaxY;

		public int Width;

		public int Height;

		/// <summary>
		/// Holds the block's pixel data; the layout is not defined by this class.
		/// </summary>
		public byte[] Pixels;

		public BlockComputedEventArgs()
		{
		}
	}
	public partial class PyramidImage : IDisposable
	{
		protected IntPtr _nativePtr;

		private ViewUpdatedEventHandler viewUpdated;

		private BlockComputedEventHandler blockComputed;

		public event ViewUpdatedEventHandler ViewUpdated
		{
			// Synchronized locks this instance, so concurrent add and remove calls cannot lose
			// each other's changes to the delegate chain.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				viewUpdated = (ViewUpdatedEventHandler)Delegate.Combine(viewUpdated, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				viewUpdated = (ViewUpdatedEventHandler)Delegate.Remove(viewUpdated, value);
			}
		}

		public event BlockComputedEventHandler BlockComputed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				blockComputed = (BlockComputedEventHandler)Delegate.Combine(blockComputed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				blockComputed = (BlockComputedEventHandler)Delegate.Remove(blockComputed, value);
			}
		}

		[SpecialName]
		protected void raise_ViewUpdated(object sender, ViewUpdatedEventArgs e)
		{
			// Copying the field to a local keeps a concurrent remove from clearing it between the
			// null check and the call.
			ViewUpdatedEventHandler viewUpdatedEventHandler = viewUpdated;
			if (viewUpdatedEventHandler != null)
			{
				viewUpdatedEventHandler.Invoke(sender, e);
			}
		}

		[SpecialName]
		protected void raise_BlockComputed(object sender, BlockComputedEventArgs e)
		{
			BlockComputedEventHandler blockComputedEventHandler = blockComputed;
			if (blockComputedEventHandler != null)
			{
				blockComputedEventHandler.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Unlike raise_ViewUpdated, this always passes this instance as the sender.
		/// </summary>
		protected void OnViewUpdated(ViewUpdatedEventArgs args)
		{
			ViewUpdatedEventHandler viewUpdatedEventHandler = viewUpdated;
			if (viewUpdatedEventHandler != null)
			{
				viewUpdatedEventHandler.Invoke(this, args);
			}
		}

		protected void OnBlockComputed(BlockComputedEventArgs args)
		{
			BlockComputedEventHandler blockComputedEventHandler = blockComputed;
			if (blockComputedEventHandler != null)
			{
				blockComputedEventHandler.Invoke(this, args);
			}
		}

		public IntPtr GetNativePtr()
		{
			return _nativePtr;
		}

		public unsafe PyramidImage()
		{
			// Asks for 32 bytes; the same size is passed to NativeDelete below if construction
			// fails.
			NativePyramid* memory = (NativePyramid*)Module1.NativeNew(32uL);
			bool succeeded = false;
			NativePyramid* constructed;
			try
			{
				if (memory != null)
				{
					// If Construct throws, succeeded stays false, so the finally block frees the
					// raw memory before the exception continues.
					constructed = Module1.Construct(memory);
					succeeded = true;
				}
				else
				{
					// A failed allocation is not an error here; the wrapper ends up holding
					// IntPtr.Zero.
					constructed = null;
					succeeded = true;
				}
			}
			finally
			{
				if (!succeeded)
				{
					Module1.NativeDelete((void*)memory, 32uL);
				}
			}
			// This is set only after the try completes, so a throwing Construct leaves _nativePtr
			// unset.
			_nativePtr = new IntPtr(constructed);
		}

		public unsafe void SetHeight(double height)
		{
			Module1.SetHeight((NativePyramid*)_nativePtr.ToPointer(), height);
		}

		public unsafe void SetThickness(double thickness)
		{
			Module1.SetThickness((NativePyramid*)_nativePtr.ToPointer(), thickness);
		}

		public unsafe uint BlockSize()
		{
			return Module1.BlockSize((NativePyramid*)_nativePtr.ToPointer());
		}

		public unsafe uint Levels()
		{
			return Module1.Levels((NativePyramid*)_nativePtr.ToPointer());
		}

		/// <summary>
		/// The count depends on the pyramid level passed in, as do BlockCountY and the PixelSize
		/// methods.
		/// </summary>
		public unsafe uint BlockCountX(uint level)
		{
			return Module1.BlockCountX((NativePyramid*)_nativePtr.ToPointer(), level);
		}

		public unsafe uint BlockCountY(uint level)
		{
			return Module1.BlockCountY((NativePyramid*)_nativePtr.ToPointer(), level);
		}

		public unsafe double PixelSizeX(uint level)
		{
			return Module1.PixelSizeX((NativePyramid*)_nativePtr.ToPointer(), level);
		}

		public unsafe double PixelSizeY(uint level)
		{
			return Module1.PixelSizeY((NativePyramid*)_nativePtr.ToPointer(), level);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Disposal goes through Release, which this class calls but does not define here.
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace Wellemex.Wrappers.Imaging
{
	public partial class PyramidImageConverter : IDisposable
	{
		protected IntPtr _nativePtr;

		public IntPtr GetNativePtr()
		{
			return _nativePtr;
		}

		/// <summary>
		/// The native bool is marshaled as one byte, as on every bool-returning method in this
		/// class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ImgIsValid()
		{
			return Module1.ImgIsValid((NativeConverter*)_nativePtr.ToPointer());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ConversionIsMandatory()
		{
			return Module1.ConversionIsMandatory((NativeConverter*)_nativePtr.ToPointer());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetBlockSize(uint blockSize)
		{
			return Module1.SetBlockSize((NativeConverter*)_nativePtr.ToPointer(), blockSize);
		}

		public unsafe uint EstimatedLevelCount()
		{
			return Module1.EstimatedLevelCount((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe uint RealLevelCount()
		{
			return Module1.RealLevelCount((NativeConverter*)_nativePtr.ToPointer());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetLevelCount(uint levels)
		{
			return Module1.SetLevelCount((NativeConverter*)_nativePtr.ToPointer(), levels);
		}

		public unsafe uint Width()
		{
			return Module1.Width((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe uint Height()
		{
			return Module1.Height((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe uint RegionWidth()
		{
			return Module1.RegionWidth((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe uint RegionHeight()
		{
			return Module1.RegionHeight((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe double PixelSizeX()
		{
			return Module1.PixelSizeX((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe double PixelSizeY()
		{
			return Module1.PixelSizeY((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe double RegionPixelSizeX()
		{
			return Module1.RegionPixelSizeX((NativeConverter*)_nativePtr.ToPointer());
		}

		public unsafe double RegionPixelSizeY()
		{
			return Module1.RegionPixelSizeY((NativeConverter*)_nativePtr.ToPointer());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ApplyScaleX(double scaleX)
		{
			return Module1.ApplyScaleX((NativeConverter*)_nativePtr.ToPointer(), scaleX);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ApplyScaleY(double scaleY)
		{
			return Module1.ApplyScaleY((NativeConverter*)_nativePtr.ToPointer(), scaleY);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetTargetResolution(int width, int height)
		{
			// In an unchecked context a negative argument wraps, for example -1 becomes
			// 4294967295.
			return Module1.SetTargetResolution((NativeConverter*)_nativePtr.ToPointer(), (uint)width, (uint)height);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SelectRegion(uint pixelX, uint pixelY, uint width, uint height)
		{
			// The offsets are cast from uint to int, so in an unchecked context values above
			// int.MaxValue arrive as negative numbers, for example 3000000000 becomes -1294967296.
			return Module1.SelectRegion((NativeConverter*)_nativePtr.ToPointer(), (int)pixelX, (int)pixelY, width, height);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// As in PyramidImage, Dispose(false) releases nothing.
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
