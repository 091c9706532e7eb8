/*
 * Managed declarations for native C++ types and helpers used by the wrappers. Most of them are
 * opaque fixed-size value types: the StructLayout Size sets how many bytes each occupies, and the
 * single private field only gives it content, so code reaches them only through pointers passed to
 * Module1. There are also exception types for module-load failures; the handler exception carries
 * a second, nested exception through serialization and into ToString. EventHandlerStack is a
 * locked singleton stack of handlers that runs when the process exits or the AppDomain unloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Threading;
using System.Runtime.CompilerServices;

/// <summary>
/// Copying and destroying go through Module1 rather than struct assignment, because assignment
/// copies the 16 bytes as they are and runs no native code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeValue16
{
	private long data;

	/// <summary>
	/// Both pointers must point to valid 16-byte blocks.
	/// </summary>
	public static unsafe void Copy(NativeValue16* target, NativeValue16* source)
	{
		Module1.NativeValue16Copy((void*)target, (void*)source);
	}

	public static unsafe void Destroy(NativeValue16* target)
	{
		Module1.NativeValue16Destroy((void*)target);
	}
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Inside this namespace the simple name Exception means this class, which is why the classes
	/// below write their base as System.Exception or global::System.Exception.
	/// </summary>
	[Serializable]
	internal class Exception : System.Exception
	{
		/// <summary>
		/// Serialization constructor, which the runtime calls to rebuild an instance from the data
		/// that GetObjectData wrote.
		/// </summary>
		protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public Exception(string message, System.Exception innerException) : base(message, innerException)
		{
		}

		public Exception(string message) : base(message)
		{
		}
	}
}
namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : global::System.Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
		protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}
	}
}
namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// The placeholders are {0} runtime type, {1} message, {2} inner exception text and {3}
		/// nested exception text, all filled by ToString below.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private System.Exception nestedException;
		protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Reads the value stored under the key NestedException. The key must match the one in
			// GetObjectData, because SerializationInfo.GetValue throws when a name is missing.
			this.nestedException = (global::System.Exception)info.GetValue("NestedException", typeof(global::System.Exception));
		}

		/// <summary>
		/// innerException becomes InnerException as usual, while nestedException is kept separately
		/// so both can appear in ToString.
		/// </summary>
		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
		{
			this.nestedException = nestedException;
		}

		public System.Exception NestedException
		{
			get
			{
				return this.nestedException;
			}
			set
			{
				this.nestedException = value;
			}
		}

		/// <summary>
		/// Every part that could be null is replaced with an empty string before formatting. For
		/// example, an instance with no inner or nested exception still prints its type, its
		/// message and both start/end marker pairs with empty text between them.
		/// </summary>
		public override string ToString()
		{
			string nestedText;
			string innerText;
			// Reading InnerException once into a local means the null check and the ToString call
			// see the same value.
			System.Exception innerException = this.InnerException;
			if (innerException != null)
			{
				innerText = innerException.ToString();
			}
			else
			{
				innerText = string.Empty;
			}
			System.Exception nested = this.nestedException;
			if (nested != null)
			{
				nestedText = nested.ToString();
			}
			else
			{
				nestedText = string.Empty;
			}
			object[] args = new object[4];
			// base.GetType() returns the runtime type, so a subclass prints its own name.
			args[0] = base.GetType();
			string message = this.Message;
			string messagePart;
			if (message != null)
			{
				messagePart = message;
			}
			else
			{
				messagePart = string.Empty;
			}
			args[1] = messagePart;
			string innerPart;
			// innerText is already either a ToString result or string.Empty, so this check only
			// matters if a ToString returned null; the same holds for nestedText below.
			if (innerText != null)
			{
				innerPart = innerText;
			}
			else
			{
				innerPart = string.Empty;
			}
			args[2] = innerPart;
			string nestedPart;
			if (nestedText != null)
			{
				nestedPart = nestedText;
			}
			else
			{
				nestedPart = string.Empty;
			}
			args[3] = nestedPart;
			return string.Format(formatString, args);
		}

		/// <summary>
		/// Writes the nested exception after the base data, under the key the serialization
		/// constructor reads back.
		/// </summary>
		[SecurityCritical]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this.nestedException, typeof(global::System.Exception));
		}
	}
}

/// <summary>
/// Singleton stack of EventHandler delegates that run when the AppDomain unloads or the process
/// exits. Register and the shutdown handler both take the static lockobject.
/// </summary>
internal class EventHandlerStack : Stack
{
	[System.Security.SecuritySafeCritical]
	internal void Register(EventHandler handler)
	{
		bool lockTaken = false;
		// Prepares the following try as a constrained execution region, so the finally that
		// releases the lock is prepared in advance.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			// The ref lockTaken overload tells the finally whether the lock was really acquired,
			// so Exit is called only on a lock that is held.
			Monitor.Enter(lockobject, ref lockTaken);
			// Prepares the handler ahead of time so it can run inside the constrained region at
			// shutdown.
			RuntimeHelpers.PrepareDelegate(handler);
			base.Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(lockobject);
			}
		}
	}
	/// <summary>
	/// lockobject is assigned before the instance is created, and the instance constructor
	/// subscribes the shutdown handler that takes that lock.
	/// </summary>
	[System.Security.SecurityCritical]
	static EventHandlerStack()
	{
		lockobject = new object();
		Instance = new EventHandlerStack();
	}
	[System.Security.SecuritySafeCritical]
	private EventHandlerStack()
	{
		// One delegate is attached to both events, so whichever event fires runs every registered
		// handler. Handlers are never popped, so if both events fire, each handler runs twice.
		EventHandler eventHandler = new EventHandler(this.WhenProcessExitOrAppDomainUnloadOccurs);

		AppDomain.CurrentDomain.DomainUnload += eventHandler;
		AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	[System.Security.SecurityCritical]
	private void WhenProcessExitOrAppDomainUnloadOccurs(object sender, System.EventArgs e)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(lockobject, ref lockTaken);
			// A Stack enumerates from the top, so the handler registered last runs first. If a
			// handler throws, the loop stops and the remaining handlers are skipped, while the
			// finally blocks still dispose the enumerator and release the lock.
			IEnumerator enumerator = this.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(sender, e);
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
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
				Monitor.Exit(lockobject);
			}
		}
	}

	/// <summary>
	/// Shared by Register and the shutdown handler.
	/// </summary>
	private static object lockobject;
	internal static EventHandlerStack Instance;
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Carries no message or extra data; only its type describes the failure.
	/// </summary>
	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : global::System.Exception
	{
		protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}

/// <summary>
/// Opaque 81-byte native block. Size sets its full extent, the long only gives the struct a field,
/// and UnsafeValueType marks it as containing an unmanaged buffer that could overflow.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 81), NativeCppClass, UnsafeValueType]
internal struct NativeBlock81
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass, UnsafeValueType]
internal struct NativeBlock12
{
	private int data;
}
/// <summary>
/// Blocks without UnsafeValueType follow the same pattern. Whether the field is an int or a long
/// affects only alignment, not the declared size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass]
internal struct NativeBlock52
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 115), UnsafeValueType, NativeCppClass]
internal struct NativeBlock115
{
	private long data;
}
/// <summary>
/// The 40-byte native progress indicator, reached only through the pointer from
/// ProgressIndicator.GetNativePtr, which BaseCurling.GenerateCurves casts to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct NativeProgressIndicator
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 47), UnsafeValueType, NativeCppClass]
internal struct NativeBlock47
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 48), UnsafeValueType, NativeCppClass]
internal struct NativeBlock48
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8A
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 51), UnsafeValueType, NativeCppClass]
internal struct NativeBlock51
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 35), NativeCppClass, UnsafeValueType]
internal struct NativeBlock35
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct NativeBlock20
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 60), UnsafeValueType, NativeCppClass]
internal struct NativeBlock60
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct NativeBlock16A
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass]
internal struct NativeBlock44A
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16C
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 83), UnsafeValueType, NativeCppClass]
internal struct NativeBlock83
{
	private long data;
}
/// <summary>
/// Nested type declarations add no fields, so this struct stays 24 bytes. The union types inside it
/// are separate types and add nothing to its size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24A
{
	private long data;

	/// <summary>
	/// Explicit layout with the field at offset 0 makes this a union-style type. Its nested structs
	/// are declared inside it but not stored in it, so only Size fixes the 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
	internal struct NativeUnion24
	{
		[FieldOffset(0)]
		private long data;

		[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
		internal struct NestedBlock24A
		{
			private long data;

			/// <summary>
			/// The same union pattern at 16 bytes, with a 16-byte sequential struct declared
			/// inside.
			/// </summary>
			[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
			internal struct NestedUnion16A
			{
				[FieldOffset(0)]
				private long data;

				[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
				internal struct NestedBlock16A
				{
					private long data;
				}
			}
		}
	}

	/// <summary>
	/// Repeats the union chain of NativeUnion24 as a separate type with the same sizes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
	internal struct NativeUnion242
	{
		[FieldOffset(0)]
		private long data;

		[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
		internal struct NestedBlock24B
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
			internal struct NestedUnion16B
			{
				[FieldOffset(0)]
				private long data;

				[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
				internal struct NestedBlock16B
				{
					private long data;
				}
			}
		}
	}

	/// <summary>
	/// A third copy of the same 24/16-byte union chain, again a separate type.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24), UnsafeValueType, NativeCppClass]
	internal struct NativeUnion24B
	{
		[FieldOffset(0)]
		private long data;

		[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
		internal struct NestedBlock24C
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
			internal struct NestedUnion16C
			{
				[FieldOffset(0)]
				private long data;

				[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
				internal struct NestedBlock16C
				{
					private long data;
				}
			}
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass, UnsafeValueType]
internal struct NativeBlock44B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 53), UnsafeValueType, NativeCppClass]
internal struct NativeBlock53
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16D
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
internal struct NativeBlock64
{
	private long data;

	/// <summary>
	/// Public and marked CLSCompliant(false), unlike the internal blocks around it. As a nested
	/// type it adds nothing to the 64 bytes of NativeBlock64.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
	public struct NestedBlock32
	{
		private long data;
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8C
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8D
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType, NativeCppClass]
internal struct NativeBlock16E
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct NativeBlock16F
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8E
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct NativeBlock4
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct NativeBlock16G
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8F
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass, UnsafeValueType]
internal struct NativeBlock56
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16H
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16I
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8G
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16J
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16K
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 44), UnsafeValueType, NativeCppClass]
internal struct NativeBlock44C
{
	private int data;
}
/// <summary>
/// Many 8, 16 and 24-byte blocks have identical declarations but remain distinct types, so a
/// pointer to one cannot be used where another is expected without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24C
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24D
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24E
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24F
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24G
{
	private long data;
}
/// <summary>
/// Backs SmoothConfig, whose Dispose frees 16 bytes, matching this Size. SmoothConfig.Factor reads
/// and writes the double at offset 0, and LevelCurves.Smooth passes the pointer to
/// Module1.SmoothCurves as this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeSmoothConfig
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24H
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24I
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24J
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16M
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8H
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass]
internal struct NativeBlock104
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct NativeBlock32
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 152), NativeCppClass]
internal struct NativeBlock152
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeBlock8I
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBlock16N
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24K
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24L
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24M
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24N
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24O
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24P
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32), UnsafeValueType, NativeCppClass]
internal struct NativeBlock32B
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24Q
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct NativeBlock24R
{
	private long data;
}
