namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Enums
{
    /// <summary>
    /// Direction of a datum transformation; written as its number.
    /// </summary>
    internal enum DatumTransformationDirectionKind
    {
        WGS84ToLocal,
        LocalToWGS84
    }
}
