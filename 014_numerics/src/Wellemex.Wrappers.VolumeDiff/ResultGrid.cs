/*
 * Plain data holder for two model names and a result grid path.
 */
namespace Wellemex.Wrappers.Volumes
{
    public class ResultGrid
    {
        public string currentModelName;
        public string previousModelName;
        public string resultGridPath;
    }
}
