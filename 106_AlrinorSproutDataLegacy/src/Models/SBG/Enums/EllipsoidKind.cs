/*
 * Lists the ellipsoids a projection record can name, each numbered by its position in the list.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Enums
{
    /// <summary>
    /// Ellipsoid of a map projection record; written as its number.
    /// </summary>
    internal enum EllipsoidKind
    {
        /// <summary>
        /// Custom is 0, which is also the value of an unset field. Inserting or moving a member
        /// renumbers every member after it; GRS80, for example, is now 2 and would change.
        /// </summary>
        Custom,
        WGS84,
        GRS80,
        Bessel1841,
        BesselNamibia,
        Clarke1866,
        Clarke1880,
        Clarke1880B,
        Clarke1880IGN,
        Airy,
        AiryModified,
        Hayford1910,
        Krassowsky1940,
        AustrNational,
        IcelandAndrae,
        NGO1948,
        GRS1967Epsg7036,
        WGS72Epsg7043,
        Everest18301937Epsg7015,
        Everest18301962Epsg7044,
        Everest18301967Epsg7016,
        Everest18301975Epsg7045,
        Everest1830ModifiedEpsg7018,
        Everest1830RSO1969Epsg7056
    }
}
