/*
 * Holds part of a grid check that stores a value-getting callback.
 */
namespace Wellemex.Wrappers.Grids.Conditionals
{
    public partial class CallbackCheck : IGridCheck
    {
        protected GridCheckGetValueDelegate _callback;
    }
}
