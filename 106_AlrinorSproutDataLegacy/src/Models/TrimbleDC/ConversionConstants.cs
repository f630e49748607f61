/*
 * Gathers the one-character codes of seven DC fields as plain string constants, one commented
 * group per field. The compiler treats equal text in different groups as equal constants: a switch
 * that uses both Normal and UserInput as case labels will not compile, since both are "1". Each
 * switch or lookup must therefore take its cases from a single group. Every group starts at "1",
 * and none uses "0".
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC
{
    /// <summary>
    /// The one-character text codes of the DC record fields that Conversion maps to and from the
    /// enumerations: each code is the member's number, 0-9 then A-Z. Codes repeat across groups;
    /// each group is read through its own field.
    /// </summary>
    internal static class ConversionConstants
    {
        // Classification
        internal const string Normal = "1";
        /// <summary>
        /// Each deleted code sits a fixed step after its live one. The step is five for Normal
        /// through BackSight, so Control "2" pairs with DeletedControl "7", and three for
        /// Construction through Averaged, so "B" pairs with "E".
        /// </summary>
        internal const string Control = "2";
        internal const string Stakeout = "3";
        internal const string Check = "4";
        internal const string BackSight = "5";
        internal const string DeletedNormal = "6";
        internal const string DeletedControl = "7";
        internal const string DeletedStakeout = "8";
        internal const string DeletedCheck = "9";
        internal const string DeletedBackSight = "A";
        internal const string Construction = "B";
        internal const string Adjusted = "C";
        internal const string Averaged = "D";
        internal const string DeletedConstruction = "E";
        internal const string DeletedAdjusted = "F";
        internal const string DeletedAveraged = "G";

        // GpsMethod
        internal const string UserInput = "1";
        /// <summary>
        /// Counting digits and then letters, "A" follows "9" as 10, so WideAreaFixed is the tenth
        /// code of this group. "4" means RTKFixed only when it is read from the GPS method field.
        /// </summary>
        internal const string Autonomous = "2";
        internal const string RTKFloat = "3";
        internal const string RTKFixed = "4";
        internal const string CopiedPoint = "5";
        internal const string RTCMCode = "6";
        internal const string WAAS = "7";
        internal const string Inertial = "8";
        internal const string WideAreaFloat = "9";
        internal const string WideAreaFixed = "A";

        // ProjectionType
        internal const string None = "1";
        /// <summary>
        /// This is the longest group: it runs from "1" to "O", which counts as 24, so the next free
        /// code would be "P". A single character leaves room up to "Z", which counts as 35.
        /// </summary>
        internal const string Plane = "2";
        internal const string TransverseMercator = "3";
        internal const string Mercator = "4";
        internal const string LambertConformalConic1Parallel = "5";
        internal const string LambertConformalConic2Parallel = "6";
        internal const string NewZealandMapGrid = "7";
        internal const string RectifiedSkewOrthomorphic = "8";
        internal const string CassiniSoldner = "9";
        internal const string ObliqueStereographic = "A";
        internal const string RDStereographic = "B";
        internal const string UPSNorth = "C";
        internal const string UPSSouth = "D";
        internal const string ScaleOnly = "E";
        internal const string ObliqueMercatorAngle = "F";
        internal const string ObliqueConformalCylindrical = "G";
        internal const string PolarStereographic = "H";
        internal const string AlbersEqualAreaConic = "I";
        internal const string Krovak = "J";
        internal const string UnitedKingdomNationalGrid = "K";
        internal const string Denmark = "L";
        internal const string Hungarian = "M";
        internal const string StereographicDouble = "N";
        internal const string ProjectionGrid = "O";

        // StakeMethod
        internal const string ToThePoint = "1";
        /// <summary>
        /// This group runs from "1" to "I", 18 codes, with ToTheDTM at "I" as the last.
        /// </summary>
        internal const string FromAPoint = "2";
        internal const string FromStartPosition = "3";
        internal const string FromLastPointStaked = "4";
        internal const string ToTheLine = "5";
        internal const string ToTheArc = "6";
        internal const string PointsOffsetFromLine = "7";
        internal const string PointsOffsetFromArc = "8";
        internal const string OffsetLine = "9";
        internal const string OffsetArc = "A";
        internal const string PointsOnLine = "B";
        internal const string PointsOnArc = "C";
        internal const string IntersectPointOfArc = "D";
        internal const string CentrePointOfArc = "E";
        internal const string SlopeFromLine = "F";
        internal const string SlopeFromArc = "G";
        internal const string PointOnRoad = "H";
        internal const string ToTheDTM = "I";

        // StationClass
        internal const string Arbitrary = "1";
        /// <summary>
        /// This group runs from "1" to "F", 15 codes, ending at EndOfRoad.
        /// </summary>
        internal const string StraightToSpiral = "2";
        internal const string SpiralToArc = "3";
        internal const string ArcToSpiral = "4";
        internal const string SpiralToStraight = "5";
        internal const string SpiralToSpiral = "6";
        internal const string StraightToArc = "7";
        internal const string ArcToStraight = "8";
        internal const string Intersection = "9";
        internal const string CrossSection = "A";
        internal const string VertCurveStart = "B";
        internal const string VertCurveEnd = "C";
        internal const string VertPointIntersection = "D";
        internal const string StartOfRoad = "E";
        internal const string EndOfRoad = "F";

        // SurveyEvent
        internal const string InfillSystemAdopted = "1";
        /// <summary>
        /// This group runs from "1" to "B", 11 codes, with StartContinuous and EndContinuous taking
        /// the two letters.
        /// </summary>
        internal const string RealTimeSystemAdopted = "2";
        internal const string BasmiviLorStarted = "3";
        internal const string RoverSurveyStarted = "4";
        internal const string SurveyAborted = "5";
        internal const string SurveyEnded = "6";
        internal const string BaseReceiverStarted = "7";
        internal const string ErrorWhileSettingReceiverMode = "8";
        internal const string CommunicationsError = "9";
        internal const string StartContinuous = "A";
        internal const string EndContinuous = "B";

        // SurveyType
        internal const string RTK = "1";
        /// <summary>
        /// This group runs from "1" to "A", 10 codes, so NonGPS shares "A" with WideAreaFixed,
        /// DeletedBackSight, ObliqueStereographic, OffsetArc, CrossSection and StartContinuous.
        /// </summary>
        internal const string RTKAndInfill = "2";
        internal const string RTKAndDataLogging = "3";
        internal const string FastStatic = "4";
        internal const string PPKinematic = "5";
        internal const string RTDifferential = "6";
        internal const string RTDifferentialAndInfill = "7";
        internal const string RTDifferentialAndDataLogging = "8";
        internal const string PPDifferential = "9";
        internal const string NonGPS = "A";
    }
}
