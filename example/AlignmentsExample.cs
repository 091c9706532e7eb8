using System;
using Wellemex.Wrappers.Alignments;

// 002 Alignments: a point beside an L-shaped axis, its projection back, and the 3-D length on a sloped profile
static class AlignmentsExample
{
	internal static void Run()
	{
		using (var axis = new Alignment(new double[] { 0, 0, 100, 0, 100, 50 }, 1000))
		using (var profile = new VerticalAlignment(new double[] { 1000, 20, 1150, 35 }))
		using (var road = new Alignment3D(axis, profile))
		{
			double x = 0, y = 0, azimut = 0, inclinacion = 0, offset = 0;
			axis.CalculatePoint(1120, 3, ref x, ref y, ref azimut, ref inclinacion);
			var foot = new AlignmentVertex();
			axis.Analyze(x, y, foot, ref offset);
			Console.WriteLine("Alignments: pk 1120 offset 3 is ({0}, {1}); it projects back to pk {2}, offset {3}", x, y, foot.Pk, offset);
			Console.WriteLine("Alignments: pk {0} to {1}, plan length 150, 3-D length {2:F3}", road.FirstPk(), road.LastPk(), road.Length());
		}
	}
}
