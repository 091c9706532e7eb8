/*
 * Tests the binary grid wrapper, reading its native block directly through the helpers below. It
 * covers construction and resizing, merging, counts and areas, height edits, smoothing and peak
 * removal, hole filling, and contour and box edits. It also covers resampling, undo with edit
 * events, the triangle iterator, and small checks of conditions, regions and iterator wrappers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.Grids.Conditionals;
using Wellemex.Wrappers.Grids.Region;
using Wellemex.Wrappers.IO;
using Xunit;

public class GridsTests
{
	/// <summary>
	/// The grid's undefined height, the same value UndefinedHeight reports.
	/// </summary>
	const double U = -9999.0;

	// The native grid block: origin, delta (doubles at 0..31), width and height (uints at 32, 36), heights pointer at 40.
	static uint Width(BinaryGrid g) { return (uint)Marshal.ReadInt32(g.GetNativePtr(), 32); }
	static uint Height(BinaryGrid g) { return (uint)Marshal.ReadInt32(g.GetNativePtr(), 36); }
	static double OriginX(BinaryGrid g) { return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(g.GetNativePtr(), 0)); }
	static double Z(BinaryGrid g, int i, int j)
	{
		// Heights are stored row by row, with node (i, j) at j × width + i.
		return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Marshal.ReadIntPtr(g.GetNativePtr(), 40), (int)(j * Width(g) + i) * 8));
	}

	static BinaryGrid Grid(uint w, uint h, Func<int, int, double> z)
	{
		// Origin (0, 0) and spacing 1, so node indices equal coordinates.
		var g = new BinaryGrid(0, 0, 1, 1, w, h);
		for (int j = 0; j < h; j++)
			for (int i = 0; i < w; i++)
				g.SetHeight(i, j, z(i, j));
		return g;
	}

	[Fact]
	public void GridsAreCreatedAndRedimensioned()
	{
		using (var g = new BinaryGrid(10, 20, 2, 0.5, 18.0, 21.0))
		{
			// Spacing 2 from x 10 to 18 gives 5 columns; spacing 0.5 from y 20 to 21 gives 3 rows.
			Assert.Equal(5u, Width(g));
			Assert.Equal(3u, Height(g));
			Assert.Equal(0, g.ValidHeightsCount());
			Assert.Equal(-9999.0, g.UndefinedHeight());
			// Integer counts build 4 × 2 nodes starting at x = 0.25.
			g.Build(0.25, 0, 1, 1, 4, 2);
			Assert.Equal(8, (int)(Width(g) * Height(g)));
			g.SetHeight(0.25, 0, 3);
			g.SetHeight(1.25, 0, 5);
			// Nodes at 0.25 and 1.25 hold 3 and 5. Moving the origin to 0 puts node 1 at x = 1,
			// interpolated to 3 + 0.75 × 2 = 4.5.
			Assert.True(g.RoundedOrigin());
			Assert.Equal(0, OriginX(g));
			Assert.Equal(4.5, Z(g, 1, 0), 9);
			// The origin is already rounded, so nothing changes.
			Assert.False(g.RoundedOrigin());
		}
		using (var plane = Grid(3, 3, (i, j) => i + 2 * j))
		using (var g = new BinaryGrid())
		{
			Assert.Equal(0, g.ValidCellsCount());
			g.Resize(plane, 0.5, 0.5);
			// The plane spans 0 to 2, so spacing 0.5 gives 5 columns.
			Assert.Equal(5u, Width(g));
			// Node (3, 1) lies at (1.5, 0.5) on the plane i + 2j.
			Assert.Equal(1.5 + 2 * 0.5, Z(g, 3, 1), 9);
		}
	}

	[Fact]
	public void MergeTakesTheCriterionOnTheOverlapAndKeepsUndefinedOut()
	{
		using (var a = Grid(3, 3, (i, j) => 1))
		using (var b = new BinaryGrid(1, 1, 1, 1, 3u, 3u))
		using (var r = new BinaryGrid())
		{
			// b covers 1 to 3 on both axes and leaves (2, 2) undefined.
			for (int j = 1; j < 4; j++)
				for (int i = 1; i < 4; i++)
					if (i != 2 || j != 2) b.SetHeight(i, j, 2);
			Assert.True(r.Merge(a, b, BinaryGrid.MERGE_CRITERIA.kMin));
			// On the overlap, kMin takes a's 1.
			Assert.Equal(1, Z(r, 1, 1));
			// Merging in place grows a to cover 0 to 3.
			Assert.True(a.Merge(b, BinaryGrid.MERGE_CRITERIA.kMax));
			Assert.Equal(4u, Width(a));
			Assert.Equal(2, Z(a, 1, 1));
			// Where b is undefined, a's value is kept.
			Assert.Equal(1, Z(a, 2, 2));
			Assert.Equal(2, Z(a, 3, 3));
			// (0, 3) lies in neither grid.
			Assert.Equal(U, Z(a, 0, 3));
			// a's 9 nodes plus the 5 defined nodes of b outside a give 14.
			Assert.Equal(14, a.ValidHeightsCount());
		}
		using (var e1 = new BinaryGrid())
		using (var e2 = new BinaryGrid())
			Assert.False(e1.Merge(e2));
	}

	[Fact]
	public void StatisticsCountValidCellsAndAreas()
	{
		using (var g = Grid(3, 3, (i, j) => i))
		{
			// 3 × 3 nodes make 4 cells, and each cell rises 1 across, so its 3D area is √2.
			Assert.Equal(4, g.ValidCellsCount());
			Assert.Equal(9, g.ValidHeightsCount());
			Assert.Equal(4.0, g.Area2D(), 9);
			Assert.Equal(4 * Math.Sqrt(2), g.Area3D(), 9);
			g.SetHeight(0, 0, U);
			// One undefined corner removes its cell from both the count and the area.
			Assert.Equal(3, g.ValidCellsCount());
			Assert.Equal(3 * Math.Sqrt(2), g.Area3D(), 9);
		}
	}

	[Fact]
	public void HeightEditsChangeDefinedNodes()
	{
		using (var g = Grid(3, 1, (i, j) => i))
		using (var other = Grid(4, 2, (i, j) => 7))
		{
			// Column 5 is outside a grid 3 nodes wide.
			Assert.False(g.SetHeight(5, 0, 1));
			using (var empty = new BinaryGrid())
			{
				Assert.False(empty.SetHeight(0, 0, 1));
				// An empty grid accepts no height and has no origin to round.
				Assert.False(empty.RoundedOrigin());
				Assert.Equal(0, OriginX(empty));
			}
			g.ScaleHeights(10);
			g.OffsetHeight(1);
			// 0, 1, 2 scaled by 10 and raised by 1 give 1, 11, 21.
			Assert.Equal(21, Z(g, 2, 0));
			g.SetHeightsLessThan(5, 0);
			g.SetHeightsGreaterThan(20, 30);
			// 1 is below 5 and becomes 0; 21 is above 20 and becomes 30.
			Assert.Equal(new[] { 0.0, 11, 30 }, new[] { Z(g, 0, 0), Z(g, 1, 0), Z(g, 2, 0) });
			// The two heights outside 5 to 20 are removed and counted.
			Assert.Equal(2u, g.FilterHeights(5, 20));
			g.FillUndefinedHeights(other);
			// The removed nodes take the other grid's 7.
			Assert.Equal(new[] { 7.0, 11, 7 }, new[] { Z(g, 0, 0), Z(g, 1, 0), Z(g, 2, 0) });
		}
		using (var g = new BinaryGrid(0, 0, 1, 1, 5u, 5u))
		using (var other = Grid(5, 5, (i, j) => 3))
		{
			g.SetHeight(2, 2, 1);
			// A defined node with no defined neighbours is removed.
			Assert.Equal(1u, g.RemoveIsolatedVertices());
			g.SetHeight(2, 2, 1);
			g.IncreaseContour(other);
			// The centre keeps 1 and its 8 neighbours take 3 from the other grid; nodes further
			// out stay undefined.
			Assert.Equal(9, g.ValidHeightsCount());
			Assert.Equal(3, Z(g, 1, 1));
			Assert.Equal(U, Z(g, 0, 0));
			Assert.Equal(0u, g.RemoveIsolatedVertices());
		}
	}

	[Fact]
	public void SmoothLowersAndRemovePeaksRemovesASpike()
	{
		using (var g = Grid(5, 5, (i, j) => i == 2 && j == 2 ? 10 : 1))
		using (var progress = new ProgressIndicator())
		{
			Assert.True(g.Smooth(1, 1, BinaryGrid.SMOOTH_FILTER.kOnlyCut, progress));
			// The 3 × 3 mean at the spike is (8 + 10) / 9 = 2. kOnlyCut lowers the spike and
			// leaves (1, 1) alone, since its mean is above 1.
			Assert.Equal(2, Z(g, 2, 2), 9);
			Assert.Equal(1, Z(g, 1, 1));
			Assert.Equal(1.0, progress.Progress);
			Assert.True(g.Smooth(1));
			// Without the filter, (1, 1) averages the 2 at the centre with eight 1s.
			Assert.Equal(10 / 9.0, Z(g, 1, 1), 9);
			Assert.Equal(1, Z(g, 0, 0));
		}
		using (var g = Grid(5, 5, (i, j) => i == 2 && j == 2 ? 10 : 1))
		{
			// The spike stands 9 above its neighbours: with 20 it stays, and with 5 it is removed
			// and flattened to 1.
			Assert.Equal(0u, g.RemovePeaks(1, 20, 1));
			Assert.Equal(1u, g.RemovePeaks(1, 5, 2, null));
			Assert.Equal(1, Z(g, 2, 2));
		}
	}

	[Fact]
	public void FillHolesFillsInteriorHolesOnly()
	{
		using (var g = Grid(6, 5, (i, j) => i + j))
		using (var progress = new ProgressIndicator())
		{
			g.SetHeight(2, 2, U);
			g.SetHeight(3, 2, U);
			g.SetHeight(0, 4, U);
			g.SetHeight(1, 4, U);
			// The two adjacent interior nodes are filled from the plane i + j, and the two border
			// nodes stay undefined; the count is of filled nodes.
			Assert.Equal(2, g.FillHoles(progress));
			Assert.Equal(4, Z(g, 2, 2), 9);
			Assert.Equal(5, Z(g, 3, 2), 9);
			Assert.Equal(U, Z(g, 0, 4));
			Assert.Equal(1.0, progress.Progress);
			// Nothing is left to fill.
			Assert.Equal(0, g.FillHoles());
		}
	}

	[Fact]
	public void ContourAndBoxEditsTouchTheNodesInsideOnly()
	{
		// The square encloses the four nodes with i and j in 1..2.
		double[] square = { 0.5, 0.5, 2.5, 0.5, 2.5, 2.5, 0.5, 2.5 };
		using (var g = Grid(4, 4, (i, j) => i * j))
		{
			Assert.True(g.SetHeightsInContour(square, BinaryGrid.CONTOUR_OPERATION.kSetToFixHeight, 9));
			// The four inner nodes become 9, and the other twelve keep i × j.
			Assert.Equal(4 * 9 + (0 + 0 + 0 + 0 + 0 + 0 + 0 + 3 + 6 + 3 + 6 + 9), SumOf(g));
			Assert.True(g.SetHeightsInContour(square, BinaryGrid.CONTOUR_OPERATION.kSetToMinHeight));
			// All inner nodes are already 9, so their minimum is 9.
			Assert.Equal(9, Z(g, 2, 2));
		}
		using (var g = Grid(4, 4, (i, j) => i == 2 && j == 2 ? 100 : 2 * i + j))
		{
			Assert.True(g.SetHeightsInContour(square, BinaryGrid.CONTOUR_OPERATION.kSetToAvgHeight, 0));
			// The average includes the 100 spike.
			Assert.Equal((3 + 5 + 4 + 100) / 4.0, Z(g, 1, 1), 9);
			g.SetHeight(1, 1, 3); g.SetHeight(2, 1, 5); g.SetHeight(1, 2, 4); g.SetHeight(2, 2, 10);
			Assert.True(g.SetHeightsInContour(square, BinaryGrid.CONTOUR_OPERATION.kMakeRegularSurface));
			// The least-squares plane through 3, 5, 4, 10 has mean 5.5 and slopes of 4 in i and 3
			// in j, giving 2, 6, 5, 9.
			Assert.Equal(new[] { 2.0, 6, 5, 9 }, new[] { Z(g, 1, 1), Z(g, 2, 1), Z(g, 1, 2), Z(g, 2, 2) });
			Assert.True(g.RemoveContour(square));
			// The four inner nodes are cleared.
			Assert.Equal(12, g.ValidHeightsCount());
			Assert.True(g.RemoveRegion(-1, -1, 0.5, 3));
			// The box from x -1 to 0.5 holds column 0, four more nodes.
			Assert.Equal(8, g.ValidHeightsCount());
			// Two points make no contour.
			Assert.False(g.RemoveContour(new double[] { 0, 0, 1, 1 }));
		}
	}

	static double SumOf(BinaryGrid g)
	{
		double s = 0;
		for (int j = 0; j < Height(g); j++)
			for (int i = 0; i < Width(g); i++)
				s += Z(g, i, j);
		return s;
	}

	[Fact]
	public void ResampleOfAPlaneStaysOnThePlane()
	{
		using (var plane = Grid(5, 5, (i, j) => 2 * i - j + 1))
		using (var progress = new ProgressIndicator())
		using (var r = BinaryGrid.Resample(plane, 0.5, 0.25, 0.5, 0.5, 3.5, 3.75, progress))
		using (var d = BinaryGrid.Resample(plane, 3, 3, 0.5, 0.5, 4u, 4u))
		{
			Assert.Equal(7u, Width(r));
			Assert.Equal(8u, Height(r));
			// Origin (0.5, 0.25) and spacing 0.5 up to (3.5, 3.75) give 7 × 8 nodes; node (4, 3)
			// lies at (2.5, 1.75).
			Assert.Equal(2 * 2.5 - 1.75 + 1, Z(r, 4, 3), 9);
			Assert.Equal(1.0, progress.Progress);
			// From origin (3, 3), node (3, 3) falls at 4.5, beyond the plane's extent of 4.
			Assert.Equal(U, Z(d, 3, 3));
			Assert.Equal(2 * 3.5 - 3.5 + 1, Z(d, 1, 1), 9);
			// Zero columns give no grid.
			Assert.Null(BinaryGrid.Resample(plane, 0, 0, 0.5, 0.5, 0u, 4u));
		}
	}

	[Fact]
	public void UndoRestoresHeightsAndEditionEventsCarryTheWindow()
	{
		using (var g = new UndoableBinaryGrid(0, 0, 1, 1, 4u, 3u, 2))
		{
			var events = new List<string>();
			g.EditionBegins += (s, e) => events.Add("begin " + e.FromX + "," + e.FromY + " " + e.Width + "x" + e.Height);
			g.EditionEnds += (s, e) => events.Add("end " + e.FromX + "," + e.FromY + " " + e.Width + "x" + e.Height);
			Assert.False(g.CanUndo());
			g.SetHeight(2, 1, 5);
			// A single-node edit reports its one-node window before and after.
			Assert.Equal(new[] { "begin 2,1 1x1", "end 2,1 1x1" }, events);
			g.OffsetHeight(1);
			g.ScaleHeights(2);
			// (5 + 1) × 2 = 12.
			Assert.Equal(12, Z(g, 2, 1));
			Assert.True(g.Undo());
			Assert.Equal(6, Z(g, 2, 1));
			// Whole-grid edits report the full 4 × 3 window.
			Assert.Equal("end 0,0 4x3", events[events.Count - 1]);
			Assert.True(g.CanRedo());
			g.UndoAll();
			// Of the three edits, only the last two can be undone, which leaves the 5 from
			// SetHeight.
			Assert.Equal(5, Z(g, 2, 1));
			Assert.False(g.Undo());
			g.RedoAll();
			Assert.Equal(12, Z(g, 2, 1));
			// Redo is exhausted at the end.
			Assert.False(g.Redo());
		}
		var plain = Grid(2, 2, (i, j) => 1);
		using (var g = new UndoableBinaryGrid(plain))
		{
			g.SetHeight(0, 0, 4);
			g.Undo();
			Assert.Equal(4, g.ValidHeightsCount());
			// Undo also works on a grid built from an existing one.
			Assert.Equal(1, Z(g, 0, 0));
		}
	}

	[Fact]
	public void TriangleIteratorYieldsTwoPerValidCell()
	{
		using (var g = Grid(5, 5, (i, j) => 1))
		{
			g.SetHeight(0, 0, U);
			using (var it = new IteratorGridTriangle(g, 1))
			{
				// One of the 16 cells loses its corner (0, 0), so 15 cells give 30 triangles.
				Assert.Equal(30, it.ExpectedTriangleCount());
				int n = 0;
				for (var node = it.Next(); !node.IsNull(); node = it.Next(), n++)
				{
					Assert.True(node.IsValid());
					node.Dispose();
				}
				Assert.Equal(30, n);
			}
			// a second Dispose (the using's) frees nothing again
			using (var it = new IteratorGridTriangle(g, 2))
			{
				// Step 2 groups the nodes into 4 cells; the one holding (0, 0) drops, leaving 3
				// cells and 6 triangles.
				Assert.Equal(6, it.ExpectedTriangleCount());
				it.Dispose();
			}
			using (var node = new IteratorNodeGridTriangle(g, 0, 0, 1, 1))
			{
				// The node's cell touches the undefined node (0, 0).
				Assert.False(node.IsValid());
				node.Dispose();
			}
			using (var node = new IteratorNodeGridTriangle())
				Assert.True(node.IsNull());
		}
	}

	[Fact]
	public void ChecksConditionsAndRegionsDoWhatTheirCallsOffer()
	{
		// condition block: CHECK_VALUE_EQ flags, reference value at 8
		IntPtr block = Marshal.AllocHGlobal(24);
		Marshal.WriteInt32(block, (int)(CHECK_VALUE_EQ.EQ_ABOVE | CHECK_VALUE_EQ.EQ_EQUAL));
		Marshal.WriteInt64(block, 8, BitConverter.DoubleToInt64Bits(2.0));
		using (var condition = new GridCheckCondition(block, true))
		{
			Assert.Equal(CHECK_VALUE_EQ.EQ_ABOVE | CHECK_VALUE_EQ.EQ_EQUAL, condition.Eq());
			// The flags make the condition "at least 2".
			Assert.True(condition.CompareToRefValue(2));
			Assert.True(condition.CompareToRefValue(3));
			Assert.False(condition.CompareToRefValue(1));
		}
		using (var g = new BinaryGrid(0, 0, 1, 1, 4u, 4u))
		{
			// region block: grid, first column and row, columns and rows
			IntPtr r = Marshal.AllocHGlobal(24);
			Marshal.WriteIntPtr(r, g.GetNativePtr());
			// The region starts at column 1, row 2, and is 2 columns wide and 1 row high.
			Marshal.WriteInt32(r, 8, 1); Marshal.WriteInt32(r, 12, 2); Marshal.WriteInt32(r, 16, 2); Marshal.WriteInt32(r, 20, 1);
			using (var region = new GridRegion(r, true))
			{
				// Region node (1, 0) is grid node (2, 2).
				Assert.True(region.SetHeight(1, 0, 8));
				// Row 1 is outside the region's single row.
				Assert.False(region.SetHeight(0, 1, 8));
			}
			Assert.Equal(8, Z(g, 2, 2));
			new SlopeCheck(SlopeCheck.SLOPE_CALC_METHOD.kNS).Dispose();
			new CallbackCheck((BinaryGrid grid, uint ix, uint iy, out double val) => { val = ix; return true; }).Dispose();
			new IteratorGridCells(g).Dispose();
			new IteratorGridGroupedCells(g, 2).Dispose();
			var vertices = new IteratorGridVertices(g);
			vertices.Dispose();
			// A second Dispose is tolerated.
			vertices.Dispose();
		}
	}
}
