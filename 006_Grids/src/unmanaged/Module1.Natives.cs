/*
 * Implements the native grid functions on raw blocks allocated with AllocHGlobal and read through
 * the GridHead, UndoHead and iterator layouts declared here. Heights are stored row after row, and
 * UndefinedHeight marks nodes without a value. Most edits are wrapped in Begin and End. On an
 * undoable grid these raise the edition handlers and push a whole-grid snapshot onto the
 * GridHistory reached through a GCHandle. Resampling, merging and resizing rebuild a grid with
 * Alloc or Reshape, and they read the old heights bilinearly through Sample. The triangle, cell
 * and region iterators are small blocks holding a grid pointer and counters, which the functions
 * here advance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The grid block (BinaryGridNative, 1176 bytes) as the natives keep it: origin, delta, nodes across (W) and along (H),
// the heights row after row (AllocHGlobal, UndefinedHeight where a node has none) and, on an undoable grid, its undo part.
internal unsafe struct GridHead { public double OX, OY, DX, DY; public uint W, H; public double* Z; public UndoHead* Undo; }
// The undoable grid's part after the grid block (offset 1176): the history (a GCHandle) and the edition handlers.
internal unsafe struct UndoHead { public IntPtr History; public long BeginTag; public void* Begin; public long EndTag; public void* End; }
// Iterator and region blocks
internal unsafe struct NodeTriangleHead { public GridHead* G; public int X, Y, Inc, Tri; }
/// <summary>
/// Grid triangle iterator state: Inc is the cell side in nodes, (X, Y) is the next cell to try, and
/// Tri is the next triangle of that cell.
/// </summary>
internal unsafe struct TriangleIterHead { public GridHead* G; public int Inc, X, Y, Tri; }
/// <summary>
/// The 8-byte grid pointer plus four uints fill the 24 bytes that GridRegion releases.
/// </summary>
internal unsafe struct RegionHead { public GridHead* G; public uint X, Y, W, H; }

// Bounded undo/redo stacks of whole-grid states: origin, delta, width, height, heights.
internal sealed class GridHistory
{
	/// <summary>
	/// The largest number of snapshots each stack keeps; Push drops the oldest once a stack holds
	/// more than this.
	/// </summary>
	public int Max;
	/// <summary>
	/// Each entry is a Save snapshot of six header values followed by the heights, and the last
	/// element is the most recent.
	/// </summary>
	public List<double[]> Undo = new List<double[]>(), Redo = new List<double[]>();
}

internal partial class Module1
{
	/// <summary>
	/// Sentinel height for a node without a value; every test compares against it exactly.
	/// </summary>
	internal const double UndefinedHeight = -9999.0;

	internal static unsafe partial void* NativeNew(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		// The block is zero-filled, so a new block starts with null pointers and zero counts,
		// which Undo checks and IsNull rely on.
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	/// <summary>
	/// Only the pointer is handed to FreeHGlobal, and a null pointer does nothing.
	/// </summary>
	internal static unsafe partial void NativeDelete(void* memory, ulong size) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }

	//
	// Grid helpers
	//
	private static unsafe void Alloc(GridHead* g, double ox, double oy, double dx, double dy, uint w, uint h)
	{
		g->OX = ox; g->OY = oy; g->DX = dx; g->DY = dy; g->W = w; g->H = h;
		// The count is taken in 64 bits so that w * h cannot wrap in uint; for example, 3 by 2
		// nodes allocate 48 bytes.
		long n = (long)w * h;
		// An empty lattice leaves Z null, which FreeHeights and Copy both accept.
		g->Z = n > 0 ? (double*)Marshal.AllocHGlobal((IntPtr)(n * 8)) : null;
		// Every node starts undefined, so a fresh grid has no valid cells.
		for (long i = 0; i < n; i++) g->Z[i] = UndefinedHeight;
	}
	private static unsafe void FreeHeights(double* z) { if (z != null) Marshal.FreeHGlobal((IntPtr)z); }
	/// <summary>
	/// Counts nodes from the first to the last coordinate inclusive, rounded: 0 to 10 by 2.5 gives
	/// round(4) + 1 = 5, while a last coordinate one or more deltas before the first gives 0.
	/// </summary>
	private static unsafe uint Nodes(double from, double to, double delta) { double n = Math.Round((to - from) / delta) + 1; return n > 0 ? (uint)n : 0; }
	/// <summary>
	/// The first double of the progress block holds the fraction done, and a null block skips
	/// reporting.
	/// </summary>
	private static unsafe void Progress(ProgressNative* progress, double done) { if (progress != null) *(double*)progress = done; }

	// Bilinear height at (x, y); a node hit exactly takes only that node; undefined when a needed node is.
	private static unsafe double Sample(GridHead* g, double x, double y)
	{
		// u and v are the position in node units; for example, origin 0, delta 2 and x = 5 give u
		// = 2.5, so i = 2 and fu = 0.5.
		double u = (x - g->OX) / g->DX, v = (y - g->OY) / g->DY;
		// The 1e-9 nudge keeps a coordinate that falls a hair short of a node, through rounding,
		// on that node rather than on the one before.
		int i = (int)Math.Floor(u + 1e-9), j = (int)Math.Floor(v + 1e-9);
		double fu = Math.Max(0, u - i), fv = Math.Max(0, v - j);
		// Tiny fractions count as exact hits, so the next node is not needed, which lets points on
		// the last row or column be sampled.
		if (fu < 1e-9) fu = 0;
		if (fv < 1e-9) fv = 0;
		// A point outside the lattice, or one needing a neighbour past the edge, samples as
		// undefined.
		if (i < 0 || j < 0 || i >= g->W || j >= g->H || (fu > 0 && i + 1 >= g->W) || (fv > 0 && j + 1 >= g->H)) return UndefinedHeight;
		double sum = 0;
		for (int b = 0; b < 2; b++)
			for (int a = 0; a < 2; a++)
			{
				// With fu = 0.5 and fv = 0, only the two b = 0 nodes weigh in, each by 0.5.
				double weight = (a == 1 ? fu : 1 - fu) * (b == 1 ? fv : 1 - fv);
				// Zero-weight nodes are skipped, so an undefined neighbour that does not
				// contribute leaves the result defined.
				if (weight == 0) continue;
				double z = g->Z[(j + b) * g->W + i + a];
				// Any contributing undefined node makes the whole sample undefined rather than
				// averaging around it.
				if (z == UndefinedHeight) return UndefinedHeight;
				sum += weight * z;
			}
		return sum;
	}

	// Rebuild g on a new lattice, sampling src (which may be g itself).
	private static unsafe void Reshape(GridHead* g, GridHead* src, double ox, double oy, double dx, double dy, uint w, uint h, ProgressNative* progress)
	{
		// The source header is copied before Alloc overwrites g, so when src is g the old lattice
		// and heights stay readable until FreeHeights.
		GridHead s = *src;
		double* old = g->Z;
		Alloc(g, ox, oy, dx, dy, w, h);
		for (uint j = 0; j < h; j++)
		{
			// Node (i, j) sits at the origin plus i and j deltas and is sampled bilinearly from
			// the old grid.
			for (uint i = 0; i < w; i++) g->Z[j * w + i] = Sample(&s, ox + i * dx, oy + j * dy);
			// Progress advances once per row and reaches 1 after the last row.
			Progress(progress, (j + 1.0) / h);
		}
		// The old array is freed only after every sample has been taken from it.
		FreeHeights(old);
	}

	// Cell (i, j) of side s nodes: its four corners are defined.
	private static unsafe bool Cell(GridHead* g, int i, int j, int s)
	{
		// Cells reaching past the last node are invalid; s is the side in nodes, so s = 2 spans
		// three nodes across.
		if (i < 0 || j < 0 || i + s >= g->W || j + s >= g->H) return false;
		double* z = g->Z; int w = (int)g->W;
		return z[j * w + i] != UndefinedHeight && z[j * w + i + s] != UndefinedHeight
			&& z[(j + s) * w + i] != UndefinedHeight && z[(j + s) * w + i + s] != UndefinedHeight;
	}

	// Mean of the defined nodes of the (2r+1)^2 window around (i, j), the centre counted or not; undefined when none.
	private static unsafe double Mean(double[] z, GridHead* g, int i, int j, int r, bool centre)
	{
		// Reads from the snapshot z rather than g->Z, so writes made during a pass do not feed
		// back into the same pass.
		double sum = 0; int n = 0;
		// The window is clipped to the grid, so edge nodes average fewer neighbours; for example,
		// r = 1 at a corner covers at most 4 nodes.
		for (int y = Math.Max(0, j - r); y <= Math.Min((int)g->H - 1, j + r); y++)
			for (int x = Math.Max(0, i - r); x <= Math.Min((int)g->W - 1, i + r); x++)
				if ((centre || x != i || y != j) && z[y * g->W + x] != UndefinedHeight) { sum += z[y * g->W + x]; n++; }
		return n > 0 ? sum / n : UndefinedHeight;
	}

	/// <summary>
	/// Snapshots the heights into a managed array, so callers can read the state before the pass
	/// while they write g-&gt;Z.
	/// </summary>
	private static unsafe double[] Copy(GridHead* g)
	{
		var z = new double[g->W * g->H];
		if (z.Length > 0) Marshal.Copy((IntPtr)g->Z, z, 0, z.Length);
		return z;
	}

	// Apply f to every defined height; counts the changed ones.
	private static unsafe uint Map(GridHead* g, Func<double, double> f, ProgressNative* progress)
	{
		// The whole grid is reported as the edited region.
		Begin(g, 0, 0, g->W, g->H);
		uint changed = 0;
		for (uint j = 0; j < g->H; j++)
		{
			for (uint i = 0; i < g->W; i++)
			{
				double* z = g->Z + j * g->W + i;
				// Undefined nodes are skipped, so f never sees the sentinel.
				if (*z == UndefinedHeight) continue;
				double n = f(*z);
				// Only values that differ are counted; for example, FilterHeights counts each node
				// it turns undefined.
				if (n != *z) changed++;
				*z = n;
			}
			Progress(progress, (j + 1.0) / g->H);
		}
		End(g, 0, 0, g->W, g->H);
		return changed;
	}

	// Even-odd test of (x, y) against the polygon of n points xy.
	private static unsafe bool Inside(double* xy, uint n, double x, double y)
	{
		// Counts crossings of a ray from (x, y) toward +x: each edge straddling y whose crossing
		// lies right of x flips the state, and the strict > y test keeps a vertex on the ray from
		// counting twice.
		bool inside = false;
		// b trails a by one vertex and starts at the last, so the closing edge from the last point
		// back to the first is also tested.
		for (uint a = 0, b = n - 1; a < n; b = a++)
			if ((xy[2 * a + 1] > y) != (xy[2 * b + 1] > y)
				&& x < xy[2 * b] + (xy[2 * a] - xy[2 * b]) * (y - xy[2 * b + 1]) / (xy[2 * a + 1] - xy[2 * b + 1]))
				inside = !inside;
		return inside;
	}

	// Nodes inside a polygon, as indexes
	private static unsafe List<uint> NodesInside(GridHead* g, double* xy, uint n)
	{
		var nodes = new List<uint>();
		for (uint j = 0; j < g->H; j++)
			for (uint i = 0; i < g->W; i++)
				if (n >= 3 && Inside(xy, n, g->OX + i * g->DX, g->OY + j * g->DY)) nodes.Add(j * g->W + i);
		return nodes;
	}

	//
	// Construction and size
	//
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY)
	{
		// origin, delta, last node
		Alloc((GridHead*)grid, originX, originY, deltaX, deltaY, Nodes(originX, lastX, deltaX), Nodes(originY, lastY, deltaY));
		return grid;
	}
	/// <summary>
	/// Takes the node counts directly instead of deriving them from the last node.
	/// </summary>
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows)
	{
		Alloc((GridHead*)grid, originX, originY, deltaX, deltaY, columns, rows);
		return grid;
	}
	/// <summary>
	/// Leaves the block as it is; a zeroed block from NativeNew is an empty grid with no heights.
	/// </summary>
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid) { return grid; }
	internal static unsafe void Destruct(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		FreeHeights(g->Z);
		g->Z = null;
		// Freeing the GCHandle lets the history be collected, and clearing Z and Undo makes a
		// second call free nothing.
		if (g->Undo != null && g->Undo->History != IntPtr.Zero) GCHandle.FromIntPtr(g->Undo->History).Free();
		g->Undo = null;
	}
	internal static unsafe partial void Build(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows)
	{
		GridHead* g = (GridHead*)grid;
		// Begin runs on the old lattice, so the snapshot kept for Undo is the grid as it was
		// before the rebuild.
		Begin(g, 0, 0, g->W, g->H);
		FreeHeights(g->Z);
		Alloc(g, originX, originY, deltaX, deltaY, columns, rows);
		// End reports the new size, since the lattice may have changed.
		End(g, 0, 0, columns, rows);
	}
	// Moves the origin to the nearest multiple of delta, heights resampled there; true when it moved.
	internal static unsafe partial bool RoundOrigin(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		// For example, origin 3.4 with delta 1 becomes 3; nodes shifted before the old origin then
		// sample as undefined.
		double ox = Math.Round(g->OX / g->DX) * g->DX, oy = Math.Round(g->OY / g->DY) * g->DY;
		// A zero delta yields NaN and leaves the grid alone, as does an origin already within 1e-9
		// of a multiple.
		if (double.IsNaN(ox) || double.IsNaN(oy) || (Math.Abs(ox - g->OX) < 1e-9 && Math.Abs(oy - g->OY) < 1e-9)) return false;
		Begin(g, 0, 0, g->W, g->H);
		Reshape(g, g, ox, oy, g->DX, g->DY, g->W, g->H, null);
		End(g, 0, 0, g->W, g->H);
		return true;
	}
	// This grid becomes source over the same extent at the new delta.
	internal static unsafe partial void Resize(BinaryGridNative* grid, BinaryGridNative* source, double deltaX, double deltaY)
	{
		GridHead* g = (GridHead*)grid, s = (GridHead*)source;
		Begin(g, 0, 0, g->W, g->H);
		// Keeps the span of the source: 5 nodes at delta 2 (span 8) give floor(8 / 3) + 1 = 3
		// nodes at delta 3, the last at 6.
		uint w = s->W > 0 ? (uint)Math.Floor((s->W - 1) * s->DX / deltaX + 1e-9) + 1 : 0;
		uint h = s->H > 0 ? (uint)Math.Floor((s->H - 1) * s->DY / deltaY + 1e-9) + 1 : 0;
		// The result keeps the source origin, and when source is this grid, Reshape's header copy
		// keeps the old lattice readable.
		Reshape(g, s, s->OX, s->OY, deltaX, deltaY, w, h, null);
		End(g, 0, 0, g->W, g->H);
	}

	//
	// Merge: result = A and B over their union extent on A's lattice; undefined nodes never win.
	//
	internal static unsafe partial bool Merge(BinaryGridNative* grid, BinaryGridNative* other, BinaryGridNative.NativeMergeCriteria criteria)
	{
		// Merges into this grid, with this grid also serving as A.
		return Merge(grid, grid, other, criteria);
	}
	internal static unsafe partial bool Merge(BinaryGridNative* grid, BinaryGridNative* gridA, BinaryGridNative* gridB, BinaryGridNative.NativeMergeCriteria criteria)
	{
		// called with result = this, A, B
		GridHead* r = (GridHead*)grid;
		// A and B are header copies, so rebuilding r when it is also A or B does not change what
		// is sampled; the old heights live until FreeHeights.
		GridHead a = *(GridHead*)gridA, b = *(GridHead*)gridB;
		// An empty A is swapped with B so that the lattice comes from whichever grid has nodes; if
		// both are empty, the merge returns false.
		if (a.W == 0 || a.H == 0) { GridHead t = a; a = b; b = t; }
		if (a.W == 0 || a.H == 0) return false;
		double ox = a.OX, oy = a.OY, ex = a.OX + (a.W - 1) * a.DX, ey = a.OY + (a.H - 1) * a.DY;
		if (b.W > 0 && b.H > 0)
		{
			// The origin moves back by whole deltas of A until it covers the origin of B: A at 10,
			// B at 3, delta 2 give ceil(3.5) = 4 steps, so the origin becomes 2.
			ox -= Math.Ceiling((a.OX - Math.Min(a.OX, b.OX)) / a.DX - 1e-9) * a.DX;
			oy -= Math.Ceiling((a.OY - Math.Min(a.OY, b.OY)) / a.DY - 1e-9) * a.DY;
			ex = Math.Max(ex, b.OX + (b.W - 1) * b.DX);
			ey = Math.Max(ey, b.OY + (b.H - 1) * b.DY);
		}
		// For example, origin 2, far edge 20 and delta 2 give floor(9) + 1 = 10 columns; a far
		// edge off the lattice is floored.
		uint w = (uint)Math.Floor((ex - ox) / a.DX + 1e-9) + 1, h = (uint)Math.Floor((ey - oy) / a.DY + 1e-9) + 1;
		Begin(r, 0, 0, r->W, r->H);
		double* old = r->Z;
		Alloc(r, ox, oy, a.DX, a.DY, w, h);
		for (uint j = 0; j < h; j++)
			for (uint i = 0; i < w; i++)
			{
				double x = ox + i * a.DX, y = oy + j * a.DY;
				// B is sampled on the lattice of A, so its heights are interpolated where the two
				// lattices differ.
				double za = Sample(&a, x, y), zb = b.W > 0 ? Sample(&b, x, y) : UndefinedHeight;
				// Where only one grid is defined, its height wins; where both are, kMax and kMin
				// choose, and any other criterion takes B.
				r->Z[j * w + i] = za == UndefinedHeight ? zb : zb == UndefinedHeight ? za
					: criteria == BinaryGridNative.NativeMergeCriteria.kMax ? Math.Max(za, zb)
					: criteria == BinaryGridNative.NativeMergeCriteria.kMin ? Math.Min(za, zb) : zb;
			}
		FreeHeights(old);
		End(r, 0, 0, w, h);
		return true;
	}

	//
	// Statistics
	//
	internal static unsafe partial long ValidCellsCount(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		long n = 0;
		// Cells are counted by their lower-left node, so a W by H grid has at most (W - 1)(H - 1)
		// of them.
		for (int j = 0; j + 1 < g->H; j++)
			for (int i = 0; i + 1 < g->W; i++)
				if (Cell(g, i, j, 1)) n++;
		return n;
	}
	internal static unsafe partial long ValidHeightsCount(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		long n = 0;
		for (long i = 0; i < (long)g->W * g->H; i++)
			if (g->Z[i] != UndefinedHeight) n++;
		return n;
	}
	internal static unsafe partial double Area2D(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		// Every valid cell counts as a full DX by DY rectangle, and partly defined cells add
		// nothing.
		return ValidCellsCount(grid) * g->DX * g->DY;
	}
	private static double Triangle(double ax, double ay, double az, double bx, double by, double bz, double cx, double cy, double cz)
	{
		double ux = bx - ax, uy = by - ay, uz = bz - az, vx = cx - ax, vy = cy - ay, vz = cz - az;
		// The cross product of two edges; half its length is the area of the 3D triangle.
		double nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
		return 0.5 * Math.Sqrt(nx * nx + ny * ny + nz * nz);
	}
	internal static unsafe partial double Area3D(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		double area = 0, dx = g->DX, dy = g->DY;
		int w = (int)g->W;
		for (int j = 0; j + 1 < g->H; j++)
			for (int i = 0; i + 1 < w; i++)
			{
				if (!Cell(g, i, j, 1)) continue;
				double z00 = g->Z[j * w + i], z10 = g->Z[j * w + i + 1], z01 = g->Z[(j + 1) * w + i], z11 = g->Z[(j + 1) * w + i + 1];
				// Each cell splits along its (0, 0) to (dx, dy) diagonal, the same split as
				// triangles 0 and 1 of the iterators; a flat 1 by 1 cell gives 0.5 + 0.5.
				area += Triangle(0, 0, z00, dx, 0, z10, dx, dy, z11) + Triangle(0, 0, z00, dx, dy, z11, 0, dy, z01);
			}
		return area;
	}

	//
	// Height edits
	//
	internal static unsafe partial bool SetHeight(BinaryGridNative* grid, double x, double y, double value)
	{
		GridHead* g = (GridHead*)grid;
		// The point snaps to the nearest node; for example, origin 0, delta 2 and x = 2.9 round
		// 1.45 to node 1.
		double i = Math.Round((x - g->OX) / g->DX), j = Math.Round((y - g->OY) / g->DY);
		// The test is written negated so that NaN indexes also fail.
		if (!(i >= 0 && j >= 0 && i < g->W && j < g->H)) return false;
		// Only the one node is reported to the edition handlers, although the undo snapshot still
		// holds the whole grid.
		Begin(g, (uint)i, (uint)j, 1, 1);
		g->Z[(uint)j * g->W + (uint)i] = value;
		End(g, (uint)i, (uint)j, 1, 1);
		return true;
	}
	// Heights outside [min, max] become undefined; returns how many.
	internal static unsafe partial uint FilterHeights(BinaryGridNative* grid, double minHeight, double maxHeight)
	{
		// Only changed nodes are counted, so heights already inside [min, max] add nothing.
		return Map((GridHead*)grid, z => z < minHeight || z > maxHeight ? UndefinedHeight : z, null);
	}
	internal static unsafe partial void SetHeightsLessThan(BinaryGridNative* grid, double threshold, double height)
	{
		// A height equal to the threshold is left as it is, and so are the heights in
		// SetHeightsGreaterThan.
		Map((GridHead*)grid, z => z < threshold ? height : z, null);
	}
	internal static unsafe partial void SetHeightsGreaterThan(BinaryGridNative* grid, double threshold, double height)
	{
		Map((GridHead*)grid, z => z > threshold ? height : z, null);
	}
	internal static unsafe partial void ScaleHeights(BinaryGridNative* grid, double value)
	{
		Map((GridHead*)grid, z => z * value, null);
	}
	internal static unsafe partial bool OffsetHeights(BinaryGridNative* grid, double value, ProgressNative* progress)
	{
		Map((GridHead*)grid, z => z + value, progress);
		return true;
	}
	// Undefined nodes take the other grid's height there.
	internal static unsafe partial void FillUndefinedHeights(BinaryGridNative* grid, BinaryGridNative* source)
	{
		GridHead* g = (GridHead*)grid;
		Begin(g, 0, 0, g->W, g->H);
		for (uint j = 0; j < g->H; j++)
			for (uint i = 0; i < g->W; i++)
				if (g->Z[j * g->W + i] == UndefinedHeight) g->Z[j * g->W + i] = Sample((GridHead*)source, g->OX + i * g->DX, g->OY + j * g->DY);
		End(g, 0, 0, g->W, g->H);
	}
	// The defined area grows by one ring of nodes, their heights taken from the other grid.
	internal static unsafe partial void IncreaseContour(BinaryGridNative* grid, BinaryGridNative* source)
	{
		GridHead* g = (GridHead*)grid;
		// The snapshot keeps the ring one node wide, because nodes filled in this pass do not
		// count as defined neighbours for later ones.
		double[] z = Copy(g);
		Begin(g, 0, 0, g->W, g->H);
		for (int j = 0; j < g->H; j++)
			for (int i = 0; i < g->W; i++)
				if (z[j * g->W + i] == UndefinedHeight && Mean(z, g, i, j, 1, false) != UndefinedHeight)
					g->Z[j * g->W + i] = Sample((GridHead*)source, g->OX + i * g->DX, g->OY + j * g->DY);
		End(g, 0, 0, g->W, g->H);
	}
	// Defined nodes that are a corner of no valid cell become undefined; returns how many.
	internal static unsafe partial uint RemoveIsolatedVertices(BinaryGridNative* grid)
	{
		GridHead* g = (GridHead*)grid;
		uint n = 0;
		Begin(g, 0, 0, g->W, g->H);
		for (int j = 0; j < g->H; j++)
			for (int i = 0; i < g->W; i++)
				if (g->Z[j * g->W + i] != UndefinedHeight && !Cell(g, i - 1, j - 1, 1) && !Cell(g, i, j - 1, 1) && !Cell(g, i - 1, j, 1) && !Cell(g, i, j, 1))
				{
					// Clearing in place does not disturb later tests, because an isolated node
					// belongs to no valid cell.
					g->Z[j * g->W + i] = UndefinedHeight;
					n++;
				}
		End(g, 0, 0, g->W, g->H);
		return n;
	}
	// A node further than threshold from the mean of its neighbours within radius takes that mean; returns how many.
	internal static unsafe partial uint RemovePeaks(BinaryGridNative* grid, uint radius, double threshold, uint iterations, ProgressNative* progress)
	{
		GridHead* g = (GridHead*)grid;
		uint n = 0;
		Begin(g, 0, 0, g->W, g->H);
		for (uint k = 0; k < iterations; k++)
		{
			// Each iteration compares against the heights from before it, so corrections within a
			// pass do not feed one another; n counts a node once for each iteration that changes
			// it.
			double[] z = Copy(g);
			for (int j = 0; j < g->H; j++)
				for (int i = 0; i < g->W; i++)
				{
					// The centre is left out, so a spike is compared only with its neighbours; for
					// example, 50 among eight neighbours at 10 gives a mean of 10, which replaces
					// it when the threshold is 5.
					double m = Mean(z, g, i, j, (int)radius, false);
					if (z[j * g->W + i] != UndefinedHeight && m != UndefinedHeight && Math.Abs(z[j * g->W + i] - m) > threshold)
					{
						g->Z[j * g->W + i] = m;
						n++;
					}
				}
			// With iterations = 0, nothing changes and progress stays untouched.
			Progress(progress, (k + 1.0) / iterations);
		}
		End(g, 0, 0, g->W, g->H);
		return n;
	}
	// Mean filter over the (2r+1)^2 window; kOnlyCut only lowers, kOnlyFill only raises.
	internal static unsafe partial bool Smooth(BinaryGridNative* grid, uint radius, uint iterations, BinaryGridNative.NativeSmoothFilter filter, ProgressNative* progress)
	{
		GridHead* g = (GridHead*)grid;
		Begin(g, 0, 0, g->W, g->H);
		for (uint k = 0; k < iterations; k++)
		{
			double[] z = Copy(g);
			for (int j = 0; j < g->H; j++)
				for (int i = 0; i < g->W; i++)
				{
					// Unlike in RemovePeaks, the centre is counted, so m is defined whenever old
					// is.
					double old = z[j * g->W + i], m = Mean(z, g, i, j, (int)radius, true);
					// kOnlyCut keeps the nodes that the mean would raise, kOnlyFill keeps those it
					// would lower, and undefined nodes are never filled.
					if (old == UndefinedHeight || (filter == BinaryGridNative.NativeSmoothFilter.kOnlyCut && m > old)
						|| (filter == BinaryGridNative.NativeSmoothFilter.kOnlyFill && m < old)) continue;
					g->Z[j * g->W + i] = m;
				}
			Progress(progress, (k + 1.0) / iterations);
		}
		End(g, 0, 0, g->W, g->H);
		return true;
	}
	// Undefined areas that do not touch the border are filled, each node by the mean of the linear
	// interpolations along its row and its column; returns the nodes filled.
	internal static unsafe partial uint FillHoles(BinaryGridNative* grid, ProgressNative* progress)
	{
		GridHead* g = (GridHead*)grid;
		int w = (int)g->W, h = (int)g->H;
		double[] z = Copy(g);
		// seen marks undefined nodes already assigned to an area, so that each area is
		// flood-filled only once.
		var seen = new bool[z.Length];
		uint filled = 0;
		Begin(g, 0, 0, g->W, g->H);
		for (int start = 0; start < z.Length; start++)
		{
			if (z[start] != UndefinedHeight || seen[start]) continue;
			// Breadth-first fill over undefined nodes joined through their four edge neighbours;
			// area grows while it is being scanned.
			var area = new List<int> { start };
			seen[start] = true;
			bool border = false;
			for (int k = 0; k < area.Count; k++)
			{
				int i = area[k] % w, j = area[k] / w;
				// An area touching any grid edge is left undefined, since the scans below need a
				// defined node on both sides.
				border |= i == 0 || j == 0 || i == w - 1 || j == h - 1;
				// A value of -1 stands for a neighbour off the grid.
				foreach (int next in new[] { i > 0 ? area[k] - 1 : -1, i < w - 1 ? area[k] + 1 : -1, j > 0 ? area[k] - w : -1, j < h - 1 ? area[k] + w : -1 })
					if (next >= 0 && !seen[next] && z[next] == UndefinedHeight) { seen[next] = true; area.Add(next); }
			}
			if (!border)
				foreach (int node in area)
				{
					// Because the area does not reach the border, each scan from a node of the
					// area meets a defined node before it leaves the grid.
					int i = node % w, j = node / w, l = i, r = i, d = j, u = j;
					while (z[j * w + l] == UndefinedHeight) l--;
					while (z[j * w + r] == UndefinedHeight) r++;
					while (z[d * w + i] == UndefinedHeight) d--;
					while (z[u * w + i] == UndefinedHeight) u++;
					// For example, 10 at l = 2 and 20 at r = 6 give 12.5 at i = 3.
					double zx = z[j * w + l] + (z[j * w + r] - z[j * w + l]) * (i - l) / (r - l);
					double zy = z[d * w + i] + (z[u * w + i] - z[d * w + i]) * (j - d) / (u - d);
					// The row and column estimates are averaged, and reads come from the snapshot
					// z, so filled nodes never feed other fills.
					g->Z[node] = (zx + zy) / 2;
					filled++;
				}
			Progress(progress, (start + 1.0) / z.Length);
		}
		// Progress ends at 1 even when the last node is defined, since that case skips the report
		// through the continue.
		Progress(progress, 1);
		End(g, 0, 0, g->W, g->H);
		return filled;
	}

	//
	// Box and polygon edits (corners and vertices are x, y pairs)
	//
	internal static unsafe partial bool RemoveRegion(BinaryGridNative* grid, emz* lowerCorner, emz* upperCorner, ProgressNative* progress)
	{
		GridHead* g = (GridHead*)grid;
		// The corners arrive as x, y pairs, which are read here as two doubles each.
		double* lo = (double*)lowerCorner, hi = (double*)upperCorner;
		Begin(g, 0, 0, g->W, g->H);
		for (uint j = 0; j < g->H; j++)
		{
			for (uint i = 0; i < g->W; i++)
			{
				double x = g->OX + i * g->DX, y = g->OY + j * g->DY;
				// The bounds are inclusive, and a box whose lower corner exceeds its upper corner
				// removes nothing.
				if (x >= lo[0] && x <= hi[0] && y >= lo[1] && y <= hi[1]) g->Z[j * g->W + i] = UndefinedHeight;
			}
			Progress(progress, (j + 1.0) / g->H);
		}
		End(g, 0, 0, g->W, g->H);
		return true;
	}
	internal static unsafe partial bool RemoveContour(BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount, ProgressNative* progress)
	{
		GridHead* g = (GridHead*)grid;
		// Fewer than three vertices are rejected before Begin, so no undo state is pushed.
		if (vertexCount < 3) return false;
		Begin(g, 0, 0, g->W, g->H);
		// Only nodes inside by the even-odd rule become undefined, and the polygon is reached
		// through the pointer to its vertex pointer.
		foreach (uint node in NodesInside(g, (double*)*vertices, vertexCount)) g->Z[node] = UndefinedHeight;
		Progress(progress, 1);
		End(g, 0, 0, g->W, g->H);
		return true;
	}
	// The nodes inside take the fixed height, the min, max or mean of their defined heights, or the plane fitted to them.
	internal static unsafe partial bool SetHeightsInContour(BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount, BinaryGridNative.NativeContourOperation operation, double value)
	{
		GridHead* g = (GridHead*)grid;
		List<uint> nodes = NodesInside(g, (double*)*vertices, vertexCount);
		double min = double.MaxValue, max = double.MinValue, sum = 0, cx = 0, cy = 0;
		int n = 0;
		foreach (uint node in nodes)
		{
			double z = g->Z[node];
			if (z == UndefinedHeight) continue;
			min = Math.Min(min, z); max = Math.Max(max, z); sum += z; n++;
			// node % W and node / W recover the column and row, and cx and cy become the centroid
			// of the defined nodes.
			cx += g->OX + node % g->W * g->DX; cy += g->OY + node / g->W * g->DY;
		}
		// If no node is inside, or no node is defined for an operation that needs heights, the
		// call returns false with the grid untouched.
		if (nodes.Count == 0 || (operation != BinaryGridNative.NativeContourOperation.kSetToFixHeight && n == 0)) return false;
		// Math.Max(n, 1) avoids a division by zero on the fixed-height path, where n may be 0.
		double mean = sum / Math.Max(n, 1), sxx = 0, sxy = 0, syy = 0, sxz = 0, syz = 0;
		cx /= Math.Max(n, 1); cy /= Math.Max(n, 1);
		foreach (uint node in nodes)
		{
			double z = g->Z[node], x = g->OX + node % g->W * g->DX - cx, y = g->OY + node / g->W * g->DY - cy;
			if (z == UndefinedHeight) continue;
			// Centred sums for a least-squares plane z = mean + bx·x + by·y about the centroid.
			sxx += x * x; sxy += x * y; syy += y * y; sxz += x * (z - mean); syz += y * (z - mean);
		}
		// det is zero when the defined nodes lie on one line, where no plane is determined.
		double det = sxx * syy - sxy * sxy;
		if (operation == BinaryGridNative.NativeContourOperation.kMakeRegularSurface && (n < 3 || Math.Abs(det) < 1e-12)) return false;
		// Cramer's rule on the 2 by 2 normal equations: nodes at (±1, ±1) with z = 2 + x give sxx
		// = 4, syy = 4, sxy = 0 and sxz = 4, so bx = 1 and by = 0.
		double bx = operation == BinaryGridNative.NativeContourOperation.kMakeRegularSurface ? (sxz * syy - syz * sxy) / det : 0;
		double by = operation == BinaryGridNative.NativeContourOperation.kMakeRegularSurface ? (syz * sxx - sxz * sxy) / det : 0;
		Begin(g, 0, 0, g->W, g->H);
		// Every node inside is written, undefined ones included; an operation other than fix, min
		// or max falls to the last branch, where bx and by are zero unless it is
		// kMakeRegularSurface, leaving the mean.
		foreach (uint node in nodes)
			g->Z[node] = operation == BinaryGridNative.NativeContourOperation.kSetToFixHeight ? value
				: operation == BinaryGridNative.NativeContourOperation.kSetToMinHeight ? min
				: operation == BinaryGridNative.NativeContourOperation.kSetToMaxHeight ? max
				: mean + bx * (g->OX + node % g->W * g->DX - cx) + by * (g->OY + node / g->W * g->DY - cy);
		End(g, 0, 0, g->W, g->H);
		return true;
	}

	//
	// Resample (bilinear) into result: origin, delta and last node or node counts
	//
	internal static unsafe partial bool ResampleEndXY(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY, BinaryGridNative* result, ProgressNative* progress)
	{
		// Converts the last node into counts with Nodes, as the matching Construct does.
		return ResampleDims(grid, originX, originY, deltaX, deltaY, Nodes(originX, lastX, deltaX), Nodes(originY, lastY, deltaY), result, progress);
	}
	internal static unsafe partial bool ResampleDims(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows, BinaryGridNative* result, ProgressNative* progress)
	{
		// No edition events or undo states are raised here, because Reshape writes result directly
		// and frees its previous heights.
		if (columns == 0 || rows == 0 || deltaX <= 0 || deltaY <= 0) return false;
		// grid may be the result itself, since Reshape copies the source header first.
		Reshape((GridHead*)result, (GridHead*)grid, originX, originY, deltaX, deltaY, columns, rows, progress);
		return true;
	}

	//
	// Undoable grid
	//
	internal static unsafe long EditionHandlerTag
	{
		// Gives callers the address of RaiseGridEditionEvent as a tag, which Raise later calls
		// through with the stored callback.
		get { return (long)(delegate*<BinaryGridNative*, uint, uint, uint, uint, void*, void>)&RaiseGridEditionEvent; }
	}
	private static unsafe UndoableBinaryGridNative* InitUndo(UndoableBinaryGridNative* grid, uint count)
	{
		// The undo part lives right after the 1176-byte grid block, inside the larger undoable
		// block.
		UndoHead* u = (UndoHead*)((byte*)grid + 1176);
		// A GCHandle keeps the managed history alive and lets the raw block hold it as an IntPtr;
		// Destruct frees the handle.
		u->History = GCHandle.ToIntPtr(GCHandle.Alloc(new GridHistory { Max = (int)count }));
		((GridHead*)grid)->Undo = u;
		return grid;
	}
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGrid(UndoableBinaryGridNative* target, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY, uint count)
	{
		Construct((BinaryGridNative*)target, originX, originY, deltaX, deltaY, lastX, lastY);
		return InitUndo(target, count);
	}
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGrid(UndoableBinaryGridNative* target, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows, uint count)
	{
		Construct((BinaryGridNative*)target, originX, originY, deltaX, deltaY, columns, rows);
		return InitUndo(target, count);
	}
	// Takes over the grabbed grid: its heights move here and its block is freed.
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGridFromAlreadyCreatedGrid(UndoableBinaryGridNative* target, BinaryGridNative* grid, uint count)
	{
		*(GridHead*)target = *(GridHead*)grid;
		// The header, including its heights pointer, now belongs to target, so only the old block
		// is freed and its heights are kept.
		NativeDelete(grid, 1176);
		return InitUndo(target, count);
	}
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGridWithoutCoordinates(UndoableBinaryGridNative* target, uint count)
	{
		// No lattice is set, so the zeroed block stays an empty grid, now with undo turned on.
		return InitUndo(target, count);
	}
	internal static unsafe void UndoableBinaryGridSetHandlerSetEditionBegins(UndoableBinaryGridNative* grid, long tag, void* callback)
	{
		UndoHead* u = ((GridHead*)grid)->Undo;
		// A zero tag leaves the handler off, and Raise then skips it.
		u->BeginTag = tag; u->Begin = callback;
	}
	internal static unsafe void UndoableBinaryGridSetHandlerSetEditionEnds(UndoableBinaryGridNative* grid, long tag, void* callback)
	{
		UndoHead* u = ((GridHead*)grid)->Undo;
		u->EndTag = tag; u->End = callback;
	}
	private static unsafe GridHistory History(GridHead* g) { return (GridHistory)GCHandle.FromIntPtr(g->Undo->History).Target; }
	private static unsafe void Raise(GridHead* g, long tag, void* callback, uint x, uint y, uint w, uint h)
	{
		// The tag is called as a function pointer, with the grid, the edited box and the stored
		// callback.
		if (tag != 0) ((delegate*<BinaryGridNative*, uint, uint, uint, uint, void*, void>)tag)((BinaryGridNative*)g, x, y, w, h, callback);
	}
	private static unsafe double[] Save(GridHead* g)
	{
		// Snapshot layout: origin x and y, delta x and y, width, height, then the heights; uint
		// counts fit exactly in a double.
		double[] z = Copy(g), s = new double[6 + z.Length];
		s[0] = g->OX; s[1] = g->OY; s[2] = g->DX; s[3] = g->DY; s[4] = g->W; s[5] = g->H;
		Array.Copy(z, 0, s, 6, z.Length);
		return s;
	}
	private static unsafe void Load(GridHead* g, double[] s)
	{
		FreeHeights(g->Z);
		// Rebuilds the lattice from the snapshot header before copying the heights back.
		Alloc(g, s[0], s[1], s[2], s[3], (uint)s[4], (uint)s[5]);
		if (s.Length > 6) Marshal.Copy(s, 6, (IntPtr)g->Z, s.Length - 6);
	}
	private static void Push(List<double[]> stack, double[] state, int max)
	{
		stack.Add(state);
		// Past Max, the oldest state is dropped; with Max 0, no state is kept at all, so undo
		// stays unavailable.
		if (stack.Count > max) stack.RemoveAt(0);
	}
	// An edition of an undoable grid: EditionBegins, the state before it kept for Undo, the redo history dropped.
	private static unsafe void Begin(GridHead* g, uint x, uint y, uint w, uint h)
	{
		// Plain grids have no undo part and skip both events and snapshots.
		if (g->Undo == null) return;
		Raise(g, g->Undo->BeginTag, g->Undo->Begin, x, y, w, h);
		GridHistory history = History(g);
		// The whole grid is saved whatever box is reported, because Load restores the full
		// lattice.
		Push(history.Undo, Save(g), history.Max);
		// A new edit makes the undone states unreachable, so the redo stack is cleared.
		history.Redo.Clear();
	}
	private static unsafe void End(GridHead* g, uint x, uint y, uint w, uint h)
	{
		if (g->Undo != null) Raise(g, g->Undo->EndTag, g->Undo->End, x, y, w, h);
	}
	private static unsafe bool Step(GridHead* g, List<double[]> from, List<double[]> to)
	{
		if (from.Count == 0) return false;
		// Begin reports the size before the step, while End, read after Load, reports the size
		// after it.
		Raise(g, g->Undo->BeginTag, g->Undo->Begin, 0, 0, g->W, g->H);
		// The current state moves to the other stack so that this step can be reversed.
		Push(to, Save(g), History(g).Max);
		// The newest state is restored and then popped.
		Load(g, from[from.Count - 1]);
		from.RemoveAt(from.Count - 1);
		Raise(g, g->Undo->EndTag, g->Undo->End, 0, 0, g->W, g->H);
		return true;
	}
	internal static unsafe partial bool UndoableBinaryGridCanUndo(UndoableBinaryGridNative* target) { return History((GridHead*)target).Undo.Count > 0; }
	internal static unsafe partial bool UndoableBinaryGridCanRedo(UndoableBinaryGridNative* target) { return History((GridHead*)target).Redo.Count > 0; }
	internal static unsafe partial bool UndoableBinaryGridUndo(UndoableBinaryGridNative* target)
	{
		GridHistory h = History((GridHead*)target);
		return Step((GridHead*)target, h.Undo, h.Redo);
	}
	internal static unsafe partial bool UndoableBinaryGridRedo(UndoableBinaryGridNative* target)
	{
		GridHistory h = History((GridHead*)target);
		return Step((GridHead*)target, h.Redo, h.Undo);
	}
	/// <summary>
	/// Steps until the stack is empty, and each step raises its own begin and end events.
	/// </summary>
	internal static unsafe partial void UndoableBinaryGridUndoAll(UndoableBinaryGridNative* target) { while (UndoableBinaryGridUndo(target)) { } }
	internal static unsafe partial void UndoableBinaryGridRedoAll(UndoableBinaryGridNative* target) { while (UndoableBinaryGridRedo(target)) { } }

	//
	// Triangles: cell (X, Y) of side Inc nodes; triangle 0 is (X,Y) (X+Inc,Y) (X+Inc,Y+Inc), 1 is (X,Y) (X+Inc,Y+Inc) (X,Y+Inc)
	//
	internal static unsafe partial NodeTriangleIteratorNative* Construct(NodeTriangleIteratorNative* iterator, BinaryGridNative* grid, int column, int row, int increment, int triangle)
	{
		// grid, x, y, inc, tri
		*(NodeTriangleHead*)iterator = new NodeTriangleHead { G = (GridHead*)grid, X = column, Y = row, Inc = increment, Tri = triangle };
		return iterator;
	}
	/// <summary>
	/// Built without arguments, the iterator keeps whatever the block holds; a zeroed block has a
	/// null grid, which IsNull reports.
	/// </summary>
	internal static unsafe partial NodeTriangleIteratorNative* Construct(NodeTriangleIteratorNative* iterator) { return iterator; }
	internal static unsafe partial bool IsValid(NodeTriangleIteratorNative* iterator)
	{
		NodeTriangleHead* t = (NodeTriangleHead*)iterator;
		GridHead* g = t->G;
		// The triangle must fit on the grid with a positive side.
		if (g == null || t->Inc <= 0 || t->X < 0 || t->Y < 0 || t->X + t->Inc >= g->W || t->Y + t->Inc >= g->H) return false;
		int w = (int)g->W, s = t->Inc, c = t->Y * w + t->X;
		// Both triangles share the diagonal corners c and c + s·W + s; the third corner is (X +
		// Inc, Y) for triangle 0 and (X, Y + Inc) for triangle 1.
		return g->Z[c] != UndefinedHeight && g->Z[c + s * w + s] != UndefinedHeight && g->Z[t->Tri == 0 ? c + s : c + s * w] != UndefinedHeight;
	}
	internal static unsafe partial bool IsNull(NodeTriangleIteratorNative* iterator) { return ((NodeTriangleHead*)iterator)->G == null; }
	internal static unsafe partial GridTriangleIteratorNative* Construct(GridTriangleIteratorNative* iterator, BinaryGridNative* grid, double resolution)
	{
		GridHead* g = (GridHead*)grid;
		*(TriangleIterHead*)iterator = new TriangleIterHead { G = g, Inc = Math.Max(1, (int)Math.Round(resolution / g->DX)) };
		return iterator;
	}
	// The next triangle of a valid cell at the iterator's resolution; a null node iterator after the last.
	internal static unsafe partial NodeTriangleIteratorNative* Next(GridTriangleIteratorNative* iterator, NodeTriangleIteratorNative* nodeIterator)
	{
		TriangleIterHead* t = (TriangleIterHead*)iterator;
		// The loops resume from the stored position, so each call continues where the last one
		// stopped, and X restarts at 0 on each new row.
		for (; t->Y + t->Inc < t->G->H; t->Y += t->Inc, t->X = 0)
			for (; t->X + t->Inc < t->G->W; t->X += t->Inc)
				if (Cell(t->G, t->X, t->Y, t->Inc))
				{
					Construct(nodeIterator, (BinaryGridNative*)t->G, t->X, t->Y, t->Inc, t->Tri);
					// After triangle 1 the cell is done and X moves on; after triangle 0, the same
					// cell comes back on the next call for triangle 1.
					if (++t->Tri == 2) { t->Tri = 0; t->X += t->Inc; }
					return nodeIterator;
				}
		((NodeTriangleHead*)nodeIterator)->G = null;
		return nodeIterator;
	}
	internal static unsafe partial long SizeCalc(GridTriangleIteratorNative* iterator)
	{
		TriangleIterHead* t = (TriangleIterHead*)iterator;
		long n = 0;
		for (int y = 0; y + t->Inc < t->G->H; y += t->Inc)
			for (int x = 0; x + t->Inc < t->G->W; x += t->Inc)
				if (Cell(t->G, x, y, t->Inc)) n += 2;
		return n;
	}

	//
	// Cell and vertex iterators, regions, checks: the state their constructors are given
	//
	internal static unsafe partial GridCellsIteratorNative* Construct(GridCellsIteratorNative* iterator, BinaryGridNative* grid)
	{
		*(BinaryGridNative**)iterator = grid;
		return iterator;
	}
	internal static unsafe partial GroupedCellsIteratorNative* Construct(GroupedCellsIteratorNative* iterator, BinaryGridNative* grid, uint groupSize)
	{
		*(BinaryGridNative**)iterator = grid;
		*(uint*)((byte*)iterator + 8) = groupSize;
		return iterator;
	}
	internal static unsafe partial IterGridVerticesNative* CreateIterGridVertices(IterGridVerticesNative* iterator, BinaryGridNative* grid)
	{
		*(BinaryGridNative**)iterator = grid;
		return iterator;
	}
	internal static unsafe partial SlopeCheckNative* Construct(SlopeCheckNative* check, SlopeCheckNative.NativeSlopeCalcMethod method)
	{
		*(int*)check = (int)method;
		return check;
	}
	// Region block: grid, first column and row, columns and rows; (ix, iy) counts from its first node.
	internal static unsafe partial bool SetHeight(GridRegionNative* region, uint column, uint row, double value)
	{
		RegionHead* r = (RegionHead*)region;
		// Column and row are checked against the region first and then against the grid, so a
		// region reaching past the grid edge cannot write outside it.
		if (column >= r->W || row >= r->H) return false;
		uint x = r->X + column, y = r->Y + row;
		if (x >= r->G->W || y >= r->G->H) return false;
		// Begin and End act on the grid itself, so region edits go into the undo history of the
		// grid.
		Begin(r->G, x, y, 1, 1);
		r->G->Z[y * r->G->W + x] = value;
		End(r->G, x, y, 1, 1);
		return true;
	}
	// Condition block: int CHECK_VALUE_EQ flags, then the double reference value at offset 8.
	internal static unsafe bool CompareToRefValue(NativeBlock24S* condition, double value)
	{
		// Flag bits are 1 for greater, 2 for less and 4 for equal, and set bits are combined with
		// OR; for example, 5 tests value >= reference.
		int eq = *(int*)condition;
		double reference = *(double*)((byte*)condition + 8);
		return ((eq & 1) != 0 && value > reference) || ((eq & 2) != 0 && value < reference) || ((eq & 4) != 0 && value == reference);
	}
}
