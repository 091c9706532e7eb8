/*
 * Provides convenience overloads of VolumeDiffSurfaces for two surfaces, given either as Surface
 * objects or as file paths. Each overload fills in whichever of ResultGrid and ProgressIndicator
 * the caller left out with a typed null. It then forwards to the five-argument form for the same
 * input kind, so every Surface call reaches one entry point and every path call reaches another.
 */
using System;
using System.Runtime.ExceptionServices;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class Surfaces
    {
        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, Surface surf1, Surface surf2)
        {
            // Casting each null fixes the target overload, because a bare null could fit
            // parameters of several types.
            return (VolumeDiffSurfaces(config, surf1, surf2, (ResultGrid)null, (ProgressIndicator)null));
        }

        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, Surface surf1, Surface surf2,
            ProgressIndicator progressIndicator)
        {
            return (VolumeDiffSurfaces(config, surf1, surf2, (ResultGrid)null, progressIndicator));
        }

        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, Surface surf1, Surface surf2,
            ResultGrid resultGrid)
        {
            return (VolumeDiffSurfaces(config, surf1, surf2, resultGrid, (ProgressIndicator)null));
        }

        /// <summary>
        /// Path inputs follow their own chain, so a change to the defaults here does not affect the
        /// Surface-object overloads above.
        /// </summary>
        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, String surf1Filepath, String surf2Filepath)
        {
            return (VolumeDiffSurfaces(config, surf1Filepath, surf2Filepath, (ResultGrid)null, (ProgressIndicator)null));
        }

        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, String surf1Filepath, String surf2Filepath,
            ProgressIndicator progressIndicator)
        {
            return (VolumeDiffSurfaces(config, surf1Filepath, surf2Filepath, (ResultGrid)null, progressIndicator));
        }

        public static VolumeDiffOutputData VolumeDiffSurfaces(VolumeDiffCalcConfig config, String surf1Filepath, String surf2Filepath,
            ResultGrid resultGrid)
        {
            return (VolumeDiffSurfaces(config, surf1Filepath, surf2Filepath, resultGrid, (ProgressIndicator)null));
        }
    }
}
