using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace Wellemex.Wrappers.Imaging {
  public abstract class WrappedNativeObject : IDisposable {
    private bool _ownsNativeObject;

    protected abstract IntPtr InternalAllocNativeObject();
    protected abstract void ReleaseNativeObject(IntPtr ptr);

    protected void AllocateNativeObject() {
      IntPtr ptr = InternalAllocNativeObject();
      _NativePtr = ptr;
      _ownsNativeObject = (_NativePtr != IntPtr.Zero);
    }

    protected void PointToObject(IntPtr ptr) {
      if (_ownsNativeObject && _NativePtr != IntPtr.Zero) {
        ReleaseNativeObject(_NativePtr);
      }
      _NativePtr = ptr;
      _ownsNativeObject = false;
    }

    public WrappedNativeObject() {
      _ownsNativeObject = false;
      _NativePtr = IntPtr.Zero;
    }

    private void ReleaseOwnedObject() {
      if (_ownsNativeObject && _NativePtr != IntPtr.Zero) {
        ReleaseNativeObject(_NativePtr);
      }
      _NativePtr = IntPtr.Zero;
    }

    public IntPtr GetNativePtr() {
      return _NativePtr;
    }

    protected IntPtr _NativePtr;

    #region IDisposable Support
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseOwnedObject();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion IDisposable Support
  }

  public partial class ImageChannel : WrappedNativeObject {
    public ImageChannel(IntPtr ptr) {
      bool succeeded = false;
      try {
        PointToObject(ptr);
        succeeded = true;
      } finally {
        if (!succeeded) {
          base.Dispose(true);
        }
      }
    }

    public ImageChannel() {
      bool succeeded = false;
      try {
        AllocateNativeObject();
        succeeded = true;
      } finally {
        if (!succeeded) {
          base.Dispose(true);
        }
      }
    }
  }

  public partial class GeoReferenceInfo : WrappedNativeObject {
    protected override unsafe void ReleaseNativeObject(IntPtr ptr) {
      Module1.NativeDelete(_NativePtr.ToPointer(), 40ul);
    }

    public GeoReferenceInfo(IntPtr ptr) {
      bool succeeded = false;
      try {
        PointToObject(ptr);
        succeeded = true;
      } finally {
        if (!succeeded) {
          base.Dispose(true);
        }
      }
    }

    public GeoReferenceInfo() {
      bool succeeded = false;
      try {
        AllocateNativeObject();
        succeeded = true;
      } finally {
        if (!succeeded) {
          base.Dispose(true);
        }
      }
    }

    public unsafe double OriginX {
      get {
        return *(double*) _NativePtr.ToPointer();
      }
      set {
        *(double*) _NativePtr.ToPointer() = value;
      }
    }
  }

  public partial class Image : WrappedNativeObject {
    protected override unsafe IntPtr InternalAllocNativeObject() {
      NativeImage* memory = (NativeImage*) Module1.NativeNew(16ul);
      NativeImage* created;
      try {
        created = memory != null ? Module1.Construct(memory) : null;
      } catch {
        Module1.NativeDelete((void*) memory, 16ul);
        throw;
      }
      return new IntPtr((void*) created);
    }

    public Image() {
      bool succeeded = false;
      try {
        AllocateNativeObject();
        succeeded = true;
      } finally {
        if (!succeeded) {
          base.Dispose(true);
        }
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsValid() {
      return Module1.IsValid((NativeImage*) _NativePtr.ToPointer());
    }

    public unsafe IMAGE_FORMAT Format() {
      return (IMAGE_FORMAT) Module1.Format((NativeImage*) _NativePtr.ToPointer());
    }

    public unsafe int BitsPerPixel() {
      return (int) Module1.BitsPerPixel((NativeImage*) _NativePtr.ToPointer());
    }

    public unsafe int ChannelCount() {
      return (int) Module1.ChannelCount((NativeImage*) _NativePtr.ToPointer());
    }

    public unsafe List<ImageChannel> GetChannels() {
      List<ImageChannel> channels = new List<ImageChannel>();
      for (int index = 0; index < (int) Module1.ChannelCount((NativeImage*) _NativePtr.ToPointer()); index++) {
        channels.Add(GetChannel(index));
      }
      return channels;
    }

    public unsafe ImageChannel GetChannel(int i) {
      NativeImageChannel* channel = Module1.GetChannel((NativeImage*) _NativePtr.ToPointer(), (uint) i);
      if (channel == null) {
        return null;
      }
      return new ImageChannel(new IntPtr((void*) channel));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool HasGeoReference() {
      return Module1.HasGeoReference((NativeImage*) _NativePtr.ToPointer());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetGeoReference(GeoReferenceInfo geoRefInfo) {
      IntPtr geoRefPtr = geoRefInfo.GetNativePtr();
      return Module1.SetGeoReference((NativeImage*) _NativePtr.ToPointer(), (NativeGeoReference*) geoRefPtr.ToPointer());
    }

    public unsafe int Width() {
      return (int) Module1.Width((NativeImage*) _NativePtr.ToPointer());
    }

    public unsafe int Height() {
      return (int) Module1.Height((NativeImage*) _NativePtr.ToPointer());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetSize(int width, int height) {
      return Module1.SetSize((NativeImage*) _NativePtr.ToPointer(), (uint) width, (uint) height);
    }

    public enum RESAMPLE_MODE : int {
      kNearest = 0,
      kLinear = 1,
    }
  }
}

internal class NativeResourceBase {
  public NativeResourceBase() {
  }
  public static bool IsEnabled = true;
}

internal class DisposableList : IDisposable {
  internal readonly LinkedList<object> Items = new LinkedList<object>();
  public DisposableList() {
  }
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
  protected virtual void Dispose2([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      DisposeItems();
    }
  }
  public void Dispose() {
    Dispose2(true);
    GC.SuppressFinalize(this);
  }
}

internal class NativeBufferHolder : NativeResourceBase, IDisposable {
  private unsafe sbyte* _buffer;
  private unsafe void FreeBuffer() {
    Module1.NativeFree((void*) _buffer);
  }
  [HandleProcessCorruptedStateExceptions]
  protected virtual unsafe void Dispose3([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      Module1.NativeFree((void*) _buffer);
    }
    else {
      FreeBuffer();
    }
  }
  public void Dispose() {
    Dispose3(true);
    GC.SuppressFinalize(this);
  }
}

internal class UnicodeStringHandle : NativeResourceBase, IDisposable {
  private IntPtr _handle;
  public unsafe UnicodeStringHandle(char** target, string value) {
    IntPtr native = Marshal.StringToHGlobalUni(value);
    _handle = native;
    *target = (char*) _handle.ToPointer();
  }
  private void Free() {
    if (_handle != IntPtr.Zero) {
      Marshal.FreeHGlobal(_handle);
    }
  }
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose4([MarshalAs(UnmanagedType.U1)] bool disposing) {
    Free();
  }
  public void Dispose() {
    Dispose4(true);
    GC.SuppressFinalize(this);
  }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal unsafe struct NativeBlock16D {
  private long _storage;
  public static void Assign(NativeBlock16D* target, NativeBlock16D* source) {
    Module1.NativeBlock16DAssign((void*) target, (void*) source);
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

[System.Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
  private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
  private System.Exception _nested;
  protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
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

internal class ShutdownHandlerStack : Stack {
  private static object _syncRoot;
  internal static ShutdownHandlerStack Instance;
  [SecuritySafeCritical]
  internal void RegisterHandler(EventHandler item) {
    bool lockTaken = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try {
      RuntimeHelpers.PrepareConstrainedRegions();
      Monitor.Enter(_syncRoot, ref lockTaken);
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
    _syncRoot = new object();
    Instance = new ShutdownHandlerStack();
  }

  [SecuritySafeCritical]
  private ShutdownHandlerStack() {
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
      if (lockTaken) {
        Monitor.Exit(_syncRoot);
      }
    }
  }

  #endregion
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock44A {
  private int _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16C {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24C {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24D {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24E {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct NativeBlock152A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16E {
  private long _storage;

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [CLSCompliant(false)]
  [NativeCppClass]
  public struct Header8 {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 56)]
  [CLSCompliant(false)]
  [NativeCppClass]
  public struct Payload56 {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  [CLSCompliant(false)]
  public struct Slot16 {
    private long _storage;
  }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16F {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24F {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8C {
  private int _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24G {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock64A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock64B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16G {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8D {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16H {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24H {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24I {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24J {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24K {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24L {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24M {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24N {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24O {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24P {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24Q {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24R {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24S {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16I {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8E {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeBlock104A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct NativeBlock32B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32C {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32D {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16J {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16K {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16L {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16M {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct NativeBlock128A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct NativeBlock112A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct NativeBlock120A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct NativeBlock104B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeBlock48A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock96A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock96B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeBlock48B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16N {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16O {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40A {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40B {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16P {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16Q {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16R {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeBlock72A {
  private long _storage;

  [StructLayout(LayoutKind.Sequential, Size = 40)]
  [NativeCppClass]
  [CLSCompliant(false)]
  public struct Payload40 {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal struct Slot24A {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal struct Slot24B {
    private long _storage;
  }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock16S {
  private int _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct NativeBlock72B {
  private long _storage;

  [StructLayout(LayoutKind.Explicit, Size = 4)]
  [NativeCppClass]
  [CLSCompliant(false)]
  public struct Overlay4 {
    [FieldOffset(0)]
    private int _storage;

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [CLSCompliant(false)]
    public struct Word4 {
      private int _storage;
    }
  }
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NativeBlock24T {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16T {
  private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock24U {
  private long _storage;
}
