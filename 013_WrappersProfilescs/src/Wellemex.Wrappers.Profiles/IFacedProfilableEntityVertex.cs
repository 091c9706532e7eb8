/*
 * A read-only 3D vertex position, as passed to the profiling callbacks.
 */
using Wellemex.CliWrapperTools;

namespace Wellemex.Wrappers.Profiles
{
    public interface IFacedProfilableEntityVertex
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }
}
