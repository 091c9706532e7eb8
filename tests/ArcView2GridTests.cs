using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Xunit;

public class ArcView2GridTests
{
	[Fact]
	public void ImportWindowIsTheHeadersExtentAndAdjustsToTheContourCells()
	{
		// header block: 10 columns, 8 rows, lower-left corner (100, 200), cell size 5, no data -9999
		IntPtr block = Marshal.AllocHGlobal(40);
		Marshal.WriteInt32(block, 0, 10);
		Marshal.WriteInt32(block, 4, 8);
		double[] values = { 100, 200, 5, -9999 };
		Marshal.Copy(values, 0, block + 8, 4);
		// only the (lost) import methods make headers
		var header = (ArcView2Grid.ASCHeader)Activator.CreateInstance(typeof(ArcView2Grid.ASCHeader),
			BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { block }, null);
		using (header)
		using (var settings = new ArcView2Grid.ASCImportSettings(header))
		{
			IntPtr s = settings.GetNativePtr();
			settings.AdjustToContour();
			// Without a contour the window is the whole grid: 10 columns and 8 rows from cell (0,
			// 0).
			Assert.Equal(new[] { 10, 8, 0, 0 }, new[] { Marshal.ReadInt32(s, 0), Marshal.ReadInt32(s, 4), Marshal.ReadInt32(s, 8), Marshal.ReadInt32(s, 12) });
			// a contour (the settings' own copy) from x 112 to 131, y 213 to 226: cells 2..6 across, 2..5 up (rows 2..5 down)
			IntPtr contour = Marshal.AllocHGlobal(48);
			Marshal.Copy(new double[] { 112, 213, 131, 213, 120, 226 }, 0, contour, 6);
			// The contour pointer is at offset 24 and its point count at 32.
			Marshal.WriteIntPtr(s, 24, contour);
			Marshal.WriteInt32(s, 32, 3);
			settings.AdjustToContour();
			Assert.Equal(5u, settings.Cols);
			// In x, (112-100)/5 = 2.4 and (131-100)/5 = 6.2 give columns 2..6, which is 5. In y,
			// 2.6 and 5.2 give rows 2..5 up, which is 4 rows. Counted down from the top of 8 rows,
			// the first row is 8-1-5 = 2.
			Assert.Equal(new[] { 4, 2, 2 }, new[] { Marshal.ReadInt32(s, 4), Marshal.ReadInt32(s, 8), Marshal.ReadInt32(s, 12) });
		}
		// Disposing the header clears its pointer.
		Assert.Equal(IntPtr.Zero, header.GetNativePtr());
	}
}
