namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Datum record digit of the datum transformation kind.
    /// </summary>
    internal enum DatumType
    {
        None,
        Translation,
        ThreeParameters,
        SevenParameters,
        FullDatumParameters
    }
}
