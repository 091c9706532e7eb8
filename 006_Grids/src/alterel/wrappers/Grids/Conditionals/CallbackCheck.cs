namespace Wellemex.Wrappers.Grids.Conditionals
{
    public class CallbackCheck : IGridCheck
    {
        protected GridCheckGetValueDelegate _callback;
    }
}
