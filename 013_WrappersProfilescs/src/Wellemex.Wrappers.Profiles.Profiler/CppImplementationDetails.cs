/*
 * Wraps native memory and objects for managed callers and provides the runtime support types
 * around them. ProfilerConfig owns a NativeHandleWrapper and reads and writes the first byte of
 * its 32-byte native block as a bool flag; disposing the config disposes that wrapper. The wrapper
 * classes hold a typed pointer plus a borrowed flag. NativeHandleWrapper passes an owned pointer
 * to Module1.NativeDelete with the block's byte size and leaves a borrowed one alone. Fixed-size
 * structs give those pointers a byte layout, the exception classes report module-load failures,
 * and ShutdownHookStack runs registered handlers when the domain unloads or the process exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
/// <summary>
/// Shared base of NativeBufferHolder and NativeString. Its one member is a static, process-wide
/// switch that starts as true.
/// </summary>
internal class RuntimeFlags
{
    public RuntimeFlags() { }
    public static bool Enabled = true;
}
/// <summary>
/// Holds objects of any type. On Dispose it disposes, in list order from first to last, the items
/// that implement IDisposable and passes over the rest.
/// </summary>
internal class DisposableList : IDisposable
{
    internal readonly LinkedList<object> items = new LinkedList<object>();
    public DisposableList() { }
    /// <summary>
    /// Walks the list once with its struct enumerator. The as-cast yields null for items that do
    /// not implement IDisposable and for null entries, so those are skipped. An empty list ends at
    /// the first MoveNext.
    /// </summary>
    private void DisposeItems()
    {
        IDisposable disposable;
        LinkedList<object>.Enumerator enumerator = this.items.GetEnumerator();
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
    /// <summary>
    /// Only the disposing path touches the items. A false call does nothing, so a finalizer-style
    /// call never reaches into other managed objects.
    /// </summary>
    protected virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DisposeItems();
        }
    }
    /// <summary>
    /// Releases with disposing set to true, then tells the GC not to run a finalizer for this
    /// object.
    /// </summary>
    public void Dispose()
    {
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }
}
/// <summary>
/// Owns a native buffer through a raw pointer and hands it to Module1.FreeMemory when it is
/// released.
/// </summary>
internal class NativeBufferHolder : RuntimeFlags, IDisposable
{
    private unsafe sbyte* buffer;
    private unsafe void FreeBuffer() { Module1.FreeMemory(this.buffer); }
    /// <summary>
    /// Both branches end in Module1.FreeMemory on the same pointer, one directly and one through
    /// FreeBuffer. The buffer is therefore released by the same call whichever path arrives here.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Module1.FreeMemory(this.buffer);
        }
        else
        {
            this.FreeBuffer();
        }
    }
    public void Dispose()
    {
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }
}
/// <summary>
/// Copies a managed string into unmanaged UTF-16 memory for native code and frees that memory when
/// released.
/// </summary>
internal class NativeString : RuntimeFlags, IDisposable
{
    private IntPtr handle;
    /// <summary>
    /// StringToHGlobalUni allocates a null-terminated UTF-16 copy of value, and its address is
    /// written through target. The caller's char* therefore points into memory this object owns and
    /// stays valid only until Dispose. For a null value the call returns IntPtr.Zero, and target
    /// receives null.
    /// </summary>
    public unsafe NativeString(char** target, string value)
    {
        this.handle = Marshal.StringToHGlobalUni(value);
        *target = (char*)this.handle.ToPointer();
    }
    /// <summary>
    /// The zero check covers the null-string case, where nothing was allocated and there is nothing
    /// to free.
    /// </summary>
    private void FreeString()
    {
        if (this.handle != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(this.handle);
        }
    }
    /// <summary>
    /// Both paths free in the same way, because the HGlobal block is unmanaged memory that either
    /// path may release.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.FreeString();
        }
        else
        {
            this.FreeString();
        }
    }
    public void Dispose()
    {
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }
}
namespace Wellemex.Wrappers.Profiles
{
    /// <summary>
    /// Public managed view of a native profiler configuration block that is reached through a
    /// NativeHandleWrapper.
    /// </summary>
    public class ProfilerConfig : IDisposable
    {
        protected Wellemex.CliWrapperTools.NativeHandleWrapper _nativeConfig;
        /// <summary>
        /// Wraps an existing native block with borrowed set to false, so the wrapper takes
        /// ownership. Disposing this config ends in Module1.NativeDelete of that pointer with size
        /// 32, so the caller must not free the block as well.
        /// </summary>
        public unsafe ProfilerConfig(IntPtr nativeConfigPtr)
        {
            this._nativeConfig = new Wellemex.CliWrapperTools.NativeHandleWrapper((void*)nativeConfigPtr, false);
        }
        /// <summary>
        /// Builds the wrapper through its parameterless constructor. GetSingularPoints dereferences
        /// whatever pointer that constructor stores.
        /// </summary>
        public ProfilerConfig()
        {
            this._nativeConfig = new Wellemex.CliWrapperTools.NativeHandleWrapper();
        }
        /// <summary>
        /// Disposes the wrapper only when it exists and still holds a non-null pointer, then drops
        /// the reference so later calls stop at the first check. A wrapper whose pointer is null is
        /// kept and not disposed.
        /// </summary>
        private unsafe void ReleaseNativeConfig()
        {
            if (this._nativeConfig != null && this._nativeConfig.GetHandleCopy() != null)
            {
                IDisposable disposable = this._nativeConfig;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                this._nativeConfig = null;
            }
        }
        /// <summary>
        /// Maps the first byte of the native block to a bool: any nonzero byte reads as true, and a
        /// write stores exactly 1 or 0. After ReleaseNativeConfig the field is null, so either
        /// accessor then throws NullReferenceException.
        /// </summary>
        public unsafe bool GetSingularPoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return *(byte*)this._nativeConfig.GetRawPointer() != 0; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { *(byte*)this._nativeConfig.GetRawPointer() = value ? (byte)1 : (byte)0; }
        }
        /// <summary>
        /// Returns the wrapper itself, so the caller shares its pointer and must not use it after
        /// this config is disposed.
        /// </summary>
        internal Wellemex.CliWrapperTools.NativeHandleWrapper GetNativeConfig() { return this._nativeConfig; }
        /// <summary>
        /// Releases only on the disposing path. A false call leaves the wrapper to its own cleanup.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeConfig();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace Wellemex.CliWrapperTools
{
    public partial class NativeHandleWrapper : IDisposable
    {
        /// <summary>
        /// Points at a 32-byte native record. The same size is passed to NativeDelete when the
        /// record is freed.
        /// </summary>
        private unsafe RawRecord32A* nativePtr;
        /// <summary>
        /// When true, another owner frees the record, and neither release helper deletes it.
        /// </summary>
        private bool isBorrowed;
        internal unsafe NativeHandleWrapper(void* pointer, [MarshalAs(UnmanagedType.U1)] bool borrowed)
        {
            this.nativePtr = (RawRecord32A*)pointer;
            this.isBorrowed = borrowed;
        }
        /// <summary>
        /// Deletes an owned, non-null record with its 32-byte size and then nulls the pointer. A
        /// repeat call finds null and does nothing, so the record is freed at most once.
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {
            if (!this.isBorrowed)
            {
                RawRecord32A* ptr = this.nativePtr;
                if (ptr != null)
                {
                    Module1.NativeDelete(ptr, 32UL);
                    this.nativePtr = null;
                }
            }
        }
        /// <summary>
        /// Performs the same steps as ReleaseOnDispose, so the record is freed identically
        /// whichever path Dispose takes.
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {
            if (!this.isBorrowed)
            {
                RawRecord32A* ptr = this.nativePtr;
                if (ptr != null)
                {
                    Module1.NativeDelete(ptr, 32UL);
                    this.nativePtr = null;
                }
            }
        }
        /// <summary>
        /// Chooses one of the two release helpers based on disposing. Each helper frees an owned
        /// record once and skips a borrowed one.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// These three accessors return the same stored pointer unchanged. None of them copies the
        /// native record, and after a release each returns null.
        /// </summary>
        internal unsafe RawRecord32A* GetHandle() { return this.nativePtr; }
        internal unsafe RawRecord32A* GetHandleCopy() { return this.nativePtr; }
        internal unsafe RawRecord32A* GetRawPointer() { return this.nativePtr; }
    }
    public partial class NativeSessionHandle : IDisposable
    {
        /// <summary>
        /// Points at an 80-byte native record. Ownership follows isBorrowed as the constructor sets
        /// it.
        /// </summary>
        private unsafe RawRecord80* nativePtr;
        private bool isBorrowed;
        /// <summary>
        /// The caller decides ownership: passing borrowed as true leaves freeing to another owner.
        /// </summary>
        internal unsafe NativeSessionHandle(void* pointer, [MarshalAs(UnmanagedType.U1)] bool borrowed)
        {
            this.nativePtr = (RawRecord80*)pointer;
            this.isBorrowed = borrowed;
        }
        internal unsafe RawRecord80* GetPointer() { return this.nativePtr; }
        /// <summary>
        /// Chooses the release helper based on disposing, in the same way as NativeHandleWrapper.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
/// <summary>
/// A 16-byte opaque native value. Copy and teardown pass pointers to Module1 helpers instead of
/// copying the struct in managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeVector16
{
    public static unsafe void CopyFrom(NativeVector16* target, NativeVector16* source) { Module1.NativeVector16Copy(target, source); }
    public static unsafe void Destroy(NativeVector16* target) { Module1.NativeVector16Destroy(target); }
    /// <summary>
    /// Only the first 8 of the 16 bytes are named; Size reserves the remainder.
    /// </summary>
    private long data;
}
namespace Wellemex.CliWrapperTools
{
    public partial class NativeObjectRef : IDisposable
    {
        private unsafe RawRecord8F* nativePtr;
        private bool isBorrowed;
        /// <summary>
        /// Sets borrowed to true unconditionally. In NativeHandleWrapper, that flag keeps the
        /// release helpers from deleting the pointer.
        /// </summary>
        internal unsafe NativeObjectRef(void* pointer)
        {
            this.nativePtr = (RawRecord8F*)pointer;
            this.isBorrowed = true;
        }
        internal unsafe RawRecord8F* GetObjectPointer() { return this.nativePtr; }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class NativeAllocation : IDisposable
    {
        private unsafe RawRecord1176* nativePtr;
        private bool isBorrowed;
        /// <summary>
        /// Allocates 1176 bytes with Module1.NativeNew and runs ConstructNativeAllocation on them.
        /// If construction throws, succeeded stays false, and the finally deletes the raw block
        /// with the same size before the exception propagates. A null allocation skips construction
        /// and leaves nativePtr null. On success the object owns the block, with borrowed set to
        /// false.
        /// </summary>
        internal unsafe NativeAllocation()
        {
            RawRecord1176* memory = (RawRecord1176*)Module1.NativeNew(1176UL);
            // Set only after construction returns, so the finally block can tell a throw from a
            // success.
            bool succeeded = false;
            RawRecord1176* constructed;
            try
            {
                if (memory != null)
                {
                    constructed = Module1.ConstructNativeAllocation(memory);
                }
                else
                {
                    constructed = null;
                }
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    Module1.NativeDelete(memory, 1176UL);
                }
            }
            this.nativePtr = constructed;
            this.isBorrowed = false;
        }
        /// <summary>
        /// Both accessors return the stored pointer as it is, or null if allocation returned null.
        /// </summary>
        internal unsafe RawRecord1176* GetAllocation() { return this.nativePtr; }
        internal unsafe RawRecord1176* GetAllocationPointer() { return this.nativePtr; }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class NativeSmallBlock : IDisposable
    {
        private unsafe RawRecord272* nativePtr;
        private bool isBorrowed;
        /// <summary>
        /// Follows the same allocate, construct-or-free sequence as NativeAllocation, at 272 bytes.
        /// For example, if ConstructNativeSmallBlock throws, NativeDelete(memory, 272) runs, and no
        /// object is created to own the block.
        /// </summary>
        internal unsafe NativeSmallBlock()
        {
            RawRecord272* memory = (RawRecord272*)Module1.NativeNew(272UL);
            bool succeeded = false;
            RawRecord272* constructed;
            try
            {
                if (memory != null)
                {
                    constructed = Module1.ConstructNativeSmallBlock(memory);
                }
                else
                {
                    constructed = null;
                }
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    Module1.NativeDelete(memory, 272UL);
                }
            }
            // Reached only after construction succeeded or was skipped because of a null
            // allocation, so nativePtr is either the constructed record or null.
            this.nativePtr = constructed;
            this.isBorrowed = false;
        }
        internal unsafe RawRecord272* GetSmallBlock() { return this.nativePtr; }
        internal unsafe RawRecord272* GetSmallBlockPointer() { return this.nativePtr; }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class NativeRecordHandle : IDisposable
    {
        private unsafe RawRecord8G* nativePtr;
        private bool isBorrowed;
        /// <summary>
        /// Like NativeObjectRef, marks the given pointer as borrowed rather than owned.
        /// </summary>
        internal unsafe NativeRecordHandle(void* pointer)
        {
            this.nativePtr = (RawRecord8G*)pointer;
            this.isBorrowed = true;
        }
        internal unsafe RawRecord8G* GetRecordPointer() { return this.nativePtr; }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
/// <summary>
/// Frees queued GC handles. Each handle is reached through an 8-byte native cell that stores the
/// handle's IntPtr value.
/// </summary>
internal class GcHandleReleaser
{
    private IntPtr first;
    private IntPtr second;
    private Queue<IntPtr> pendingHandles;
    public GcHandleReleaser(IntPtr firstValue, IntPtr secondValue, Queue<IntPtr> handles)
    {
        this.first = firstValue;
        this.second = secondValue;
        this.pendingHandles = handles;
    }
    /// <summary>
    /// Drains the queue: each entry points at a native cell, the cell's 8 bytes are read back as
    /// the handle value, the GCHandle is freed, and the 8-byte cell is deleted. An empty queue
    /// returns at once; otherwise the do-while runs until Count reaches 0.
    /// </summary>
    private unsafe void FreeQueuedHandles()
    {
        if (this.pendingHandles.Count <= 0)
        {
            return;
        }
        do
        {
            GcHandleCell* ptr = (GcHandleCell*)this.pendingHandles.Dequeue().ToPointer();
            // GCHandle.FromIntPtr rebuilds the handle from the stored value and throws
            // InvalidOperationException if that value is zero.
            IntPtr intPtr = new IntPtr(*(long*)ptr);
            GCHandle gCHandle = GCHandle.FromIntPtr(intPtr);
            // The value was already copied out of the cell, so the handle can be freed first and
            // the cell deleted afterwards without reading freed memory.
            gCHandle.Free();
            Module1.NativeDelete(ptr, 8UL);
        }
        while(this.pendingHandles.Count > 0);
    }
    /// <summary>
    /// Drains the queue only when disposing is false. A call with true returns without freeing
    /// anything.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void ReleaseResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            return;
        }
        this.FreeQueuedHandles();
    }
}
/// <summary>
/// Holds a pair of begin and end addresses and no behavior.
/// </summary>
internal class PinnedRange
{
    private IntPtr begin;
    private IntPtr end;
    public PinnedRange(IntPtr beginValue, IntPtr endValue)
    {
        this.begin = beginValue;
        this.end = endValue;
    }
}
namespace CrtImplementationDetails
{
    /// <summary>
    /// Serializable exception type for this module's runtime support. The protected constructor
    /// restores it from serialized data.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public Exception(string message, System.Exception innerException) : base(message, innerException) { }
        public Exception(string message) : base(message) { }
    }
}
namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Fixed text describing a second failure that arises while the first load failure is being
        /// handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }
        public ModuleLoadException(string message) : base(message) { }
    }
}
namespace CrtImplementationDetails
{
    /// <summary>
    /// Carries the primary load failure as InnerException and a later failure as NestedException,
    /// and keeps both when serialized or printed.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholder 0 is the exception's runtime type, 1 is the message, 2 is the primary
        /// exception's text and 3 is the nested exception's text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private System.Exception nestedException;
        /// <summary>
        /// Reads NestedException back under the same key that GetObjectData writes, so a
        /// serialization round trip keeps both failures.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nested) : base(message, innerException)
        {
            this.NestedException = nested;
        }
        public System.Exception NestedException { get { return this.nestedException; } set { this.nestedException = value; } }
        /// <summary>
        /// Each missing part becomes an empty string before formatting, so a null message, inner
        /// exception or nested exception produces an empty section instead of an error. For
        /// example, with no nested exception the output still has both nested markers, with an
        /// empty line between them.
        /// </summary>
        public override string ToString()
        {
            object[] formatArgs;
            string innerText;
            string nestedText;
            if (this.InnerException != null)
            {
                innerText = this.InnerException.ToString();
            }
            else
            {
                innerText = String.Empty;
            }
            if (this.NestedException != null)
            {
                nestedText = this.NestedException.ToString();
            }
            else
            {
                nestedText = String.Empty;
            }
            formatArgs = new object[4];
            formatArgs[0] = this.GetType();
            string nestedPart;
            string innerPart;
            string messagePart;
            if (this.Message != null)
            {
                messagePart = this.Message;
            }
            else
            {
                messagePart = String.Empty;
            }
            formatArgs[1] = messagePart;
            if (innerText != null)
            {
                innerPart = innerText;
            }
            else
            {
                innerPart = String.Empty;
            }
            formatArgs[2] = innerPart;
            if (nestedText != null)
            {
                nestedPart = nestedText;
            }
            else
            {
                nestedPart = String.Empty;
            }
            formatArgs[3] = nestedPart;
            return String.Format(ModuleLoadExceptionHandlerException.formatString, formatArgs);
        }
        /// <summary>
        /// Adds the nested exception to the base fields under the key that the serialization
        /// constructor reads.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }
    }
}
/// <summary>
/// Process-wide stack of shutdown handlers. Register pushes a handler under a static lock, and
/// OnShutdown runs the handlers newest first when the app domain unloads or the process exits.
/// </summary>
internal class ShutdownHookStack : Stack
{
    /// <summary>
    /// Lock shared by Register and OnShutdown, so another thread cannot add handlers while the
    /// stack is being run.
    /// </summary>
    private static object syncRoot;
    internal static ShutdownHookStack Instance;
    /// <summary>
    /// PrepareDelegate prepares the handler ahead of time, so running it at shutdown needs no
    /// compilation at that point. The lockTaken flag lets the finally exit the monitor only if
    /// Enter succeeded.
    /// </summary>
    [SecuritySafeCritical]
    internal void Register(EventHandler handler)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(ShutdownHookStack.syncRoot, ref lockTaken);
            RuntimeHelpers.PrepareDelegate(handler);
            this.Push(handler);
        } finally {
            if (lockTaken)
            {
                Monitor.Exit(ShutdownHookStack.syncRoot);
            }
        }
    }
    /// <summary>
    /// Creates the lock before the instance, because the instance constructor subscribes
    /// OnShutdown, which locks on syncRoot.
    /// </summary>
    [SecurityCritical]
    static ShutdownHookStack() { ShutdownHookStack.syncRoot = new object(); ShutdownHookStack.Instance = new ShutdownHookStack(); }
    /// <summary>
    /// Subscribes one delegate to both DomainUnload and ProcessExit, so the handlers run for
    /// whichever event is raised, and again if both are.
    /// </summary>
    [SecuritySafeCritical]
    private ShutdownHookStack()
    {
        EventHandler eventHandler = new EventHandler(this.OnShutdown);
        AppDomain.CurrentDomain.DomainUnload += eventHandler;
        AppDomain.CurrentDomain.ProcessExit += eventHandler;
    }
    /// <summary>
    /// Enumerates the stack from top to bottom, so the most recently registered handler runs first.
    /// A handler that throws stops the remaining handlers, but the finally blocks still dispose the
    /// enumerator and release the lock.
    /// </summary>
    [PrePrepareMethod]
    [SecurityCritical]
    private void OnShutdown(object sender, EventArgs e)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(ShutdownHookStack.syncRoot, ref lockTaken);
            System.Collections.IEnumerator enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ((EventHandler)enumerator.Current).Invoke(sender, e);
                }
            } finally {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        } finally {
            if (lockTaken)
            {
                Monitor.Exit(ShutdownHookStack.syncRoot);
            }
        }
    }
}
namespace CrtImplementationDetails
{
    /// <summary>
    /// Serializable exception with no message of its own. The protected constructor supports
    /// deserialization.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public OpenMPWithMultipleAppdomainsException() { }
    }
}
/// <summary>
/// Opaque native layouts follow. In each one the Size attribute fixes the byte size, while the
/// single declared field covers only its start, and code reaches these types through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16A
{
    private long data;
}
/// <summary>
/// Size 32 matches the byte count NativeHandleWrapper passes to NativeDelete for this record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord32A
{
    private long data;
}
/// <summary>
/// The 80-byte layout behind NativeSessionHandle's pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord80
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16C
{
    private long data;
}
/// <summary>
/// Declares an int rather than a long, so only the first 4 of its 44 bytes are named.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord44
{
    private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RawRecord8A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16D
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24C
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24D
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24E
{
    private long data;
}
/// <summary>
/// Also declares an int, so only 4 of its 8 bytes are named.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RawRecord8B
{
    private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24F
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord64A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord64B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16E
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct RawRecord48A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord96A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord96B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct RawRecord48B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16F
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RawRecord8C
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16G
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24G
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24H
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24I
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24J
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24K
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24L
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass, UnsafeValueType]
internal struct RawRecord32B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24M
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24N
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24O
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24P
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24Q
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24R
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16H
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RawRecord8D
{
    private long data;
}
/// <summary>
/// RawRecord104 and RawRecord104B have the same size but are distinct types, so a pointer to one
/// needs an explicit cast to become a pointer to the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct RawRecord104
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct RawRecord32C
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct RawRecord152
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RawRecord8E
{
    private long data;
}
/// <summary>
/// The nested structs are types, not fields, so they add nothing to this record's 16 bytes, and
/// each is sized on its own.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16I
{
    private long data;
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [CLSCompliant(false), NativeCppClass]
    public struct ChildRecord8
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass, CLSCompliant(false)]
    public struct ChildRecord56
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [CLSCompliant(false), NativeCppClass]
    public struct ChildRecord16
    {
        private long data;
    }
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16J
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RawRecord24S
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16K
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16L
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16M
{
    private long data;
}
/// <summary>
/// The larger records from here on, from 96 to 128 bytes, follow the same rule: the attribute's
/// Size alone determines how many bytes each one spans.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct RawRecord128A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct RawRecord112A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct RawRecord120
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct RawRecord104B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct RawRecord96C
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct RawRecord128B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct RawRecord112B
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct RawRecord16N
{
    private long data;
}
/// <summary>
/// RawRecord40A and RawRecord40B share a size of 40 bytes but remain distinct pointer targets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct RawRecord40A
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct RawRecord40B
{
    private long data;
}
