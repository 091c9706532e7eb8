namespace Wellemex.Wrappers.Grids
{
// The handlers of PyramidGrid's events, as it raises them.
public delegate void ViewUpdatedEventHandler(object sender, ViewUpdatedEventArgs args);
public delegate void BlockComputedEventHandler(object sender, BlockComputedEventArgs args);
public delegate void ChangedEventHandler(object sender);
}
