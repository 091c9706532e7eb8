using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Imaging;

/// <summary>
/// NativeImage uses only its first 8 bytes, for the GCHandle of its ImageState. NativeGeoReference
/// is 40 bytes because SetGeoReference copies exactly that many.
/// </summary>
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeImage { private long _storage; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeImageChannel { private long _storage; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeGeoReference { private long _storage; }

// The native half of the image wrappers. An image (NativeImage) holds at offset 0 the GCHandle of its ImageState;
// a channel (NativeImageChannel) holds at offset 0 the pointer to its plane of one byte per pixel.
internal static unsafe class Module1 {
  private sealed class ImageState {
    internal uint Width;
    internal uint Height;
    internal uint BitsPerPixel;
    internal Image.IMAGE_FORMAT Format;
    internal readonly List<IntPtr> Channels = new List<IntPtr>();
    internal byte[] GeoReference;
  }

  // operator new: a zeroed block
  internal static void* NativeNew(ulong size) {
    // AllocHGlobal leaves memory uninitialised, so the loop zeroes it. A new plane therefore reads
    // as all-zero pixels.
    byte* block = (byte*) Marshal.AllocHGlobal(new IntPtr((long) size)).ToPointer();
    for (ulong i = 0; i < size; i++) {
      block[i] = 0;
    }
    return block;
  }

  // operator delete
  internal static void NativeDelete(void* block, ulong size) {
    // The size is ignored because FreeHGlobal needs only the pointer. Pass only blocks that came
    // from NativeNew.
    Marshal.FreeHGlobal(new IntPtr(block));
  }

  // free of a buffer
  internal static void FreeMemory(void* buffer) {
    Marshal.FreeHGlobal(new IntPtr(buffer));
  }

  // assignment of a 16-byte block
  internal static void NativeBlock16DCopy(void* target, void* source) {
    // Buffer.MemoryCopy takes the source first, the reverse of this method's parameters.
    Buffer.MemoryCopy(source, target, 16, 16);
  }

  // destruction of a 16-byte block
  internal static void NativeBlock16DDestroy(void* target) {
    *(long*) target = 0;
    *((long*) target + 1) = 0;
  }

  /// <summary>
  /// The image must be constructed and not yet destroyed. After Destroy, offset 0 holds
  /// IntPtr.Zero, and GCHandle.FromIntPtr throws on it.
  /// </summary>
  private static ImageState State(NativeImage* image) {
    return (ImageState) GCHandle.FromIntPtr(*(IntPtr*) image).Target;
  }

  /// <summary>
  /// Each call allocates a fresh handle and overwrites offset 0. Pair every Construct with exactly
  /// one Destroy.
  /// </summary>
  internal static NativeImage* Construct(NativeImage* image) {
    *(IntPtr*) image = GCHandle.ToIntPtr(GCHandle.Alloc(new ImageState()));
    return image;
  }

  internal static void Destroy(NativeImage* image) {
    // Channels must be freed first, because FreeChannels reaches them through the handle that is
    // freed next.
    FreeChannels(State(image));
    GCHandle.FromIntPtr(*(IntPtr*) image).Free();
    *(IntPtr*) image = IntPtr.Zero;
  }

  internal static void Destroy(NativeImageChannel* channel) {
    // FreeHGlobal does nothing for IntPtr.Zero. Zeroing the pointer makes a second Destroy of the
    // same channel harmless.
    Marshal.FreeHGlobal(*(IntPtr*) channel);
    *(IntPtr*) channel = IntPtr.Zero;
  }

  private static void FreeChannels(ImageState state) {
    foreach (IntPtr channel in state.Channels) {
      // The plane is freed before the 8-byte channel block. Freeing the block first would mean
      // reading the plane pointer from freed memory.
      Destroy((NativeImageChannel*) channel.ToPointer());
      NativeDelete(channel.ToPointer(), 8ul);
    }
    // After Clear, IsValid returns false and GetChannel returns null until the next SetSize.
    state.Channels.Clear();
  }

  internal static bool IsValid(NativeImage* image) {
    return State(image).Channels.Count != 0;
  }

  internal static int Format(NativeImage* image) {
    return (int) State(image).Format;
  }

  internal static uint BitsPerPixel(NativeImage* image) {
    return State(image).BitsPerPixel;
  }

  internal static uint ChannelCount(NativeImage* image) {
    return (uint) State(image).Channels.Count;
  }

  internal static uint Width(NativeImage* image) {
    return State(image).Width;
  }

  internal static uint Height(NativeImage* image) {
    return State(image).Height;
  }

  // channel i, or null when there is none
  internal static NativeImageChannel* GetChannel(NativeImage* image, uint i) {
    ImageState state = State(image);
    // An index is valid only below the channel count. Before SetSize, any index gives null.
    return i < (uint) state.Channels.Count ? (NativeImageChannel*) state.Channels[(int) i].ToPointer() : null;
  }

  internal static bool HasGeoReference(NativeImage* image) {
    return State(image).GeoReference != null;
  }

  // SetGeoReference: the image keeps a copy of the 40-byte georeference
  internal static bool SetGeoReference(NativeImage* image, NativeGeoReference* geoReference) {
    // A null pointer leaves any earlier georeference in place.
    if (geoReference == null) {
      return false;
    }
    // The image keeps its own copy, so the caller may free its block afterwards.
    byte[] copy = new byte[40];
    Marshal.Copy(new IntPtr(geoReference), copy, 0, 40);
    State(image).GeoReference = copy;
    return true;
  }

  // SetSize: allocates the three 8-bit planes of an RGB image of width x height pixels
  internal static bool SetSize(NativeImage* image, uint width, uint height) {
    // A zero side is rejected before anything is freed, so the old planes and size survive.
    if (width == 0 || height == 0) {
      return false;
    }
    ImageState state = State(image);
    FreeChannels(state);
    for (int i = 0; i < 3; i++) {
      NativeImageChannel* channel = (NativeImageChannel*) NativeNew(8ul);
      *(IntPtr*) channel = new IntPtr(NativeNew((ulong) width * height));
      state.Channels.Add(new IntPtr(channel));
    }
    state.Width = width;
    state.Height = height;
    // Three 8-bit planes give 24 bits per pixel.
    state.BitsPerPixel = 24;
    state.Format = Image.IMAGE_FORMAT.kRGB24;
    return true;
  }
}
