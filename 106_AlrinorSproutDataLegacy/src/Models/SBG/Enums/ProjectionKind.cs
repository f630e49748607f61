namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Enums
{
    /// <summary>
    /// Projection of a map projection record; written as its number. Max marks the end of the list.
    /// </summary>
    internal enum ProjectionKind
    {
        TransverseMercator,
        GaussKruger,
        Mercator,
        LambertConic1P,
        LambertConic2P,
        ObliqueStereographic,
        DoubleStereographic,
        QuasiStereographic,
        CassiniSoldner,
        HotineObliqueMercatorA,
        HotineObliqueMercatorB,
        ObliqueConformalCylindrical,
        ObliqueConic,
        CzechJtsk,
        Hungarian,
        Malayan,
        NewZeeland,
        Estonian,
        RomanianStereo70,
        DKs34Jylland,
        DKs34Sjelland,
        DKs34Bornholm,
        Max
    }
}
