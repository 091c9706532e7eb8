/*
 * Two grid access modes: read-write (value 0) and read-only (value 1).
 */
namespace Wellemex.Wrappers.Grids
{
   public  enum GRID_ACCESS_MODE
    {
        kReadWrite,
        kReadOnly
    }
}
