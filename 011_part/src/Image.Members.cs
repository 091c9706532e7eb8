/*
 * Plugs Module1's native memory into the image wrappers' allocate and release hooks, with block
 * sizes matching NativeImage (16), NativeImageChannel (8) and NativeGeoReference (40).
 */
using System;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Imaging {
  public partial class Image {
    // An image is unknown until SetSize gives it three 8-bit planes.
    public enum IMAGE_FORMAT : int {
      kUnknown = 0,
      kRGB24 = 1,
    }

    protected override unsafe void ReleaseNativeObject(IntPtr ptr) {
      // Destroy runs first, since it reads the GCHandle stored in the block that NativeDelete
      // frees.
      Module1.Destroy((NativeImage*) ptr.ToPointer());
      Module1.NativeDelete(ptr.ToPointer(), 16ul);
    }
  }

  public partial class ImageChannel {
    protected override unsafe IntPtr InternalAllocNativeObject() {
      return new IntPtr(Module1.NativeNew(8ul));
    }

    protected override unsafe void ReleaseNativeObject(IntPtr ptr) {
      Module1.Destroy((NativeImageChannel*) ptr.ToPointer());
      Module1.NativeDelete(ptr.ToPointer(), 8ul);
    }
  }

  public partial class GeoReferenceInfo {
    protected override unsafe IntPtr InternalAllocNativeObject() {
      return new IntPtr(Module1.NativeNew(40ul));
    }
  }
}
