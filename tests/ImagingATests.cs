/*
 * Checks that an Image reports itself invalid and channel-less until it is sized, then gets one
 * separate channel per colour at the default RGB24 format, and that a geo-reference counts only
 * after it is set.
 */
using Wellemex.Wrappers.Imaging;
using Xunit;

public class ImagingATests
{
	[Fact]
	public void SetSizeGivesTheChannelsAndSizes()
	{
		using (var image = new Image())
		{
			Assert.False(image.IsValid());
			Assert.Empty(image.GetChannels());
			// A zero width is refused, so the image stays invalid.
			Assert.False(image.SetSize(0, 5));

			Assert.True(image.SetSize(4, 3));
			Assert.True(image.IsValid());
			Assert.Equal(4, image.Width());
			Assert.Equal(3, image.Height());
			Assert.Equal(Image.IMAGE_FORMAT.kRGB24, image.Format());
			Assert.Equal(24, image.BitsPerPixel());
			Assert.Equal(3, image.GetChannels().Count);
			Assert.NotEqual(image.GetChannel(0).GetNativePtr(), image.GetChannel(2).GetNativePtr());
			// Index 3 is past the three RGB channels, so no channel comes back.
			Assert.Null(image.GetChannel(3));
		}
	}

	[Fact]
	public void SetGeoReferenceThenHasGeoReference()
	{
		using (var image = new Image())
		using (var geoReference = new GeoReferenceInfo { OriginX = 500000.0 })
		{
			Assert.False(image.HasGeoReference());
			Assert.True(image.SetGeoReference(geoReference));
			Assert.True(image.HasGeoReference());
		}
	}
}
