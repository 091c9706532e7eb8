using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16C
{
	private long data;
}
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=44)]
internal struct NativeRecord44
{
	private int data;
}
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=2056)]
internal struct NativeRecord2056
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16D
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24C
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24D
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16E
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24E
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24F
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24G
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24H
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24I
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=48)]
internal struct NativeBlock48
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16F
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16G
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=40)]
internal struct NativeBlock40A
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=40)]
internal struct NativeBlock40B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16H
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16I
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16J
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=72)]
internal struct NativeBlock72
{
	private long data;

	[NativeCppClass, CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size=40)]
	public struct SecondaryBlock40
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=24)]
	internal struct TertiaryBlock24
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=24)]
	internal struct QuaternaryBlock24
	{
		private long data;
	}
}
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeRecord16
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24J
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24K
{
	private long data;
}
[NativeCppClass, UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeRecord32
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24L
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24M
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24N
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24O
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24P
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24Q
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16K
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8C
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=104)]
internal struct NativeBlock104
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeRecord32B
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=152)]
internal struct NativeBlock152
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8D
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeChunkGroup16
{
	private long data;

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), CLSCompliant(false)]
	public struct Chunk8
	{
		private long data;
	}

	[NativeCppClass, CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size=56)]
	public struct Chunk56
	{
		private long data;
	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=16)]
	[CLSCompliant(false)]
	public struct Chunk16
	{
		private long data;
	}
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct NativeCell16L
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24R
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeCell8E
{
	private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCell24S
{
	private long data;
}
namespace CrtImplementationDetails
{
	[Serializable]
	internal class Exception : System.Exception
	{
		protected Exception(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public Exception(string message, System.Exception inner)
			: base(message, inner)
		{
		}

		public Exception(string message)
			: base(message)
		{
		}
	}
	[Serializable]
	internal class ModuleLoadException : System.Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, System.Exception inner)
			: base(message, inner)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}
}
internal class RuntimeFlags
{
	public static bool Enabled = true;

	public RuntimeFlags()
	{
	}
}
namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception nestedException;

		public System.Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", (NestedException != null) ? NestedException : null, typeof(System.Exception));
		}

		public override string ToString()
		{
			string innerText = ((InnerException != null) ? InnerException.ToString() : string.Empty);
			string nestedText = ((NestedException != null) ? NestedException.ToString() : string.Empty);
			return string.Format(formatString, GetType(), (Message == null) ? string.Empty : Message, (innerText == null) ? string.Empty : innerText, (nestedText == null) ? string.Empty : nestedText);
		}
	}
	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : System.Exception
	{
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
internal class DisposableCollection : IDisposable
{
	internal readonly LinkedList<object> items = new LinkedList<object>();

	public DisposableCollection()
	{
	}

	private void DisposeItems()
	{
		LinkedList<object>.Enumerator enumerator = items.GetEnumerator();
		IDisposable disposable;
		if (enumerator.MoveNext())
		{
			do
			{
				disposable = enumerator.Current as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			while (enumerator.MoveNext());
		}
	}

	protected virtual void Dispose2([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeItems();
		}
	}

	public void Dispose()
	{
		Dispose2(true);
		GC.SuppressFinalize(this);
	}
}
internal class NativeResource : RuntimeFlags, IDisposable
{
	private unsafe sbyte* buffer;

	private unsafe void Free()
	{
		Module1.NativeFree((void*)buffer);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose3([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Module1.NativeFree((void*)buffer);
		}
		else
		{
			Free();
		}
	}

	public void Dispose()
	{
		Dispose3(true);
		GC.SuppressFinalize(this);
	}
}
namespace Wellemex.Wrappers.Imaging
{
	public partial class PyramidImageSettings : IDisposable
	{
		protected IntPtr _nativePtr;

		public unsafe int VirtualTileSize
		{
			get
			{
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
				Module1.NativeDelete(_nativePtr.ToPointer(), 2056uL);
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

		public Tuple<int, int, int> BlockID;

		public double MinX;

		public double MinY;

		public double MaxX;

		public double MaxY;

		public int Width;

		public int Height;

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
			NativePyramid* memory = (NativePyramid*)Module1.NativeNew(32uL);
			bool succeeded = false;
			NativePyramid* constructed;
			try
			{
				if (memory != null)
				{
					constructed = Module1.Construct(memory);
					succeeded = true;
				}
				else
				{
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
			return Module1.SetTargetResolution((NativeConverter*)_nativePtr.ToPointer(), (uint)width, (uint)height);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SelectRegion(uint pixelX, uint pixelY, uint width, uint height)
		{
			return Module1.SelectRegion((NativeConverter*)_nativePtr.ToPointer(), (int)pixelX, (int)pixelY, width, height);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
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
internal class UnmanagedString : RuntimeFlags, IDisposable
{
	private IntPtr handle;

	public unsafe UnmanagedString(char** target, string value)
	{
		IntPtr native = Marshal.StringToHGlobalUni(value);
		handle = native;
		*target = (char*)handle.ToPointer();
	}

	private void Free()
	{
		if (handle != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(handle);
			handle = IntPtr.Zero;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose4([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Free();
		}
		else
		{
			Free();
		}
	}

	public void Dispose()
	{
		Dispose4(true);
		GC.SuppressFinalize(this);
	}
}
internal class UnloadHandlerStack : Stack
{
	private static object lockObject;

	internal static UnloadHandlerStack Instance;

	[SecuritySafeCritical]
	internal void PushHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(lockObject, ref lockTaken);
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(lockObject);
			}
		}
	}

	[SecurityCritical]
	static UnloadHandlerStack()
	{
		lockObject = new object();
		Instance = new UnloadHandlerStack();
	}

	[SecuritySafeCritical]
	private UnloadHandlerStack()
	{
		EventHandler eventHandler = new EventHandler(OnUnload);
		AppDomain currentDomain = AppDomain.CurrentDomain;
		currentDomain.DomainUnload += eventHandler;
		AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	private void OnUnload(object sender, EventArgs e)
	{
		IEnumerator enumerator;
		bool lockTaken = false;
		IDisposable disposable;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(lockObject, ref lockTaken);
			enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(sender, e);
				}
			}
			finally
			{
				disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(lockObject);
			}
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeVector16
{
	private long data;

	[SpecialName]
	public static unsafe void Copy(NativeVector16* target, NativeVector16* source)
	{
		Module1.NativeVector16Copy((void*)target, (void*)source);
	}

	[SpecialName]
	public static unsafe void Destroy(NativeVector16* target)
	{
		Module1.NativeVector16Destroy((void*)target);
	}
}
