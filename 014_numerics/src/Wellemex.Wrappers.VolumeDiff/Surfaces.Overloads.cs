using System;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class Surfaces
    {
        // Both surfaces become grids on one lattice (surf1's bounds at the configuration's cell size, offset 16), then
        // the grids' difference. Null when the two share no cell.
        unsafe public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, Surface surf1, Surface surf2,
            ResultGrid resultGrid, ProgressIndicator progressIndicator)
        {
            // The cell size is the configuration's double at offset 16.
            double cellSize = ((double*)config.GetNativePtr().ToPointer())[2];
            using (BinaryGrid grid1 = Surface2Grid.ConvertSurface2Grid(surf1, cellSize, progressIndicator))
            {
                // Null when surf1 cannot be gridded.
                if (grid1 == null)
                    return (null);
                GridHead* g = (GridHead*)grid1.GetNativePtr().ToPointer();
                // grid2 copies grid1's origin, spacing and dimensions, so the two grids compare
                // cell by cell.
                using (BinaryGrid grid2 = new BinaryGrid(g->OX, g->OY, g->DX, g->DY, g->W, g->H))
                {
                    if (!Surface2Grid.SetGridHeightsFromSurface(grid2, surf2, progressIndicator))
                        return (null);
                    // Both grids are disposed once the comparison returns.
                    return BinaryGrids.VolumeDiffBinaryGrids(config, grid1, grid2, resultGrid, progressIndicator);
                }
            }
        }

        // The surfaces from two surface files (009's Surface.Load); null when one is missing or unreadable.
        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, String surf1Filepath, String surf2Filepath,
            ResultGrid resultGrid, ProgressIndicator progressIndicator)
        {
            // FromFiles disposes both loaded surfaces and turns file errors into null.
            return VolumeFiles.FromFiles(Surface.Load, surf1Filepath, surf2Filepath,
                (surf1, surf2) => VolumeDiffSurfaces(config, surf1, surf2, resultGrid, progressIndicator));
        }
    }
}
