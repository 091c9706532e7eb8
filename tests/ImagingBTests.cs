/*
 * Drives a PyramidImageConverter through region, block size, level count and scale settings, where
 * each answer is worked out from the converter's own state with no image loaded. It also checks
 * the defaults of a new PyramidImage.
 */
using Wellemex.Wrappers.Imaging;
using Xunit;

public class ImagingBTests
{
	[Fact]
	public void ConverterAnswersOnItsOwnState()
	{
		using (var converter = new PyramidImageConverter())
		{
			Assert.False(converter.ImgIsValid());

			// A zero width makes the region invalid.
			Assert.False(converter.SelectRegion(0, 0, 0, 100));
			Assert.True(converter.SelectRegion(10, 20, 1000, 300));
			Assert.Equal(1000u, converter.RegionWidth());
			Assert.Equal(300u, converter.RegionHeight());

			// 1000 px in blocks of 256: ceil(log2(1000 / 256)) + 1 = 3 levels
			Assert.Equal(3u, converter.EstimatedLevelCount());
			Assert.Equal(3u, converter.RealLevelCount());
			Assert.True(converter.ConversionIsMandatory());
			// With 1024-pixel blocks the 1000-pixel region fits in one block, so one level is
			// estimated and conversion is no longer required.
			Assert.True(converter.SetBlockSize(1024));
			Assert.Equal(1u, converter.EstimatedLevelCount());
			Assert.False(converter.ConversionIsMandatory());

			// Zero levels are refused, and an explicit count then replaces the estimate in
			// RealLevelCount.
			Assert.False(converter.SetLevelCount(0));
			Assert.True(converter.SetLevelCount(5));
			Assert.Equal(5u, converter.RealLevelCount());

			Assert.False(converter.ApplyScaleX(0.0));
			Assert.True(converter.ApplyScaleX(2.5));
			Assert.Equal(2.5, converter.RegionPixelSizeX());
			Assert.Equal(1.0, converter.RegionPixelSizeY());

			// A target size replaces the 2.5 scale rather than compounding it: 1000 / 100 = 10 in
			// x and 300 / 150 = 2 in y.
			Assert.True(converter.SetTargetResolution(100, 150));
			Assert.Equal(10.0, converter.RegionPixelSizeX());
			Assert.Equal(2.0, converter.RegionPixelSizeY());
		}
		using (var converter = new PyramidImageConverter())
		{
			// a 1000 px target fills two blocks of 500 exactly: 2 levels, however the scale rounds
			Assert.True(converter.SetBlockSize(500));
			Assert.True(converter.SelectRegion(0, 0, 1001, 1001));
			Assert.True(converter.SetTargetResolution(1000, 1000));
			Assert.Equal(2u, converter.EstimatedLevelCount());
			Assert.Equal(2u, converter.RealLevelCount());
		}
	}

	[Fact]
	public void NewPyramidImageAnswers()
	{
		using (var pyramid = new PyramidImage())
		{
			pyramid.SetHeight(12.5);
			pyramid.SetThickness(0.5);
			// A new pyramid has 256-pixel blocks, one level and no blocks. The pixel size doubles
			// with each level, so the 1.0 at level 0 becomes 2^3 = 8 at level 3.
			Assert.Equal(256u, pyramid.BlockSize());
			Assert.Equal(1u, pyramid.Levels());
			Assert.Equal(0u, pyramid.BlockCountX(0));
			Assert.Equal(0u, pyramid.BlockCountY(0));
			Assert.Equal(1.0, pyramid.PixelSizeX(0));
			Assert.Equal(8.0, pyramid.PixelSizeY(3));
		}
	}
}
