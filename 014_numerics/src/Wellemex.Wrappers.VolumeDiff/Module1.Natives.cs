using System;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.Volumes;

#pragma warning disable CS0649 // the fields are read from the blocks
// The head of 006's grid block: origin, delta, nodes across and along, heights row after row.
internal unsafe struct GridHead { public double OX, OY, DX, DY; public uint W, H; public double* Z; }
// The table of stations (ProfileResultNative): row count, rows of seven doubles (station, cut, fill and topsoil
// areas, then cut, fill and topsoil volumes from the previous station), capacity in rows.
internal unsafe struct ProfileHead { public ulong Count; public double* Rows; public ulong Capacity; }

internal static partial class Module1
{
    /// <summary>
    /// Undefined heights are found by exact comparison, so only this exact value counts as
    /// undefined.
    /// </summary>
    internal const double UndefinedHeight = -9999.0;
    /// <summary>
    /// 7 doubles per row, 56 bytes; Append sizes its storage from this.
    /// </summary>
    internal const int RowSize = 7;

    internal static unsafe void* NativeNew(ulong size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
        for (ulong i = 0; i < size; i++) p[i] = 0;
        return p;
    }
    internal static unsafe void NativeDelete(void* memory, ulong size) { if (memory != null) Marshal.FreeHGlobal((IntPtr)memory); }

    //
    // Configuration: CutFactor 1, no topsoil, cell size 1 for surfaces
    //
    internal static unsafe VolumeDiffConfigData* ConstructConfig(VolumeDiffConfigData* config)
    {
        // The config is read as three doubles: [0] CutFactor, [1] topsoil thickness, [2] cell
        // size.
        double* c = (double*)config;
        c[0] = 1.0;
        c[1] = 0.0;
        c[2] = 1.0;
        return config;
    }

    //
    // Volumes between two grids over the cells of grid1's lattice where both define all four corners (grid2 sampled
    // there): dz = z2 - z1, a cell's dz the mean of its corners; cut from the negative ones (times CutFactor), fill
    // from the positive ones, topsoil = thickness x the area of the cells that changed. resultGrid, when given, becomes
    // dz on grid1's lattice. False without a common cell.
    //
    internal static unsafe bool VolumeDiffGrids(VolumeDiffConfigData* config, GridNative* grid1, GridNative* grid2, VolumeOutputNative* output,
        GridNative* resultGrid, ProgressNative* progress)
    {
        if (config == null || grid1 == null || grid2 == null || output == null) return false;
        GridHead* g1 = (GridHead*)grid1;
        // Fewer than 2 nodes across or along leaves no cell.
        if (g1->W < 2 || g1->H < 2) return false;
        // Resampling onto grid1's lattice makes index n address the same node in both grids.
        using (BinaryGrid sampled = BinaryGrid.Resample(new BinaryGrid(new IntPtr(grid2)), g1->OX, g1->OY, g1->DX, g1->DY, g1->W, g1->H))
        {
            if (sampled == null) return false;
            GridHead* g2 = (GridHead*)sampled.GetNativePtr().ToPointer();
            uint w = g1->W, h = g1->H;
            var dz = new double[w * h];
            for (uint n = 0; n < dz.Length; n++)
                dz[n] = g1->Z[n] == UndefinedHeight || g2->Z[n] == UndefinedHeight ? UndefinedHeight : g2->Z[n] - g1->Z[n];
            if (resultGrid != null)
            {
                // Build sizes resultGrid to grid1's lattice before dz is copied into its heights.
                new BinaryGrid(new IntPtr(resultGrid)).Build(g1->OX, g1->OY, g1->DX, g1->DY, w, h);
                Marshal.Copy(dz, 0, (IntPtr)((GridHead*)resultGrid)->Z, dz.Length);
            }
            double cell = g1->DX * g1->DY, cut = 0, fill = 0, cutArea = 0, fillArea = 0, area = 0;
            // j and i run over cells, not nodes: a 3 by 3 grid has 4 cells.
            for (uint j = 0; j + 1 < h; j++)
            {
                for (uint i = 0; i + 1 < w; i++)
                {
                    double z00 = dz[j * w + i], z10 = dz[j * w + i + 1], z01 = dz[(j + 1) * w + i], z11 = dz[(j + 1) * w + i + 1];
                    if (z00 == UndefinedHeight || z10 == UndefinedHeight || z01 == UndefinedHeight || z11 == UndefinedHeight) continue;
                    // Example: corners -1, -1, 1 and 3 give a mean of 0.5, which adds 0.5 x cell
                    // to fill.
                    double mean = (z00 + z10 + z01 + z11) / 4;
                    area += cell;
                    // A mean of exactly 0 counts toward area but toward neither cut nor fill.
                    if (mean < 0) { cut -= mean * cell; cutArea += cell; }
                    else if (mean > 0) { fill += mean * cell; fillArea += cell; }
                }
                // Progress becomes the fraction of cell rows done and reaches 1 after the last
                // row; h is at least 2, so h - 1 is never 0.
                if (progress != null) *(double*)progress = (j + 1.0) / (h - 1);
            }
            // area stays 0 when every cell touches an undefined node.
            if (area == 0) return false;
            double* c = (double*)config, o = (double*)output;
            // Output layout: [0] topsoil volume, [1] cut x CutFactor, [2] fill, [3] cut area, [4]
            // fill area, [5] area with data.
            o[0] = c[1] * (cutArea + fillArea);
            o[1] = c[0] * cut;
            o[2] = fill;
            o[3] = cutArea;
            o[4] = fillArea;
            o[5] = area;
            return true;
        }
    }

    //
    // The table of stations
    //
    // The zeroed block is the empty table.
    internal static unsafe ProfileResultNative* ConstructProfileResult(ProfileResultNative* result) { return result; }
    /// <summary>
    /// Only the rows are freed; the head block belongs to whoever allocated it.
    /// </summary>
    internal static unsafe void Destruct(ProfileResultNative* result)
    {
        ProfileHead* p = (ProfileHead*)result;
        if (p->Rows != null) Marshal.FreeHGlobal((IntPtr)p->Rows);
    }
    internal static unsafe void Append(ProfileResultNative* result, double[] row)
    {
        ProfileHead* p = (ProfileHead*)result;
        // Capacity goes 0, 8, 16, 32 and so on; 8 rows take 8 x 7 x 8 = 448 bytes.
        if (p->Count == p->Capacity)
        {
            p->Capacity = Math.Max(8, 2 * p->Capacity);
            IntPtr bytes = (IntPtr)(long)(p->Capacity * RowSize * 8);
            // ReAllocHGlobal keeps the rows already stored, but may move them, so pointers from
            // Station go stale after a growing Append.
            p->Rows = (double*)(p->Rows == null ? Marshal.AllocHGlobal(bytes) : Marshal.ReAllocHGlobal((IntPtr)p->Rows, bytes));
        }
        // row must hold at least RowSize values; any past the seventh are ignored.
        Marshal.Copy(row, 0, (IntPtr)(p->Rows + p->Count * RowSize), RowSize);
        p->Count++;
    }

    // Row i's field
    private static unsafe double* Row(ProfileResultNative* result, ulong i)
    {
        ProfileHead* p = (ProfileHead*)result;
        // Bounded by Count, not Capacity, so slots past the last appended row are never read.
        if (i >= p->Count) throw new ArgumentOutOfRangeException("i", "No station has that index.");
        return p->Rows + i * RowSize;
    }
    // The field of the row at station pk; NOT_FOUND when no station is there.
    private static unsafe double At(ProfileResultNative* result, double pk, int field)
    {
        // A linear scan; the first station within 1e-6 of pk wins, so a later duplicate station is
        // never returned.
        for (ulong i = 0; i < Count(result); i++)
            if (Math.Abs(Row(result, i)[0] - pk) < 1e-6) return Row(result, i)[field];
        return VolumeDiffProfilesResult.NOT_FOUND;
    }
    private static unsafe double Sum(ProfileResultNative* result, int field)
    {
        double sum = 0;
        for (ulong i = 0; i < Count(result); i++) sum += Row(result, i)[field];
        return sum;
    }

    // station of row i
    internal static unsafe double* Station(ProfileResultNative* result, ulong i) { return Row(result, i); }
    // cut area
    internal static unsafe double CutArea(ProfileResultNative* result, ulong i) { return Row(result, i)[1]; }
    internal static unsafe double CutArea(ProfileResultNative* result, double pk) { return At(result, pk, 1); }
    internal static unsafe double CutArea(ProfileResultNative* result) { return Sum(result, 1); }
    // fill area
    internal static unsafe double FillArea(ProfileResultNative* result, ulong i) { return Row(result, i)[2]; }
    internal static unsafe double FillArea(ProfileResultNative* result, double pk) { return At(result, pk, 2); }
    internal static unsafe double FillArea(ProfileResultNative* result) { return Sum(result, 2); }
    // topsoil area; the total is the cut volume
    internal static unsafe double TopsoilArea(ProfileResultNative* result, ulong i) { return Row(result, i)[3]; }
    internal static unsafe double TopsoilArea(ProfileResultNative* result, double pk) { return At(result, pk, 3); }
    internal static unsafe double Cut(ProfileResultNative* result) { return Sum(result, 4); }
    // cut volume; the total is the fill volume
    internal static unsafe double Cut(ProfileResultNative* result, ulong i) { return Row(result, i)[4]; }
    internal static unsafe double Cut(ProfileResultNative* result, double pk) { return At(result, pk, 4); }
    internal static unsafe double Fill(ProfileResultNative* result) { return Sum(result, 5); }
    // fill volume
    internal static unsafe double Fill(ProfileResultNative* result, ulong i) { return Row(result, i)[5]; }
    internal static unsafe double Fill(ProfileResultNative* result, double pk) { return At(result, pk, 5); }
    // topsoil volume, its total, the row count
    internal static unsafe double Topsoil(ProfileResultNative* result, ulong i) { return Row(result, i)[6]; }
    internal static unsafe double Topsoil(ProfileResultNative* result, double pk) { return At(result, pk, 6); }
    internal static unsafe double Topsoil(ProfileResultNative* result) { return Sum(result, 6); }
    internal static unsafe ulong Count(ProfileResultNative* result) { return ((ProfileHead*)result)->Count; }
}
