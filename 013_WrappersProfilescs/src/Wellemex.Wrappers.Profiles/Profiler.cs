/*
 * Nests a three-value face orientation choice: up, down or any.
 */
using Wellemex.CliWrapperTools;

namespace Wellemex.Wrappers.Profiles
{
    public static class Profiler
    {
        public enum FACE_ORIENTATION
        {
            kUp,
            kDown,
            kAny
        }
    }
}
