using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size=32)] internal struct NativePyramid { private long data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size=8)] internal struct NativeConverter { private long data; }

// The native half of the pyramid wrappers. A pyramid and a converter each hold at offset 0 the GCHandle of
// their state. Sizes are in pixels, pixel sizes in ground units per pixel; level 0 is the full resolution
// and each level halves the one below it.
internal static unsafe class Module1
{
	private sealed class PyramidState
	{
		internal uint Width;
		internal uint Height;
		internal uint BlockSize = 256;
		internal double PixelSizeX = 1.0;
		internal double PixelSizeY = 1.0;
		internal double Elevation;
		internal double Thickness;
	}

	private sealed class ConverterState
	{
		internal uint Width;
		internal uint Height;
		internal double PixelSizeX = 1.0;
		internal double PixelSizeY = 1.0;
		internal uint BlockSize = 256;
		internal uint Levels;
		internal int RegionX;
		internal int RegionY;
		internal uint RegionWidth;
		internal uint RegionHeight;
		internal double ScaleX = 1.0;
		internal double ScaleY = 1.0;
	}

	// operator new: a zeroed block
	internal static void* NativeNew(ulong size)
	{
		byte* block = (byte*)Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
		for (ulong i = 0; i < size; i++)
		{
			block[i] = 0;
		}
		return block;
	}

	// operator delete
	internal static void NativeDelete(void* block, ulong size)
	{
		Marshal.FreeHGlobal(new IntPtr(block));
	}

	// free of a buffer
	internal static void FreeMemory(void* buffer)
	{
		Marshal.FreeHGlobal(new IntPtr(buffer));
	}

	// copy of a 16-byte block
	internal static void NativeVector16Copy(void* target, void* source)
	{
		// Buffer.MemoryCopy takes the source first, the reverse of this method's parameters.
		Buffer.MemoryCopy(source, target, 16, 16);
	}

	// destruction of a 16-byte block
	internal static void NativeVector16Destroy(void* target)
	{
		*(long*)target = 0;
		*((long*)target + 1) = 0;
	}

	/// <summary>
	/// The native object must be constructed and not yet destroyed. T must match the state type
	/// that Construct stored.
	/// </summary>
	private static T State<T>(void* native) where T : class
	{
		return (T)GCHandle.FromIntPtr(*(IntPtr*)native).Target;
	}

	private static void FreeState(void* native)
	{
		// Offset 0 is zeroed, so a later State call throws instead of following a freed handle.
		GCHandle.FromIntPtr(*(IntPtr*)native).Free();
		*(IntPtr*)native = IntPtr.Zero;
	}

	// levels until one block holds the whole size: ceil(log2(size / blockSize)) + 1, at least 1
	private static uint LevelCount(uint size, uint blockSize)
	{
		uint levels = 1;
		// The shift is done in ulong so it cannot overflow. Example: size 1000 with block 256
		// gives 256 < 1000, then 512 < 1000, then 1024, so 3 levels. Size 0 gives 1. blockSize
		// must not be 0, or the loop never ends; SetBlockSize refuses 0.
		while (((ulong)blockSize << (int)(levels - 1)) < size)
		{
			levels++;
		}
		return levels;
	}

	// blocks along a side at a level: ceil((size >> level) / blockSize)
	private static uint BlockCount(uint size, uint level, uint blockSize)
	{
		// C# masks a uint shift count to 5 bits, so size >> 32 would return size; the guard gives
		// 0 instead. ulong keeps + blockSize - 1 from overflowing. Example: 1000 at level 2 is
		// 250, which is 1 block of 256.
		ulong sizeAtLevel = level < 32 ? size >> (int)level : 0;
		return (uint)((sizeAtLevel + blockSize - 1) / blockSize);
	}

	internal static NativePyramid* Construct(NativePyramid* pyramid)
	{
		*(IntPtr*)pyramid = GCHandle.ToIntPtr(GCHandle.Alloc(new PyramidState()));
		return pyramid;
	}

	internal static void Destroy(NativePyramid* pyramid)
	{
		FreeState(pyramid);
	}

	internal static void SetHeight(NativePyramid* pyramid, double height)
	{
		// The height is stored as Elevation.
		State<PyramidState>(pyramid).Elevation = height;
	}

	internal static void SetThickness(NativePyramid* pyramid, double thickness)
	{
		State<PyramidState>(pyramid).Thickness = thickness;
	}

	internal static uint BlockSize(NativePyramid* pyramid)
	{
		return State<PyramidState>(pyramid).BlockSize;
	}

	internal static uint Levels(NativePyramid* pyramid)
	{
		PyramidState state = State<PyramidState>(pyramid);
		// The longer side decides the level count.
		return LevelCount(Math.Max(state.Width, state.Height), state.BlockSize);
	}

	internal static uint BlockCountX(NativePyramid* pyramid, uint level)
	{
		PyramidState state = State<PyramidState>(pyramid);
		return BlockCount(state.Width, level, state.BlockSize);
	}

	internal static uint BlockCountY(NativePyramid* pyramid, uint level)
	{
		PyramidState state = State<PyramidState>(pyramid);
		return BlockCount(state.Height, level, state.BlockSize);
	}

	internal static double PixelSizeX(NativePyramid* pyramid, uint level)
	{
		// Each level doubles the pixel size. Example: 0.5 at level 3 gives 4.0.
		return State<PyramidState>(pyramid).PixelSizeX * Math.Pow(2.0, level);
	}

	internal static double PixelSizeY(NativePyramid* pyramid, uint level)
	{
		return State<PyramidState>(pyramid).PixelSizeY * Math.Pow(2.0, level);
	}

	// a converter holding no image: no size, one ground unit per pixel, an empty region at scale 1
	internal static NativeConverter* Construct(NativeConverter* converter)
	{
		*(IntPtr*)converter = GCHandle.ToIntPtr(GCHandle.Alloc(new ConverterState()));
		return converter;
	}

	internal static void Destroy(NativeConverter* converter)
	{
		FreeState(converter);
	}

	internal static bool ImgIsValid(NativeConverter* converter)
	{
		ConverterState state = State<ConverterState>(converter);
		return state.Width != 0 && state.Height != 0;
	}

	// ConversionIsMandatory: one level is not enough
	internal static bool ConversionIsMandatory(NativeConverter* converter)
	{
		return EstimatedLevelCount(converter) > 1;
	}

	internal static bool SetBlockSize(NativeConverter* converter, uint blockSize)
	{
		if (blockSize == 0)
		{
			return false;
		}
		State<ConverterState>(converter).BlockSize = blockSize;
		return true;
	}

	// EstimatedLevelCount: the levels that the region, at its scales, needs
	internal static uint EstimatedLevelCount(NativeConverter* converter)
	{
		ConverterState state = State<ConverterState>(converter);
		double width = OutputSize(state.RegionWidth, state.ScaleX);
		double height = OutputSize(state.RegionHeight, state.ScaleY);
		// The cast only drops a fraction, and OutputSize has already made the value whole.
		return LevelCount((uint)Math.Max(width, height), state.BlockSize);
	}

	// output pixels for a region side at a scale: a size that SetTargetResolution gave comes back whole, not just above it
	private static double OutputSize(uint region, double scale)
	{
		double size = region / scale;
		// The tolerance is relative. Example: a region of 1000 with SetTargetResolution 3 has
		// scale 333.33…, and 1000 / scale may come out as 3.0000000001. That rounds to 3 instead
		// of rising to 4. A region of 0 gives 0.
		return Math.Abs(size - Math.Round(size)) <= 1e-9 * size ? Math.Round(size) : Math.Ceiling(size);
	}

	// RealLevelCount: the level count set, else the estimated one
	internal static uint RealLevelCount(NativeConverter* converter)
	{
		uint levels = State<ConverterState>(converter).Levels;
		// Levels 0 means unset. SetLevelCount refuses 0, so once set the count cannot return to
		// the estimate through it.
		return levels != 0 ? levels : EstimatedLevelCount(converter);
	}

	internal static bool SetLevelCount(NativeConverter* converter, uint levels)
	{
		if (levels == 0)
		{
			return false;
		}
		State<ConverterState>(converter).Levels = levels;
		return true;
	}

	internal static uint Width(NativeConverter* converter)
	{
		return State<ConverterState>(converter).Width;
	}

	internal static uint Height(NativeConverter* converter)
	{
		return State<ConverterState>(converter).Height;
	}

	internal static uint RegionWidth(NativeConverter* converter)
	{
		return State<ConverterState>(converter).RegionWidth;
	}

	internal static uint RegionHeight(NativeConverter* converter)
	{
		return State<ConverterState>(converter).RegionHeight;
	}

	internal static double PixelSizeX(NativeConverter* converter)
	{
		return State<ConverterState>(converter).PixelSizeX;
	}

	internal static double PixelSizeY(NativeConverter* converter)
	{
		return State<ConverterState>(converter).PixelSizeY;
	}

	internal static double RegionPixelSizeX(NativeConverter* converter)
	{
		ConverterState state = State<ConverterState>(converter);
		// Example: pixel size 0.5 at scale 2 gives 1.0 ground unit per output pixel.
		return state.PixelSizeX * state.ScaleX;
	}

	internal static double RegionPixelSizeY(NativeConverter* converter)
	{
		ConverterState state = State<ConverterState>(converter);
		return state.PixelSizeY * state.ScaleY;
	}

	// ApplyScaleX: source pixels per output pixel across
	internal static bool ApplyScaleX(NativeConverter* converter, double scaleX)
	{
		// The negated test also rejects NaN, alongside zero and negative values.
		if (!(scaleX > 0.0))
		{
			return false;
		}
		State<ConverterState>(converter).ScaleX = scaleX;
		return true;
	}

	// ApplyScaleY: source pixels per output pixel down
	internal static bool ApplyScaleY(NativeConverter* converter, double scaleY)
	{
		if (!(scaleY > 0.0))
		{
			return false;
		}
		State<ConverterState>(converter).ScaleY = scaleY;
		return true;
	}

	// SetTargetResolution: the scales that bring the region to width x height output pixels
	internal static bool SetTargetResolution(NativeConverter* converter, uint width, uint height)
	{
		ConverterState state = State<ConverterState>(converter);
		// A region must be selected first. A later SelectRegion keeps these scales without
		// recomputing them.
		if (width == 0 || height == 0 || state.RegionWidth == 0 || state.RegionHeight == 0)
		{
			return false;
		}
		// Example: a 1000 x 500 region to 250 x 250 gives ScaleX 4 and ScaleY 2.
		state.ScaleX = (double)state.RegionWidth / width;
		state.ScaleY = (double)state.RegionHeight / height;
		return true;
	}

	// SelectRegion: the source pixels from (pixelX, pixelY), width x height
	internal static bool SelectRegion(NativeConverter* converter, int pixelX, int pixelY, uint width, uint height)
	{
		if (width == 0 || height == 0)
		{
			return false;
		}
		ConverterState state = State<ConverterState>(converter);
		// The origin may be negative and is not checked against the image size.
		state.RegionX = pixelX;
		state.RegionY = pixelY;
		state.RegionWidth = width;
		state.RegionHeight = height;
		return true;
	}
}
