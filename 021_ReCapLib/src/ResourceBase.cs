/// <summary>
/// Holds a mutable static Enabled flag that defaults to true; instances carry no state.
/// </summary>
internal class ResourceBase
{
    public ResourceBase()
    {
    }

    public static bool Enabled = true;
}
