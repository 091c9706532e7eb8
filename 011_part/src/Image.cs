/*
 * Wraps native imaging objects in disposable managed classes. The base class keeps a native
 * pointer plus a flag recording whether this wrapper allocated it. Subclasses supply allocation
 * and release, and either allocate a fresh native object they own or point at one they only
 * borrow. Dispose releases only owned objects, then clears the pointer. Image forwards each query
 * to a native function on its pointer and hands out borrowed channel wrappers, while
 * GeoReferenceInfo reads and writes a double directly in its native block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Imaging {
  public abstract class WrappedNativeObject : IDisposable {
    /// <summary>
    /// True only after AllocateNativeObject got a non-zero pointer; PointToObject clears it, so
    /// borrowed pointers are never released by this wrapper.
    /// </summary>
    private bool _ownsNativeObject;

    protected abstract IntPtr InternalAllocNativeObject();
    protected abstract void ReleaseNativeObject(IntPtr ptr);

    protected void AllocateNativeObject() {
      IntPtr ptr = InternalAllocNativeObject();
      _NativePtr = ptr;
      // A zero result leaves the flag false, so ReleaseNativeObject is never handed a null
      // pointer.
      _ownsNativeObject = (_NativePtr != IntPtr.Zero);
    }

    /// <summary>
    /// Frees any currently owned object before switching, so repointing an allocating wrapper does
    /// not leak; the new pointer is treated as borrowed.
    /// </summary>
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
      // Cleared whether or not it was owned, so the wrapper holds IntPtr.Zero after release.
      _NativePtr = IntPtr.Zero;
    }

    public IntPtr GetNativePtr() {
      return _NativePtr;
    }

    protected IntPtr _NativePtr;

    #region IDisposable Support
    /// <summary>
    /// With disposing false nothing is released.
    /// </summary>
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
    /// <summary>
    /// Borrows an existing native channel; if PointToObject throws, the finally block disposes the
    /// partly built wrapper.
    /// </summary>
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

    /// <summary>
    /// Allocates and owns a new native object, disposing the wrapper if allocation throws.
    /// </summary>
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
      // Deletes the 40-byte block at _NativePtr, which equals ptr on every call from the base
      // class.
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

    /// <summary>
    /// Treats the first 8 bytes of the native block as a double, with no null check, so a non-zero
    /// pointer is required.
    /// </summary>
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
      // Allocates 16 raw bytes and constructs in place; if construction throws, the raw memory is
      // freed and the exception rethrown, and a null allocation yields a zero pointer that leaves
      // the wrapper non-owning.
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
      // The count is re-read from native code on each iteration, and an entry is null wherever
      // GetChannel finds no channel.
      for (int index = 0; index < (int) Module1.ChannelCount((NativeImage*) _NativePtr.ToPointer()); index++) {
        channels.Add(GetChannel(index));
      }
      return channels;
    }

    public unsafe ImageChannel GetChannel(int i) {
      // The index is cast to uint, so -1 becomes 4294967295. The returned wrapper borrows the
      // pointer, so disposing it leaves the native channel alone.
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
      // Only the raw pointer is passed; geoRefInfo keeps its own ownership flag unchanged.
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
      // Negative sizes wrap when cast, so a width of -1 reaches native code as 4294967295.
      return Module1.SetSize((NativeImage*) _NativePtr.ToPointer(), (uint) width, (uint) height);
    }

    public enum RESAMPLE_MODE : int {
      kNearest = 0,
      kLinear = 1,
    }
  }
}
