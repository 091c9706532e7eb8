/*
 * Callback type that receives only the edition event arguments, with no sender.
 */
namespace Wellemex.Wrappers.Grids
{
    public delegate void GridEditionDelegate(GridEditionEventArgs args);
}
