/*
 * Adds a three-argument VolumeDiffProfiles overload that forwards the config and both paths,
 * passing a typed null string as the fourth argument.
 */
using System;
using Wellemex.Wrappers.Grids;
using Wellemex.Wrappers.IO;
using Wellemex.Wrappers.Surfaces;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class Profiles
    {
        public static VolumeDiffOutputData VolumeDiffProfiles(ProfileVolumeDiffCalcConfig config, String tra1FilePath, String tra2FilePath)
        {
            return VolumeDiffProfiles(config, tra1FilePath, tra2FilePath, (String)null);
        }
    }
}
