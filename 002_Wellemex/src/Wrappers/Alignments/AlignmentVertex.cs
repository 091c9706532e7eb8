namespace Wellemex.Wrappers.Alignments
{
	// A vertex of a horizontal alignment: its plan coordinates and its pk (chainage).
	public class AlignmentVertex
	{
		public double CoordX { get; set; }

		public double CoordY { get; set; }

		public double Pk { get; set; }
	}
}
