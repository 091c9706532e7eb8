/*
 * Compares two grids: the grid overload runs Module1.VolumeDiffGrids into a new output block, and
 * into a difference grid that is then written out when resultGrid names a path. The path overloads
 * read both grids through VolumeFiles.FromFiles and hand them to the grid overload. A false native
 * result or a file error while writing gives null, after the output block is disposed.
 */
using System;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class BinaryGrids
    {
        // The difference grid (grid2 - grid1 on grid1's lattice) goes to resultGrid.resultGridPath as an ESRI ASCII grid
        // when a path is given. Null when the two share no cell or the file can't be written.
        unsafe public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, BinaryGrid grid1, BinaryGrid grid2,
            ResultGrid resultGrid, ProgressIndicator progressIndicator)
        {
            // A null indicator becomes a null native pointer, and VolumeDiffGrids skips progress
            // reporting when it gets one.
            ProgressNative* pProgressIndicator_Native = progressIndicator != null ? (ProgressNative*)progressIndicator.GetNativePtr().ToPointer() : null;
            bool write = resultGrid != null && !String.IsNullOrEmpty(resultGrid.resultGridPath);
            // The difference grid is created only when it will be written; a using statement on a
            // null value is allowed and disposes nothing.
            using (BinaryGrid difference = write ? new BinaryGrid() : null)
            {
                VolumeDiffOutputData result = new VolumeDiffOutputData();
                bool val = Module1.VolumeDiffGrids((VolumeDiffConfigData*)config.GetNativePtr().ToPointer(), (GridNative*)grid1.GetNativePtr().ToPointer(),
                    (GridNative*)grid2.GetNativePtr().ToPointer(), (VolumeOutputNative*)result.GetNativePtr().ToPointer(),
                    write ? (GridNative*)difference.GetNativePtr().ToPointer() : null, pProgressIndicator_Native);
                try
                {
                    if (val && write)
                        VolumeFiles.WriteGrid(difference, resultGrid.resultGridPath);
                }
                catch (Exception e) when (VolumeFiles.IsFileError(e))
                {
                    // A failed write counts as a failed comparison, so the caller gets null even
                    // though the volumes were computed.
                    val = false;
                }
                if (val == true)
                    return (result);
                // The caller never receives this output block, so it is released here.
                result.Dispose();
                return (null);
            }
        }

        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, String grid1Filepath, String grid2Filepath,
            ProgressIndicator progressIndicator)
        {
            return VolumeDiffBinaryGrids(config, grid1Filepath, grid2Filepath, (ResultGrid)null, progressIndicator);
        }

        // The grids from two ESRI ASCII grid files; null when one is missing or unreadable.
        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, String grid1Filepath, String grid2Filepath,
            ResultGrid resultGrid, ProgressIndicator progressIndicator)
        {
            return VolumeFiles.FromFiles(VolumeFiles.ReadGrid, grid1Filepath, grid2Filepath,
                (grid1, grid2) => VolumeDiffBinaryGrids(config, grid1, grid2, resultGrid, progressIndicator));
        }
    }
}
