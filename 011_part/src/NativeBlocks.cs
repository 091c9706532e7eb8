/*
 * Declares opaque value types of fixed byte size for native C++ objects; each carries one long or
 * int field, and the Size in StructLayout, not the field, sets how many bytes a value spans. No
 * type here has methods. NativeCppClass marks each as a native class, and UnsafeValueType marks
 * those that hold a buffer that might overflow. Nested types inside a block are declarations, not
 * fields, and add nothing to its size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// 16 bytes: the long fills the first 8 and the rest exists only through Size, so arithmetic on a
/// NativeBlock16A pointer steps 16 bytes.
/// </summary>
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

/// <summary>
/// Its field is an int, so the block aligns to 4 bytes, which fits a size of 44 that is not a
/// multiple of 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock44A {
  private int _storage;
}

/// <summary>
/// Size matches the long field, so the block is exactly that one field.
/// </summary>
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

/// <summary>
/// The 24-byte types share one layout but are distinct types, so a pointer to one needs an explicit
/// cast to become a pointer to another.
/// </summary>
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

/// <summary>
/// 152 bytes, the space of 19 longs, of which only the first is declared.
/// </summary>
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

/// <summary>
/// The three nested structs are type declarations, not fields, so the block stays 16 bytes although
/// Payload56 alone is 56.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct NativeBlock16E {
  private long _storage;

  /// <summary>
  /// CLSCompliant(false) exempts these public nested types from CLS checks.
  /// </summary>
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

/// <summary>
/// An int field padded to 8 bytes by Size; alignment stays 4, unlike the long-based 8-byte blocks.
/// </summary>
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

/// <summary>
/// UnsafeValueType marks the type as holding an unmanaged buffer that might overflow.
/// </summary>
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

/// <summary>
/// 32 bytes with the same buffer flag; NativeBlock32B below has the same size without it.
/// </summary>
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

/// <summary>
/// 104 bytes; NativeBlock104B later has the identical layout under a separate type.
/// </summary>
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

/// <summary>
/// 16J to 16M repeat the 16-byte layout under four names.
/// </summary>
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

/// <summary>
/// 128 bytes declared through Size; the single long gives the block 8-byte alignment.
/// </summary>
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

/// <summary>
/// 48 bytes; NativeBlock48B has the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct NativeBlock48A {
  private long _storage;
}

/// <summary>
/// 96A and 96B differ only in the order of their attributes, which leaves the layout unchanged.
/// </summary>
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

/// <summary>
/// 40A and 40B share a 40-byte layout but are separate types.
/// </summary>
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

/// <summary>
/// Nested Payload40, Slot24A and Slot24B total 88 bytes, more than this block's 72, which again
/// shows they are not fields.
/// </summary>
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

/// <summary>
/// An int field with a 16-byte Size and the buffer flag: 4-byte alignment and 12 bytes past the
/// field.
/// </summary>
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

  /// <summary>
  /// Explicit layout with the int at offset 0 gives exactly 4 bytes, the same size as the nested
  /// Word4.
  /// </summary>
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

/// <summary>
/// The last 24-byte type, and the only one of that size flagged as holding a buffer that might
/// overflow.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock24U {
  private long _storage;
}
