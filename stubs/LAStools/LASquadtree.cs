// Stand-in for LAStools' LASquadtree cell maths: outside code that can't be had here, linked into LASlib_CLI
// as the original was. Only the members LASlib_CLI's Module1 calls. The block keeps LASlib's layout: levels 0,
// cell_size 4, min_x 8, max_x 12, min_y 16, max_y 20 (floats), cells_x, cells_y, current_cell, sub_level 36,
// sub_level_index 40, level_offset[24] 44, coarser_indices, adaptive_alloc, adaptive 160, current_cells 168 (here
// the GCHandle of the list of cells the last intersection found), next_cell_index 176.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // get_cell_bounding_box(x, y, level): the box of the cell holding x, y at that level.
    internal static unsafe void CellBoundingBox(LASquadtree* quadtree, double x, double y, uint level, float* min, float* max)
    {
        LevelIndex(quadtree, x, y, level, min, max);
    }

    // get_level_index(x, y, level, min, max): two bits a level (1: east half, 2: north half), and the cell's box.
    internal static unsafe uint LevelIndex(LASquadtree* quadtree, double x, double y, uint level, float* min, float* max)
    {
        float* bounds = (float*)quadtree;
        float minX = bounds[2], maxX = bounds[3], minY = bounds[4], maxY = bounds[5];
        uint index = 0;
        for (; level > 0; level--)
        {
            float midX = (minX + maxX) / 2, midY = (minY + maxY) / 2;
            index <<= 2;
            if (x < midX) { maxX = midX; } else { minX = midX; index |= 1; }
            if (y < midY) { maxY = midY; } else { minY = midY; index |= 2; }
        }
        if (min != null) { min[0] = minX; min[1] = minY; }
        if (max != null) { max[0] = maxX; max[1] = maxY; }
        return index;
    }

    // get_level_index(x, y, level).
    internal static unsafe uint LevelIndex(LASquadtree* quadtree, double x, double y, uint level)
    {
        return LevelIndex(quadtree, x, y, level, null, null);
    }

    // get_cell_index(x, y, level): the level index moved past the cells of the coarser levels.
    internal static unsafe uint CellIndex(LASquadtree* quadtree, double x, double y, uint level)
    {
        uint* fields = (uint*)quadtree;
        return fields[11 + fields[9] + level] + (fields[10] << (int)(2 * level)) + LevelIndex(quadtree, x, y, level);
    }

    // get_cell_bounding_box(level_index, level) in single precision.
    internal static unsafe void CellBoundingBox(LASquadtree* quadtree, uint levelIndex, uint level, float* min, float* max)
    {
        double* box = stackalloc double[4];
        CellBox(quadtree, levelIndex, level, true, box);
        if (min != null) { min[0] = (float)box[0]; min[1] = (float)box[1]; }
        if (max != null) { max[0] = (float)box[2]; max[1] = (float)box[3]; }
    }

    // get_cell_bounding_box(level_index, level) in double precision.
    internal static unsafe void CellBoundingBox(LASquadtree* quadtree, uint levelIndex, uint level, double* min, double* max)
    {
        double* box = stackalloc double[4];
        CellBox(quadtree, levelIndex, level, false, box);
        if (min != null) { min[0] = box[0]; min[1] = box[1]; }
        if (max != null) { max[0] = box[2]; max[1] = box[3]; }
    }

    // Halves the tiling's box down the level index's two-bit steps; single rounds each middle to float.
    private static unsafe void CellBox(LASquadtree* quadtree, uint levelIndex, uint level, bool single, double* box)
    {
        float* bounds = (float*)quadtree;
        box[0] = bounds[2]; box[1] = bounds[4]; box[2] = bounds[3]; box[3] = bounds[5];
        for (; level > 0; level--)
        {
            uint step = (levelIndex >> (int)(2 * (level - 1))) & 3;
            for (int axis = 0; axis < 2; axis++)
            {
                double middle = (box[axis] + box[axis + 2]) / 2;
                box[(step >> axis & 1) != 0 ? axis : axis + 2] = single ? (float)middle : middle;
            }
        }
    }

    // intersect_rectangle: the cells at that level the rectangle overlaps.
    internal static unsafe uint IntersectRectangleAtLevel(LASquadtree* quadtree, double minX, double minY, double maxX, double maxY, uint level)
    {
        return Intersect(quadtree, minX, minY, maxX, maxY, level, null);
    }

    // intersect_tile: the square of that size from its lower left corner.
    internal static unsafe uint IntersectTileAtLevel(LASquadtree* quadtree, float lowerLeftX, float lowerLeftY, float size, uint level)
    {
        return Intersect(quadtree, lowerLeftX, lowerLeftY, (float)(lowerLeftX + size), (float)(lowerLeftY + size), level, null);
    }

    // intersect_circle: the circle's box narrows the search, each cell is then checked against the circle.
    internal static unsafe uint IntersectCircleAtLevel(LASquadtree* quadtree, double centerX, double centerY, double radius, uint level)
    {
        return Intersect(quadtree, centerX - radius, centerY - radius, centerX + radius, centerY + radius, level, new[] { centerX, centerY, radius });
    }

    private static unsafe uint Intersect(LASquadtree* quadtree, double minX, double minY, double maxX, double maxY, uint level, double[] circle)
    {
        IntPtr* slot = (IntPtr*)((byte*)quadtree + 168);
        if (*slot == IntPtr.Zero)
        {
            *slot = GCHandle.ToIntPtr(GCHandle.Alloc(new List<int>()));
        }
        List<int> cells = (List<int>)GCHandle.FromIntPtr(*slot).Target;
        cells.Clear();
        float* bounds = (float*)quadtree;
        if (maxX <= bounds[2] || !(minX <= bounds[3]) || maxY <= bounds[4] || !(minY <= bounds[5]))
        {
            return 0;
        }
        float* cell = stackalloc float[4];
        cell[0] = bounds[2]; cell[1] = bounds[3]; cell[2] = bounds[4]; cell[3] = bounds[5];
        Collect(quadtree, cells, minX, minY, maxX, maxY, circle, cell, level, 0);
        return (uint)cells.Count;
    }

    // Down to the level, into each quarter (cell: min x, max x, min y, max y) the search box reaches.
    private static unsafe void Collect(LASquadtree* quadtree, List<int> cells, double minX, double minY, double maxX, double maxY, double[] circle, float* cell, uint level, uint index)
    {
        if (level == 0)
        {
            if (circle == null || IntersectCircleWithRectangle(quadtree, circle[0], circle[1], circle[2], cell[0], cell[1], cell[2], cell[3]) != 0)
            {
                cells.Add((int)index);
            }
            return;
        }
        float midX = (cell[0] + cell[1]) / 2, midY = (cell[2] + cell[3]) / 2;
        float* child = stackalloc float[4];
        for (uint quarter = 0; quarter < 4; quarter++)
        {
            bool east = (quarter & 1) != 0, north = (quarter & 2) != 0;
            if ((east ? maxX <= midX : !(maxX <= midX || minX < midX)) || (north ? maxY <= midY : !(maxY <= midY || minY < midY)))
            {
                continue;
            }
            child[0] = east ? midX : cell[0]; child[1] = east ? cell[1] : midX;
            child[2] = north ? midY : cell[2]; child[3] = north ? cell[3] : midY;
            Collect(quadtree, cells, minX, minY, maxX, maxY, circle, child, level - 1, index << 2 | quarter);
        }
    }
}
