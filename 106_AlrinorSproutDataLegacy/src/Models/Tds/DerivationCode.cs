namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Derivation code of a GPS record; Conversion also reads the texts BASE, STAT, GB and RV.
    /// </summary>
    internal enum DerivationCode
    {
        ModeBase,
        ModeStatic,
        ModeGetBase,
        ModeRover
    }
}
