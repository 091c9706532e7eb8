namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Interface of the BIM properties readers
    /// </summary>
    public interface IBimPropertiesReader
    {
    }
}
