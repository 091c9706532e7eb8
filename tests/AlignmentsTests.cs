/*
 * Tests the alignment wrappers on an L-shaped axis. It converts stations and offsets to plan
 * points and back, and checks the 3D alignment's range, length and polyline sampling. It also
 * reads alignment files, and applies, inverts, saves and reloads a two-point local transformation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Wellemex.Wrappers.Alignments;
using Wellemex.Wrappers.LocalSystems;
using Xunit;

public class AlignmentsTests
{
	// An L: 100 along +X from (0, 0), then 50 along +Y; pk 1000 at the start.
	static Alignment L() { return new Alignment(new double[] { 0, 0, 100, 0, 100, 50 }, 1000); }

	[Fact]
	public void PointsAndProjectionsRoundTripOnBothLegsAndSides()
	{
		using (var a = L())
		{
			double x = 0, y = 0, azimut = 0, inclinacion = 0, offset = 0;
			// Pk 1030 is 30 along the +X leg. Offset 5 lands at y = -5, so positive offsets lie to
			// the right of travel, and the azimuth of +X is π/2.
			Assert.True(a.CalculatePoint(1030, 5, ref x, ref y, ref azimut, ref inclinacion));
			Assert.Equal(30, x, 9);
			Assert.Equal(-5, y, 9);
			Assert.Equal(Math.PI / 2, azimut, 9);
			// Pk 1120 is 20 up the +Y leg, at (100, 20). Offset -4 is to the left, giving x = 96,
			// and the azimuth of +Y is 0.
			Assert.True(a.CalculatePoint(1120, -4, ref x, ref y, ref azimut, ref inclinacion));
			Assert.Equal(96, x, 9);
			Assert.Equal(20, y, 9);
			Assert.Equal(0, azimut, 9);
			foreach (double pk in new double[] { 1030, 1120 })
				foreach (double side in new double[] { 4, -4 })
				{
					a.CalculatePoint(pk, side, ref x, ref y, ref azimut, ref inclinacion);
					var v = new AlignmentVertex();
					// Analyze inverts CalculatePoint: it gives back the pk in the vertex and the
					// signed offset, on each leg and on each side.
					Assert.True(a.Analyze(x, y, v, ref offset));
					Assert.Equal(pk, v.Pk, 9);
					Assert.Equal(side, offset, 9);
				}
			// Past the end: the last leg extended, reported as off the alignment
			var past = new AlignmentVertex();
			// (103, 60) is 10 past the end (100, 50) along the extended +Y leg, so pk = 1150 + 10
			// = 1160 with offset 3 to the right. CalculatePoint refuses that pk.
			Assert.False(a.Analyze(103, 60, past, ref offset));
			Assert.Equal(1160, past.Pk, 9);
			Assert.Equal(3, offset, 9);
			Assert.False(a.CalculatePoint(1160, 0, ref x, ref y, ref azimut, ref inclinacion));
		}
	}

	[Fact]
	public void Alignment3DHasTheRangeAndItsLengthIn3D()
	{
		using (var a = L())
		{
			using (var flat = new Alignment3D(a, 7))
			{
				Assert.Equal(1000, flat.FirstPk());
				Assert.Equal(1150, flat.LastPk());
				// With a constant height the 3D length equals the plan length, 100 + 50.
				Assert.Equal(150, flat.Length(), 9);
			}
			using (var v = new VerticalAlignment(new double[] { 1000, 0, 1100, 10, 1150, 10 }))
			using (var sloped = new Alignment3D(a, v))
				Assert.Equal(Math.Sqrt(100 * 100 + 10 * 10) + 50, sloped.Length(), 9);
		}
	}

	[Fact]
	public void ToPolylineSamplesEveryStepAndTheVertices()
	{
		using (var a = L())
		using (var a3 = new Alignment3D(a, 7))
		{
			List<double> xyz = a3.ToPolyline(40, 2, out List<double> pks, out List<SEGMENT_TYPE> types);
			// Samples fall every 40 from the first pk, the vertex at 1100 is added between them,
			// and the list ends at the last pk 1150.
			Assert.Equal(new double[] { 1000, 1040, 1080, 1100, 1120, 1150 }, pks);
			Assert.Equal(new[] { SEGMENT_TYPE.VERTEX, SEGMENT_TYPE.STRAIGHT, SEGMENT_TYPE.STRAIGHT, SEGMENT_TYPE.VERTEX, SEGMENT_TYPE.STRAIGHT, SEGMENT_TYPE.VERTEX }, types.ToArray());
			// The fifth triple is pk 1120: the point (100, 20) moved 2 to the right of +Y travel,
			// at height 7.
			Assert.Equal(new double[] { 102, 20, 7 }, xyz.GetRange(12, 3));
			// A step of zero is rejected.
			Assert.Throws<ArgumentOutOfRangeException>(() => a3.ToPolyline(0, 0));
		}
	}

	[Fact]
	public void AlignmentFilesAreRead()
	{
		string path = Path.GetTempFileName();
		try
		{
			// The '#' line and the blank line are skipped, and only the first point carries a pk,
			// 500.
			File.WriteAllText(path, "# axis\n10 20 500\n\n10 30\n40 70\n");
			using (Alignment a = Alignment.LoadAlignmentFile(path))
			{
				Assert.Equal(3, a.Count);
				Assert.Equal(500, a.FirstPk());
				// The legs measure 10 and 50 (a 30-40-50 triangle), so the last pk is 560.
				Assert.Equal(560, a.LastPk());
				Assert.Equal(40, a[2].CoordX);
			}
			File.WriteAllText(path, "10 20\n10 thirty\n");
			// An unparsable number makes the load return null.
			Assert.Null(Alignment.LoadAlignmentFile(path));
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void TwoPointTransformationRoundTripsPointsAndFiles()
	{
		var t = new TwoPointTransformation3D(10, 0, 1, 2, 3, Math.PI / 2);
		Assert.True(t.Transform(20, 0, 0, out double x, out double y, out double z));
		// The point 10 from the origin (10, 0) along +X turns a quarter turn to (10, 10), then
		// moves by (1, 2, 3).
		Assert.Equal(new double[] { 11, 12, 3 }, new[] { Math.Round(x, 9), Math.Round(y, 9), z });
		Assert.True(t.TransformInverse(x, y, z, out x, out y, out z));
		Assert.Equal(new double[] { 20, 0, 0 }, new[] { Math.Round(x, 9), Math.Round(y, 9), z });

		string path = Path.GetTempFileName();
		try
		{
			var saved = new TwoPointTransformation3D(1.5, -2.25, 0.1, 0.2, -0.3, 0.123456789);
			Assert.True(saved.SaveNtrByParameters(path));
			var loaded = LocalSystem.LoadLocalSystemFile(path) as TwoPointTransformation3D;
			Assert.True(loaded.GetParameters(out double ox, out double oy, out double dx, out double dy, out double dz, out double angle));
			// Every parameter survives the save and reload unchanged.
			Assert.Equal(new[] { 1.5, -2.25, 0.1, 0.2, -0.3, 0.123456789 }, new[] { ox, oy, dx, dy, dz, angle });
			File.WriteAllText(path, "dx=1\nscale=2\n");
			// An unknown key makes the file unloadable, and so does a file in the alignment
			// layout.
			Assert.Null(LocalSystem.LoadLocalSystemFile(path));
			File.WriteAllText(path, "0 0 1000\n100 0\n100 50\n");
			Assert.Null(LocalSystem.LoadLocalSystemFile(path));
		}
		finally
		{
			File.Delete(path);
		}
	}
}
