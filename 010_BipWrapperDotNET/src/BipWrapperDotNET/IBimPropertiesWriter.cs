namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Interface of the BIM properties writers
    /// </summary>
    public interface IBimPropertiesWriter
    {
    }
}
