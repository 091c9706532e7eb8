/*
 * Standard .NET event-handler shape that pairs a sender object with grid edition arguments.
 */
namespace Wellemex.Wrappers.Grids
{
    public delegate void GridEditionEventHandler(object sender, GridEditionEventArgs args);
}
