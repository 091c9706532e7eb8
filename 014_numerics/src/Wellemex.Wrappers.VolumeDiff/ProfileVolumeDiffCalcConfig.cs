namespace Wellemex.Wrappers.Volumes
{
    /// <summary>
    /// The configuration of a volume difference between cross-section files: CutFactor and the topsoil
    /// thickness, in the block of <see cref="VolumeDiffCalcConfig"/>.
    /// </summary>
    public class ProfileVolumeDiffCalcConfig : VolumeDiffCalcConfig
    {
    }
}
