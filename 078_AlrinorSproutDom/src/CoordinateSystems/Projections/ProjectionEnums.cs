using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using NLog;
using PropertyChanged;
using SXM = System.Xml.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// Undefined is 0, so an unset angle kind reads as Undefined and not as Gamma0.
    /// </summary>
    public enum AngleKind
    {
        Undefined,
        Gamma0,
        AlphaC,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        AtCenter,
        OnSurface,
        PlaneProduct,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Auto,
        Reference,
        DirectionX,
        DirectionY,
        NaturalOrigin,

        // Angle units that 106's SBG localization import and export name for an oblique Mercator.
        Degrees,
        Gon,
        Arcseconds,
        Alpha,
        Gamma,
        None,
        Tilt,
        Beta,
        Unknown,
        GenericPolar,
        PolarReferredToMeridian,
        Raw,
        Reduced,
        SphericalNadir,
        ProjectionAngle,
        SignedArc,
        Gms,
        Degree,
        DMS,
        DecimalDegrees,
        Azimuth,
        Direction,
        Grads,
        AngleAlpha,
        AngleRight,
        AngleUnknown,
        ArcDecimalDegree,
        AzimuthGrid,
        AzimuthNorth
    }

    /// <summary>
    /// Types of the different types of customized projections that typically require a C++ implementation.
    /// </summary>
    public enum CustomizedProjectionKind
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Swiss Grid.
        /// </summary>
        Swiss,
        /// <summary>
        /// New Zealand Grid.
        /// </summary>
        NewZealand,
        /// <summary>
        /// Malyan Grid.
        /// </summary>
        MalayanRSO,
        /// <summary>
        /// From here on members have no explicit values. Each one counts on from the one before it:
        /// MalayanRSO is 3, Hungarian 4, and so on up to SKCzechJTSK at 17. Inserting a member
        /// renumbers every member after it.
        /// </summary>
        Hungarian,
        SoldnerBerlin,
        Dutch,
        FinishKKJ,
        Swiss95,
        DenmarkBornholm,
        DenmarkJylland,
        DenmarkSjelland,
        SKKrovak,
        RomaniaStereo70,
        DenmarkBornholmS34,
        DenmarkJyllandS34,
        DenmarkSjellandS34,
        SKCzechJTSK,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        WardIrianJWBReefTriangInPerth,
        LightPyramidGPSReferncePlaneCanada,
        WinnieshiekCounty1980SPF,
        DecaturCounty1980SPF,
        LyonCountySPF,
        ChickasawCounty1980SPF,
        ClallamCountyWashingtonStatePlaneV10InFeet,
        PacificIslandCKagelLA,
        KusaieLA2Kusaie,
        OceanographicLauderdaleCountyFL,
        TNCountyLoudonSPF,
        DecaturCountyIA,
        DecaturCountyIA99,
        DecaturCountyMO,
        AlbertCountyNBNAD27,
        AlbertCountyNBSPF,
        BorneoRSO,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Swiss1903,
        Swiss1903_LV03,
        Krovak,
        KrovakModified,
        KrovakModifiedNorth,
        UtmBessel1841,
        UtmNonFinite,
        GaussKruegerNonFinite,
        LambertCylindricalEqualAreaNonFinite,
        WebMercator,
        WebMercatorAuxiliarySphere,
        Utm,
        GaussKruger,
        LambertCylindricalEqualArea,
        UtmLegacy,
        NTv2Correction,
        Pulkovo1942,
        Lambert2,
        MercatorWorld1sp,
        MercatorWorld2sp,
        ObliqueMercatorHotine,
        RectifiedSkewedOrthometric,
        TransverseMercator1sp,
        TransverseMercator2sp,

        // Names that 106's SBG localization import and export use (the export accepts Mercator to ObliqueMercator and Lambert to LambertChTm95).
        CZJTSK03,
        DKs34ModifiedBornholm,
        DKs34ModifiedJylland,
        DKs34ModifiedSjaelland,
        Mercator,
        ObliqueMercator,
        Lambert,
        LambertChTm95,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        AustrianGaussKrueger = 67,
        BelgianLambert72 = 68,
        CzechKrovak = 69,
        DanishSystem34Bornholm = 70,
        DanishSystem34Jylland = 71,
        DanishSystem34Sjaelland = 72,
        DanishSystem45Bornholm = 73,
        FinnishKkj = 74,
        HungarianEov = 75,
        ItalianGaussBoaga = 76,
        NetherlandsRd = 77,
        PortugueseHayfordGauss = 78,
        RectifiedSkewOrthomorphic = 79,
        RomanianStereo70 = 80,
        SoldnerCassini = 81,
        SwedishRt90 = 82,
        SwissObliqueMercator = 83,
        None = 84,
        CzechSJTSK = 85,
        DKBornholm = 86,
        DKJylland = 87,
        DKS34Bornholm = 88,
        DKS34Jylland = 89,
        DKS34Sjelland = 90,
        DKSjelland = 91,
        RomaniaST70 = 92,
        Unknown = 93,
        ChineseNationalGrid = 94,
        CzechAtlasCoordinateSystem = 95,
        Equidistant = 96,
        GreatBritainIreland = 97,
        Iraq = 98,
        LambertBonne = 99,
        LambertEqualArea = 100,
        NetherlandsDutchRD = 101,
        NetherlandsGauss = 102,
        South_Oriented_Gauss = 103,
        SwedenTM_N00gon = 104,
        TransverseMercatorRT38_07_5Gon = 105,
        TransverseMercatorRT90_0 = 106,
        TransverseMercatorRT90_25_5gon_W = 107,
        TransverseMercatorRT90_95_2_Gon = 108,
        UTMNorth = 109,
        UTMSouth = 110,
        UtrechtConformal = 111
    }

    /// <summary>
    /// Hemisphere for UTM projection.
    /// </summary>
    public enum Hemisphere
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Undefined,
        /// <summary>
        /// North.
        /// </summary>
        North,
        /// <summary>
        /// South.
        /// </summary>
        South,
        Unknown,
        None
    }
}
