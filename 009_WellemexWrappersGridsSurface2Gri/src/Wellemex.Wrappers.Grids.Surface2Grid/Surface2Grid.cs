using System;
using System.Runtime.CompilerServices;

using Wellemex.Interop.Grids;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;

namespace Wellemex.Wrappers.Grids
{
   /// <summary>
   /// Provides methods for grids to allow the conversion from a
   /// <see cref="Wellemex.Wrappers.Surfaces.Surface"/>.
   /// </summary>
   public static class Surface2Grid
   {
      /// <summary>
      /// Assigns a grid the heights from the given surface.
      /// </summary>
      /// <param name="grid">The grid.</param>
      /// <param name="surf">A surface whose point heights are to be assigned to the grid.</param>
      /// <param name="progressIndicator">A progress indicator object.</param>
      /// <returns>
      /// Returns true if the conversion was successful, returns false if the conversion
      /// was not successful or if the grid or the surface is null.
      /// </returns>
      public static unsafe Boolean SetGridHeightsFromSurface(BinaryGrid grid, Surface surf, ProgressIndicator progressIndicator)
      {
         Boolean retVal;

         if (grid == null)
         {
            retVal = false;
         }
         else if (surf == null)
         {
            retVal = false;
         }
         else
         {
            IntPtr naPInProgressIndicator = progressIndicator != null ? progressIndicator.GetNativePtr() : IntPtr.Zero;
            IntPtr naPInSurface = surf.GetNativePtr();
            IntPtr naPInOutGrid = grid.GetNativePtr();
            retVal = NativeGrids.SetGridHeightsFromSurface(
               naPInOutGrid.ToPointer(),
               naPInSurface.ToPointer(),
               naPInProgressIndicator.ToPointer());
         }

         return retVal;
      }

      /// <summary>
      /// Assigns a grid the heights from the given surface.
      /// </summary>
      /// <param name="grid">The grid.</param>
      /// <param name="surf">A surface whose point heights are to be assigned to the grid.</param>
      /// <returns>
      /// Returns true if the conversion was successful, returns false if the conversion
      /// was not successful or if the grid or the surface is null.
      /// </returns>
      public static unsafe Boolean SetGridHeightsFromSurface(BinaryGrid grid, Surface surf)
      {
         Boolean retVal;

         if (grid == null)
         {
            retVal = false;
         }
         else if (surf == null)
         {
            retVal = false;
         }
         else
         {
            IntPtr naPInSurface = surf.GetNativePtr();
            IntPtr naPInOutGrid = grid.GetNativePtr();
            retVal = NativeGrids.SetGridHeightsFromSurface(
               naPInOutGrid.ToPointer(),
               naPInSurface.ToPointer(),
               null);
         }

         return retVal;
      }

      /// <summary>
      /// Converts a surface to a grid.
      /// </summary>
      /// <param name="surf">A surface whose points are to be converted to grid points.</param>
      /// <param name="cellSize">The grid cell size.</param>
      /// <param name="progressIndicator">A progress indicator object.</param>
      /// <returns>
      /// A grid whose heights have been set from the heights of the points in the
      /// given surface, if the conversion succeeded; otherwise, null.
      /// </returns>
      public static unsafe BinaryGrid ConvertSurface2Grid(Surface surf, Double cellSize, ProgressIndicator progressIndicator)
      {
         BinaryGrid retGrid = new BinaryGrid();
         IntPtr naPInProgressIndicator = progressIndicator != null ? progressIndicator.GetNativePtr() : IntPtr.Zero;
         IntPtr naPInSurface = surf.GetNativePtr();
         IntPtr naPOutGrid = retGrid.GetNativePtr();

         if (NativeGrids.ConvertSurface2Grid(
            naPInSurface.ToPointer(),
            cellSize,
            naPOutGrid.ToPointer(),
            naPInProgressIndicator.ToPointer()))
         {
            return retGrid;
         }
         else 
         {
            return null;
         }
      }

      /// <summary>
      /// Converts a surface to a grid.
      /// </summary>
      /// <param name="surf">A surface whose points are to be converted to grid points.</param>
      /// <param name="cellSize">The grid cell size.</param>
      /// <returns>
      /// A grid whose heights have been set from the heights of the points in the
      /// given surface, if the conversion succeeded; otherwise, <c>null</c>.
      /// </returns>
      public static unsafe BinaryGrid ConvertSurface2Grid(Surface surf, Double cellSize)
      {
         BinaryGrid retGrid = new BinaryGrid();
         IntPtr naPInSurface = surf.GetNativePtr();
         IntPtr naPOutGrid = retGrid.GetNativePtr();

         if (NativeGrids.ConvertSurface2Grid(
            naPInSurface.ToPointer(),
            cellSize,
            naPOutGrid.ToPointer(),
            null))
         {
            return retGrid;
         }
         else
         {
            return null;
         }
      }
   }
}
