/*
 * Provides the managed support around native objects: exception types for module-load failures,
 * wrappers that own and free unmanaged memory, and a process-wide stack of unload handlers.
 * NativeResource and UnmanagedString each own one unmanaged block, and their Dispose releases it
 * and then suppresses finalization. DisposableCollection disposes whichever entries in its list
 * are disposable. UnloadHandlerStack is a single instance built by its static constructor, which
 * subscribes it to the current domain's DomainUnload and ProcessExit events; when either event
 * fires, it runs every handler pushed under its lock, newest first. NativeVector16 hands copying
 * and destruction of a 16-byte native value to Module1.
 */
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
	/// <summary>
	/// Carries two failures at once: the primary one as InnerException and a later one as
	/// NestedException. Both survive serialization and both appear in ToString.
	/// </summary>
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
			// Reads the entry that GetObjectData writes under the same key, so the two names must
			// match; if the key is missing, GetValue throws a SerializationException.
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
			// Fills the four slots of formatString in order: the runtime type name, the message,
			// the primary exception text and the nested exception text. A missing part prints as
			// an empty string between its start and end markers.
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

	/// <summary>
	/// Disposes entries in list order and skips any that do not implement IDisposable. The list
	/// keeps its entries afterwards, and an exception from one Dispose stops the walk, so later
	/// entries are not disposed.
	/// </summary>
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

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeItems();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
/// <summary>
/// The buffer is released through Module1.FreeMemory, which calls Marshal.FreeHGlobal, so it must
/// come from an HGlobal allocation.
/// </summary>
internal class NativeResource : RuntimeFlags, IDisposable
{
	private unsafe sbyte* buffer;

	private unsafe void Free()
	{
		Module1.FreeMemory((void*)buffer);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Module1.FreeMemory((void*)buffer);
		}
		else
		{
			Free();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
internal class UnmanagedString : RuntimeFlags, IDisposable
{
	private IntPtr handle;

	/// <summary>
	/// Copies value into unmanaged memory as null-terminated UTF-16 and writes that address to
	/// *target; the pointer is valid only until this object is disposed. A null value leaves both
	/// handle and *target zero.
	/// </summary>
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
			// Zeroing handle makes later Free calls skip the release, so disposing twice frees the
			// memory once.
			handle = IntPtr.Zero;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		Dispose(true);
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
			// Prepares the handler in advance so it can run inside the constrained region that
			// OnUnload sets up at unload time.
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

	/// <summary>
	/// Creates the lock before the instance, because PushHandler and OnUnload both lock on
	/// lockObject once Instance exists.
	/// </summary>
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
				// A Stack enumerates from top to bottom, so the handler pushed last runs first.
				// The lock stays held while each handler runs, so a push from inside a handler on
				// another thread waits.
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
/// <summary>
/// Size fixes the type at 16 bytes even though the declared long covers only the first 8; Copy and
/// Destroy work on all 16.
/// </summary>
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
