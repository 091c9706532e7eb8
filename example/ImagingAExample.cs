/*
 * Creates a 640 x 480 image and attaches a georeference with only OriginX set. It then prints the
 * image's size, format, channel count, bit depth and whether it reports a georeference.
 */
using System;
using Wellemex.Wrappers.Imaging;

// 011 Wellemex.Wrappers.Imaging, part A: an image, its channels and its georeference
static class ImagingAExample
{
	internal static void Run()
	{
		using (var image = new Image())
		using (var geoReference = new GeoReferenceInfo { OriginX = 431250.0 })
		{
			image.SetSize(640, 480);
			image.SetGeoReference(geoReference);
			Console.WriteLine("Imaging A: {0}x{1} {2}, {3} channels, {4} bits per pixel, georeferenced: {5}",
				image.Width(), image.Height(), image.Format(), image.ChannelCount(), image.BitsPerPixel(), image.HasGeoReference());
		}
	}
}
