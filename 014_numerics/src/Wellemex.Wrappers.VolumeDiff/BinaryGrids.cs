/*
 * Computes a volume difference between two binary grids by passing native pointers taken from the
 * managed wrappers to Module1.VolumeDiffGrids. The overload that takes a ProgressIndicator does
 * the work: it gets each wrapper's native pointer, creates a VolumeDiffOutputData for the native
 * call to fill, and returns it only when the call reports success. The overloads without a
 * ProgressIndicator forward a null one.
 */
using System;
using System.Runtime.ExceptionServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class BinaryGrids
    {
        #region --------VolumeDiffBinaryGrids--------

        /// <summary>
        /// Forwards with a null ProgressIndicator, so the caller gets no progress reporting.
        /// </summary>
        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, BinaryGrid grid1, BinaryGrid grid2)
        {
            ProgressIndicator progressIndicator = null;
            return VolumeDiffBinaryGrids(config, grid1, grid2, progressIndicator);
        }

        unsafe public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, BinaryGrid grid1, BinaryGrid grid2,
            ProgressIndicator progressIndicator)
        {
            ProgressNative* pProgressIndicator_Native;

            // A null indicator is allowed and is passed on as a null native pointer, but config,
            // grid1 and grid2 are dereferenced with no null check.
            if (progressIndicator != null)
            {
                IntPtr nativePtr = progressIndicator.GetNativePtr();
                pProgressIndicator_Native = (ProgressNative*)nativePtr.ToPointer();
            }
            else
                pProgressIndicator_Native = null;

            // The output object is created before the call so the native code can write its
            // figures straight into that object's memory through pResult_Native.
            VolumeDiffOutputData result = new VolumeDiffOutputData();
            VolumeOutputNative* pResult_Native = (VolumeOutputNative*)result.GetNativePtr().ToPointer();

            IntPtr ptr2 = grid2.GetNativePtr();
            GridNative* pGrid2_Native = (GridNative*)ptr2.ToPointer();

            IntPtr ptr1 = grid1.GetNativePtr();
            GridNative* pGrid1_Native = (GridNative*)ptr1.ToPointer();

            IntPtr configPtr = config.GetNativePtr();
            VolumeDiffConfigData* pConfig_Ptr = (VolumeDiffConfigData*)configPtr.ToPointer();

            // The fifth argument is always null here. A false return discards the result and
            // yields null, so callers must check for null rather than expect an exception.
            bool val = Module1.VolumeDiffGrids(pConfig_Ptr, pGrid1_Native, pGrid2_Native, pResult_Native, null, pProgressIndicator_Native);
            if (val == true)
                return (result);
            return (null);
        }

        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, BinaryGrid grid1, BinaryGrid grid2,
            ResultGrid resultGrid)
        {
            ProgressIndicator progressIndicator = null;
            return VolumeDiffBinaryGrids(config, grid1, grid2, resultGrid, progressIndicator);
        }

        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, String grid1Filepath, String grid2Filepath)
        {
            ProgressIndicator progressIndicator = null;

            return VolumeDiffBinaryGrids(config, grid1Filepath, grid2Filepath, progressIndicator);
        }

        public static VolumeDiffOutputData VolumeDiffBinaryGrids(VolumeDiffCalcConfig config, String grid1Filepath, String grid2Filepath,
            ResultGrid resultGrid)
        {
            // The cast on null picks the overload whose last parameter is a ProgressIndicator.
            return VolumeDiffBinaryGrids(config, grid1Filepath, grid2Filepath, resultGrid, (ProgressIndicator)null);
        }
        #endregion
    }
}
