using System;
using Wellemex.Wrappers.Grids;

namespace Wellemex.Interop.Grids
{
   // The surface block (Surface.GetNativePtr()): point and triangle counts, points (x, y, z), triangles (a, b, c).
   internal unsafe struct SurfaceHead { public uint Points, Triangles; public double* Xyz; public int* Abc; }
   // The head of 006's grid block: origin, delta, nodes across and along, heights row after row.
   internal unsafe struct GridHead { public double OX, OY, DX, DY; public uint W, H; public double* Z; }

   /// <summary>
   /// The surface-to-grid natives: heights of grid nodes from the triangles of a surface.
   /// </summary>
   internal static unsafe class NativeGrids
   {
      private const double Eps = 1e-9;

      // Each node inside a triangle (edges included) takes the triangle's plane height there (barycentric);
      // other nodes keep theirs. False for a grid without nodes or a surface without triangles.
      internal static bool SetGridHeightsFromSurface(void* grid, void* surface, void* progress)
      {
         GridHead* g = (GridHead*)grid;
         SurfaceHead* s = (SurfaceHead*)surface;
         if (g == null || s == null || g->W == 0 || g->H == 0 || g->Z == null || s->Triangles == 0 || g->DX <= 0 || g->DY <= 0)
            return false;
         for (uint t = 0; t < s->Triangles; t++)
         {
            double* a = s->Xyz + 3 * s->Abc[3 * t], b = s->Xyz + 3 * s->Abc[3 * t + 1], c = s->Xyz + 3 * s->Abc[3 * t + 2];
            double det = (b[1] - c[1]) * (a[0] - c[0]) + (c[0] - b[0]) * (a[1] - c[1]);
            if (Math.Abs(det) < 1e-15) continue;
            int i0 = Math.Max(0, (int)Math.Ceiling((Math.Min(a[0], Math.Min(b[0], c[0])) - g->OX) / g->DX - Eps));
            int i1 = Math.Min((int)g->W - 1, (int)Math.Floor((Math.Max(a[0], Math.Max(b[0], c[0])) - g->OX) / g->DX + Eps));
            int j0 = Math.Max(0, (int)Math.Ceiling((Math.Min(a[1], Math.Min(b[1], c[1])) - g->OY) / g->DY - Eps));
            int j1 = Math.Min((int)g->H - 1, (int)Math.Floor((Math.Max(a[1], Math.Max(b[1], c[1])) - g->OY) / g->DY + Eps));
            for (int j = j0; j <= j1; j++)
               for (int i = i0; i <= i1; i++)
               {
                  double x = g->OX + i * g->DX, y = g->OY + j * g->DY;
                  double u = ((b[1] - c[1]) * (x - c[0]) + (c[0] - b[0]) * (y - c[1])) / det;
                  double v = ((c[1] - a[1]) * (x - c[0]) + (a[0] - c[0]) * (y - c[1])) / det;
                  double w = 1 - u - v;
                  if (u >= -Eps && v >= -Eps && w >= -Eps)
                     g->Z[j * g->W + i] = u * a[2] + v * b[2] + w * c[2];
               }
            if (progress != null) *(double*)progress = (t + 1.0) / s->Triangles;
         }
         if (progress != null) *(double*)progress = 1;
         return true;
      }

      // The grid becomes the lattice of cellSize over the surface's XY bounds (covering them), filled as above.
      internal static bool ConvertSurface2Grid(void* surface, double cellSize, void* grid, void* progress)
      {
         SurfaceHead* s = (SurfaceHead*)surface;
         if (s == null || grid == null || s->Points == 0 || !(cellSize > 0)) return false;
         double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
         for (uint p = 0; p < s->Points; p++)
         {
            double* xyz = s->Xyz + 3 * p;
            minX = Math.Min(minX, xyz[0]); maxX = Math.Max(maxX, xyz[0]);
            minY = Math.Min(minY, xyz[1]); maxY = Math.Max(maxY, xyz[1]);
         }
         uint w = (uint)Math.Ceiling((maxX - minX) / cellSize - Eps) + 1, h = (uint)Math.Ceiling((maxY - minY) / cellSize - Eps) + 1;
         new BinaryGrid(new IntPtr(grid)).Build(minX, minY, cellSize, cellSize, w, h);
         return SetGridHeightsFromSurface(grid, surface, progress);
      }
   }
}
