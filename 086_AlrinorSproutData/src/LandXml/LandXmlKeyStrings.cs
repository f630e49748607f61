/*
 * Gathers the fixed strings that the LandXML code compares against and writes: property keys,
 * attribute values for projections, EDM kinds and modes and transformation models, and values for
 * height kinds, shading, stroke styles and setup and traverse methods. All are const, so each
 * value is copied into its use at compile time and can also serve as a case label in a switch.
 * String comparison with == or a switch is ordinal and case-sensitive, so a value matches only
 * when its exact spelling and letter case match.
 */
namespace Alrinor.Sprout.Data.LandXml
{
    /// <summary>The keys of the LandXML feature properties (Feature/Property label) the import reads and the export writes.</summary>
    internal static class LandXmlKeyValueRegistry
    {
        internal const string CoordinateSystem = "coordinateSystem";
        internal const string Date = "date";
        internal const string Description = "description";
        internal const string FileName = "fileName";
        /// <summary>
        /// The DOP and satellite-count keys start upper-case while the other keys are camel case;
        /// under ordinal matching "gdop" would not equal GDOP.
        /// </summary>
        internal const string GDOP = "GDOP";
        internal const string GLONASSSVs = "GLONASSSVs";
        internal const string GLONASSSVsUsed = "GLONASSSVsUsed";
        /// <summary>
        /// Names within each class run in ordinal order, with upper-case letters sorting before
        /// lower-case, which is why GPSSVs and GLONASSSVs come before GalileoSVs.
        /// </summary>
        internal const string GPSSVs = "GPSSVs";
        internal const string GPSSVsUsed = "GPSSVsUsed";
        internal const string GalileoSVs = "GalileoSVs";
        internal const string GalileoSVsUsed = "GalileoSVsUsed";
        internal const string GeodeticDatum = "geodeticDatum";
        internal const string HDOP = "HDOP";
        internal const string Name = "name";
        internal const string PDOP = "PDOP";
        internal const string TDOP = "TDOP";
        /// <summary>
        /// Type is a key; the three Type* constants after it hold lower-case values.
        /// </summary>
        internal const string Type = "type";
        internal const string TypeApproximated = "approximated";
        internal const string TypeCompleted = "completed";
        internal const string TypeExact = "exact";
        internal const string VDOP = "VDOP";
    }

    /// <summary>The attribute values of the LandXML/HeXML elements for projections, EDM modes and kinds and transformation models.</summary>
    internal static class LandXmlAttributeValues
    {
        internal const string ChineseNationalGrid = "ChineseNationalGrid";
        internal const string ContinousRapid = "ContinousRapid";
        internal const string ContinuousFast = "ContinuousFast";
        internal const string CzechAtlasCoordinateSystem = "CzechAtlasCoordinateSystem";
        internal const string EDMKindElectronic = "electronic";
        internal const string EDMKindInfrared = "infrared";
        internal const string EDMKindLaser = "laser";
        internal const string EDMKindMechanical = "mechanical";
        internal const string EDMKindVisible = "visible";
        internal const string Equidistant = "Equidistant";
        internal const string Full = "Full";
        internal const string GaussKruger = "GaussKruger";
        /// <summary>
        /// The only constant named as a prefix: its two characters start a value rather than make
        /// up a whole one.
        /// </summary>
        internal const string HeightOnlyPrefix = "H:";
        internal const string Iraq = "Iraq";
        internal const string LambertBonne = "LambertBonne";
        internal const string LambertEqualArea = "LambertEqualArea";
        internal const string NetherlandsDutchRD = "NetherlandsDutchRD";
        internal const string NetherlandsGauss = "NetherlandsGauss";
        /// <summary>
        /// None and Unknown have the same values as KeyStrings.None and KeyStrings.Unknown, so a
        /// string alone doesn't show which class's meaning applies.
        /// </summary>
        internal const string None = "None";
        internal const string NormalMeasurement = "NormalMeasurement";
        internal const string PrismReflectorlessStandard = "PrismReflectorlessStandard";
        internal const string PrismReflectorlessTracking = "PrismReflectorlessTracking";
        internal const string RT90_15 = "RT90_15";
        internal const string RT90_952_Gon = "RT90_952_Gon";
        internal const string RedTape = "RedTape";
        internal const string Rt38_075Gon = "Rt38_075Gon";
        internal const string Simplified = "Simplified";
        internal const string SwedenTMN00gon = "SwedenTMN00gon";
        internal const string Unknown = "Unknown";
        internal const string UtrechtConformal = "UtrechtConformal";
    }

    /// <summary>The attribute values of the LandXML/HeXML elements for height kinds, area styles, stroke styles and setup and traverse methods.</summary>
    internal static class KeyStrings
    {
        internal const string Auto = "Auto";
        internal const string Bowditch = "Bowditch";
        internal const string ClosedLoop = "ClosedLoop";
        internal const string FreeStation = "FreeStation";
        internal const string LeastSquares = "LeastSquares";
        internal const string LocalResection = "LocalResection";
        /// <summary>
        /// Lower-case, as the name says; "Native" with a capital letter would not compare equal.
        /// </summary>
        internal const string NativeWithOutFirstLetterUpper = "native";
        /// <summary>
        /// KeyStrings.None, Shading_None and LandXmlAttributeValues.None are all "None", and
        /// Shading_Solid and StrokeStyle_Solid are both "Solid"; equal strings compare equal
        /// however the constants are named.
        /// </summary>
        internal const string None = "None";
        internal const string Orthometric = "Orthometric";
        internal const string Progressive = "Progressive";
        internal const string RadialResection = "RadialResection";
        internal const string RemoteResection = "RemoteResection";
        internal const string Replicate = "Replicate";
        internal const string Shading_BackwardDiagonal = "BackwardDiagonal";
        internal const string Shading_Cross = "Cross";
        internal const string Shading_DiagonalCross = "DiagonalCross";
        internal const string Shading_ForwardDiagonal = "ForwardDiagonal";
        internal const string Shading_HorizontalLines = "HorizontalLines";
        internal const string Shading_None = "None";
        internal const string Shading_Solid = "Solid";
        internal const string Shading_VerticalLines = "VerticalLines";
        internal const string Stephens = "Stephens";
        internal const string StrokeStyle_Dash = "Dash";
        internal const string StrokeStyle_DotDash = "DotDash";
        internal const string StrokeStyle_DotDotDash = "DotDotDash";
        internal const string StrokeStyle_Large = "Large";
        internal const string StrokeStyle_Solid = "Solid";
        /// <summary>
        /// Lower-case like NativeWithOutFirstLetterUpper, so it matches only that exact casing.
        /// </summary>
        internal const string TransferWithoutFirstLetterUpper = "transfer";
        internal const string Unknown = "Unknown";
    }

    /// <summary>Projection names as Proj4 writes them, used for the projections LandXML names so.</summary>
    internal static class Proj4
    {
        /// <summary>
        /// Each value here equals its constant's name.
        /// </summary>
        internal const string ProjectionNameGreatBritainAndIreland = "ProjectionNameGreatBritainAndIreland";
        internal const string ProjectionNameRt90_25_Gon_W = "ProjectionNameRt90_25_Gon_W";
        internal const string ProjectionNameSouthOrientedGaussConform = "ProjectionNameSouthOrientedGaussConform";
    }

    /// <summary>Projection names of the UTM hemispheres as the files write them.</summary>
    internal static class OpenModeler
    {
        /// <summary>
        /// Each value equals its constant's name, one for each UTM hemisphere.
        /// </summary>
        internal const string UTMNorth = "UTMNorth";
        internal const string UTMSouth = "UTMSouth";
    }
}
