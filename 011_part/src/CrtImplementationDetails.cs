/*
 * Supplies runtime support for the mixed-mode module: disposable holders that release native
 * memory (a list of disposables, a raw buffer freed through Module1, a UTF-16 copy of a string),
 * exception types for module-load failures, a process-wide stack of shutdown handlers, and a
 * 16-byte block whose copy and destroy go to Module1. The holders follow the Dispose(bool)
 * pattern, and the shutdown stack runs its handlers under one lock when the domain unloads or the
 * process exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal class NativeResourceBase {
  public NativeResourceBase() {
  }
  public static bool IsEnabled = true;
}

internal class DisposableList : IDisposable {
  internal readonly LinkedList<object> Items = new LinkedList<object>();
  public DisposableList() {
  }
  /// <summary>
  /// Items are disposed in list order; entries that are not IDisposable are skipped, and an empty
  /// list does nothing.
  /// </summary>
  private void DisposeItems() {
    LinkedList<object>.Enumerator e = Items.GetEnumerator();
    if (e.MoveNext()) {
      do {
        IDisposable disposable = e.Current as IDisposable;
        if (disposable != null) {
          disposable.Dispose();
        }
      }
      while (e.MoveNext());
    }
  }
  /// <summary>
  /// With disposing false nothing runs, so the items, themselves managed objects, are left to their
  /// own cleanup.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      DisposeItems();
    }
  }
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}

internal class NativeBufferHolder : NativeResourceBase, IDisposable {
  private unsafe sbyte* _buffer;
  private unsafe void FreeBuffer() {
    Module1.FreeMemory((void*) _buffer);
  }
  [HandleProcessCorruptedStateExceptions]
  protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      Module1.FreeMemory((void*) _buffer);
    }
    else {
      FreeBuffer();
    }
  }
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}

internal class UnicodeStringHandle : NativeResourceBase, IDisposable {
  private IntPtr _handle;
  /// <summary>
  /// Copies the string into unmanaged UTF-16 memory and writes that pointer into *target, so the
  /// caller's char* stays valid until this holder is disposed.
  /// </summary>
  public unsafe UnicodeStringHandle(char** target, string value) {
    IntPtr native = Marshal.StringToHGlobalUni(value);
    _handle = native;
    *target = (char*) _handle.ToPointer();
  }
  private void Free() {
    // StringToHGlobalUni returns IntPtr.Zero for a null string, and this check skips freeing it
    // then.
    if (_handle != IntPtr.Zero) {
      Marshal.FreeHGlobal(_handle);
    }
  }
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    Free();
  }
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Assign copies all 16 bytes from source to target; Destroy zeroes both 8-byte halves.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal unsafe struct NativeBlock16D {
  private long _storage;
  public static void Assign(NativeBlock16D* target, NativeBlock16D* source) {
    Module1.NativeBlock16DCopy((void*) target, (void*) source);
  }
  public static void Destroy(NativeBlock16D* target) {
    Module1.NativeBlock16DDestroy((void*) target);
  }
}

namespace CrtImplementationDetails {
[System.Serializable]
internal class Exception : global::System.Exception {
  protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
  }
  public Exception(string message, System.Exception innerException) : base(message, innerException) {
  }
  public Exception(string message) : base(message) {
  }
}

[System.Serializable]
internal class ModuleLoadException : global::System.Exception {
  public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
  protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
  }
  public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) {
  }
  public ModuleLoadException(string message) : base(message) {
  }
}

/// <summary>
/// Carries a nested exception raised while handling the primary one, which stays InnerException;
/// both are printed and serialized.
/// </summary>
[System.Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
  /// <summary>
  /// Placeholders: {0} type, {1} message, {2} primary exception, {3} nested exception.
  /// </summary>
  private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
  private System.Exception _nested;
  protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
    // Reads the value GetObjectData stored under the same key, so a serialized exception keeps its
    // nested one.
    NestedException = (System.Exception) info.GetValue("NestedException", typeof(System.Exception));
  }
  public ModuleLoadExceptionHandlerException(string message, System.Exception inner, System.Exception nested) : base(message, inner) {
    NestedException = nested;
  }
  public System.Exception NestedException {
    get {
      return _nested;
    }
    set {
      _nested = value;
    }
  }
  public override string ToString() {
    // Missing exceptions and a missing message print as empty strings, never as null.
    string inner = InnerException != null ? InnerException.ToString() : string.Empty;
    string nested = NestedException != null ? NestedException.ToString() : string.Empty;
    object[] args = new object[] {
      GetType(),
      Message ?? string.Empty,
      inner ?? string.Empty,
      nested ?? string.Empty
    };
    return string.Format(formatString, args);
  }
  [System.Security.SecurityCritical]
  public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    base.GetObjectData(info, context);
    info.AddValue("NestedException", NestedException, typeof(System.Exception));
  }
}

[System.Serializable]
internal class OpenMPWithMultipleAppdomainsException : global::System.Exception {
  protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
  }
  public OpenMPWithMultipleAppdomainsException() {
  }
}
}

/// <summary>
/// Stack enumerates from the top, so handlers run newest first; they are never popped, so each
/// shutdown event runs all of them.
/// </summary>
internal class ShutdownHandlerStack : Stack {
  private static object _syncRoot;
  internal static ShutdownHandlerStack Instance;
  [SecuritySafeCritical]
  internal void RegisterHandler(EventHandler item) {
    bool lockTaken = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try {
      RuntimeHelpers.PrepareConstrainedRegions();
      // This is the same lock OnShutdown holds, so no handler is pushed from another thread while
      // the stack is being run.
      Monitor.Enter(_syncRoot, ref lockTaken);
      // Prepares the delegate ahead of time for use in a constrained execution region.
      RuntimeHelpers.PrepareDelegate(item);
      Push(item);
    }
    finally {
      if (lockTaken) {
        Monitor.Exit(_syncRoot);
      }
    }
  }
  #region Static Members

  [SecurityCritical]
  static ShutdownHandlerStack() {
    // _syncRoot is set before Instance is built, so the lock object exists before any handler can
    // register.
    _syncRoot = new object();
    Instance = new ShutdownHandlerStack();
  }

  [SecuritySafeCritical]
  private ShutdownHandlerStack() {
    // One delegate serves both events, so the handlers run on domain unload and on process exit.
    EventHandler cleanup = new EventHandler(OnShutdown);
    AppDomain.CurrentDomain.DomainUnload += cleanup;
    AppDomain.CurrentDomain.ProcessExit += cleanup;
  }

  [SecurityCritical]
  [PrePrepareMethod]
  private void OnShutdown(object sender, EventArgs args) {
    bool lockTaken = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try {
      RuntimeHelpers.PrepareConstrainedRegions();
      Monitor.Enter(_syncRoot, ref lockTaken);
      foreach (EventHandler eventHandler in this) {
        eventHandler(sender, args);
      }
    }
    finally {
      // Exit runs only when Enter took the lock; an exception from a handler stops the rest but
      // still releases it.
      if (lockTaken) {
        Monitor.Exit(_syncRoot);
      }
    }
  }

  #endregion
}
