/*
 * Writes small text point clouds to temporary files and reads them back in blocks with
 * RDBLibReader. The header line names the fields, and ReadPoints reports which of them the file
 * holds. Readers that never opened a file answer zero and empty.
 */
using System.IO;
using RDBLib;
using Xunit;

public class RDBLibTests
{
	/// <summary>
	/// Writes the lines to a uniquely named temp file and returns its path, which the caller must
	/// delete.
	/// </summary>
	static string WriteCloud(params string[] lines)
	{
		string path = Path.Combine(Path.GetTempPath(), "rdb-" + Path.GetRandomFileName() + ".txt");
		File.WriteAllLines(path, lines);
		return path;
	}

	[Fact]
	public void ReadPointsReadsColourAndIntensityInBlocks()
	{
		string path = WriteCloud("xyz rgb intensity",
			"1 2 3 10 20 30 0.5", "4 -5 6 11 21 31 0.6", "7 8 -9 12 22 32 0.7", "-1 0 0 13 23 33 0.8", "0 9 1 14 24 34 0.9");
		var reader = new RDBLibReader();
		Assert.True(reader.Open(path));
		Assert.Equal(5, reader.TotalPoints());
		Assert.Equal(0, reader.PointsRead());
		// The box is the minimum x, y, z followed by the maximum x, y, z over all five points.
		Assert.Equal(new double[] { -1, -5, -9, 7, 9, 6 }, reader.BoundingBox());

		var coords = new double[9];
		var colors = new byte[9];
		var intensities = new double[3];
		var categories = new byte[3];
		var times = new double[3];
		// The flags act as outputs: a colour flag passed in false comes back true, and category
		// and time passed in true come back false.
		bool color = false, intensity = false, category = true, time = true;
		// Each point fills three coordinates and three colour bytes, so three points fill all nine
		// slots.
		Assert.Equal(3, reader.ReadPoints(3, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times));
		Assert.True(color && intensity);
		Assert.False(category || time);
		Assert.Equal(new double[] { 1, 2, 3, 4, -5, 6, 7, 8, -9 }, coords);
		Assert.Equal(new byte[] { 10, 20, 30, 11, 21, 31, 12, 22, 32 }, colors);
		Assert.Equal(new[] { 0.5, 0.6, 0.7 }, intensities);
		Assert.Equal(3, reader.PointsRead());

		// Only 2 of the 5 points are left. They are written from the start of the arrays, and
		// later slots keep the first block's values.
		Assert.Equal(2, reader.ReadPoints(3, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times));
		Assert.Equal(new double[] { -1, 0, 0, 0, 9, 1 }, new[] { coords[0], coords[1], coords[2], coords[3], coords[4], coords[5] });
		Assert.Equal(new byte[] { 14, 24, 34 }, new[] { colors[3], colors[4], colors[5] });
		Assert.Equal(0.9, intensities[1]);
		Assert.Equal(5, reader.PointsRead());
		// Once all points are read, a further call returns 0.
		Assert.Equal(0, reader.ReadPoints(3, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times));
		File.Delete(path);
	}

	[Fact]
	public void ReadPointsWithoutColourLeavesColoursAndReadsClassAndTime()
	{
		string path = WriteCloud("xyz class timestamp", "1 2 3 6 100.25", "4 5 6 2 100.5");
		var reader = new RDBLibReader();
		Assert.True(reader.Open(path));
		var coords = new double[6];
		var colors = new byte[6];
		var categories = new byte[2];
		var times = new double[2];
		// Intensities may be null when the file has none.
		double[] intensities = null;
		bool color = true, intensity = true, category = false, time = false;
		Assert.Equal(2, reader.ReadPoints(2, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times));
		Assert.False(color || intensity);
		Assert.True(category && time);
		Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, coords);
		// With no colour in the file, the colour array is left as allocated.
		Assert.Equal(new byte[6], colors);
		Assert.Equal(new byte[] { 6, 2 }, categories);
		Assert.Equal(new[] { 100.25, 100.5 }, times);
		File.Delete(path);
	}

	[Fact]
	public void ReaderNotOpenAnswersZeroAndEmpty()
	{
		var missing = new RDBLibReader();
		Assert.False(missing.Open(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
		var never = new RDBLibReader();
		var shortLine = new RDBLibReader();
		// The second line has 3 fields where the header needs 8, so Open fails.
		Assert.False(shortLine.Open(WriteCloud("xyz rgb intensity class", "1 2 3 4 5 6 7 8", "1 2 3")));
		foreach (RDBLibReader reader in new[] { missing, never, shortLine })
		{
			double[] coords = new double[3], intensities = null, times = null;
			byte[] colors = null, categories = null;
			bool color = true, intensity = true, category = true, time = true;
			// A reader with no open file reads nothing, clears every flag, and reports a zero box
			// and counts.
			Assert.Equal(0, reader.ReadPoints(1, ref coords, ref color, ref colors, ref intensity, ref intensities, ref category, ref categories, ref time, ref times));
			Assert.False(color || intensity || category || time);
			Assert.Equal(new double[6], reader.BoundingBox());
			Assert.Equal(0, reader.TotalPoints());
			Assert.Equal(0, reader.PointsRead());
		}
	}
}
