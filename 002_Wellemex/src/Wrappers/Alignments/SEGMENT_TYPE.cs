namespace Wellemex.Wrappers.Alignments
{
	// What a point of Alignment3D.ToPolyline lies on: a straight of the horizontal alignment (a polyline axis),
	// or one of its vertices, where two straights meet.
	public enum SEGMENT_TYPE
	{
		STRAIGHT = 0,
		VERTEX = 1
	}
}
