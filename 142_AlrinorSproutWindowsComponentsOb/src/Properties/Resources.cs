#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    public partial class Resources {
        /// <summary>
        /// Average_Delta, Average_DeltaHeight and Average_Height share the Average_ stem but are
        /// three independent keys. Adding, removing or retranslating one entry in the resource data
        /// affects only the getter that names it.
        /// </summary>
        public static string Inspector_Header_Average_Delta {
            get {
                // Every getter passes the same resourceCulture field rather than its own culture,
                // so all of these strings change language together. Renaming the property alone
                // keeps this lookup working, but editing the literal alone points the getter at a
                // different entry.
                return ResourceManager.GetString("Inspector_Header_Average_Delta", resourceCulture);
            }
        }
        public static string Inspector_Header_Average_DeltaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_Average_DeltaHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_Average_Height {
            get {
                return ResourceManager.GetString("Inspector_Header_Average_Height", resourceCulture);
            }
        }
        /// <summary>
        /// The properties follow alphabetical key order, compared without regard to case and with
        /// an underscore sorting before letters. That is why AverageCombinedHeader comes after the
        /// three Average_ keys. A new key should be placed by the same rule so related entries stay
        /// together.
        /// </summary>
        public static string Inspector_Header_AverageCombinedHeader {
            get {
                return ResourceManager.GetString("Inspector_Header_AverageCombinedHeader", resourceCulture);
            }
        }
        /// <summary>
        /// AvgMeanErrorHz, AvgMeanErrorSlopeDistance and AvgMeanErrorV use a stem separate from the
        /// Average keys above, so each spelling resolves only its own entry. FaceDiffHz,
        /// FaceDiffSlopeDistance and FaceDiffV further down follow the same Hz, SlopeDistance, V
        /// suffix pattern.
        /// </summary>
        public static string Inspector_Header_AvgMeanErrorHz {
            get {
                return ResourceManager.GetString("Inspector_Header_AvgMeanErrorHz", resourceCulture);
            }
        }
        public static string Inspector_Header_AvgMeanErrorSlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_AvgMeanErrorSlopeDistance", resourceCulture);
            }
        }
        public static string Inspector_Header_AvgMeanErrorV {
            get {
                return ResourceManager.GetString("Inspector_Header_AvgMeanErrorV", resourceCulture);
            }
        }
        public static string Inspector_Header_Azimuth {
            get {
                return ResourceManager.GetString("Inspector_Header_Azimuth", resourceCulture);
            }
        }
        /// <summary>
        /// The key here is only the shared prefix plus one character, so that character is all that
        /// tells it apart from the other keys. The literal has to match the resource entry exactly.
        /// </summary>
        public static string Inspector_Header_B {
            get {
                return ResourceManager.GetString("Inspector_Header_B", resourceCulture);
            }
        }
        public static string Inspector_Header_Backsight {
            get {
                return ResourceManager.GetString("Inspector_Header_Backsight", resourceCulture);
            }
        }
        /// <summary>
        /// BeidouObservations and BeidouSvInfo form a pair. GalileoObservations with GalileoSvInfo
        /// and GlonassObservations with GlonassSvInfo repeat the same Observations and SvInfo
        /// suffixes, so a further constellation fits the pattern with two new keys.
        /// </summary>
        public static string Inspector_Header_BeidouObservations {
            get {
                return ResourceManager.GetString("Inspector_Header_BeidouObservations", resourceCulture);
            }
        }
        public static string Inspector_Header_BeidouSvInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_BeidouSvInfo", resourceCulture);
            }
        }
        public static string Inspector_Header_C {
            get {
                return ResourceManager.GetString("Inspector_Header_C", resourceCulture);
            }
        }
        /// <summary>
        /// CartesianX, CartesianY and CartesianZ form an ordered trio. The
        /// Difference_WGS84_CartesianX, Y and Z keys lower down mirror it with their own entries,
        /// so retranslating one trio does not change the other.
        /// </summary>
        public static string Inspector_Header_CartesianX {
            get {
                return ResourceManager.GetString("Inspector_Header_CartesianX", resourceCulture);
            }
        }
        public static string Inspector_Header_CartesianY {
            get {
                return ResourceManager.GetString("Inspector_Header_CartesianY", resourceCulture);
            }
        }
        public static string Inspector_Header_CartesianZ {
            get {
                return ResourceManager.GetString("Inspector_Header_CartesianZ", resourceCulture);
            }
        }
        public static string Inspector_Header_Category {
            get {
                return ResourceManager.GetString("Inspector_Header_Category", resourceCulture);
            }
        }
        public static string Inspector_Header_Centring_Error {
            get {
                return ResourceManager.GetString("Inspector_Header_Centring_Error", resourceCulture);
            }
        }
        public static string Inspector_Header_Closed {
            get {
                return ResourceManager.GetString("Inspector_Header_Closed", resourceCulture);
            }
        }
        /// <summary>
        /// Code, CodeAttributes, CodeDescription, CodeGroup, CodeInfo and CodeInformation are six
        /// separate keys. CodeInfo and CodeInformation differ only by suffix, yet each reads its
        /// own entry, so the two can hold different text.
        /// </summary>
        public static string Inspector_Header_Code {
            get {
                return ResourceManager.GetString("Inspector_Header_Code", resourceCulture);
            }
        }
        public static string Inspector_Header_CodeAttributes {
            get {
                return ResourceManager.GetString("Inspector_Header_CodeAttributes", resourceCulture);
            }
        }
        public static string Inspector_Header_CodeDescription {
            get {
                return ResourceManager.GetString("Inspector_Header_CodeDescription", resourceCulture);
            }
        }
        public static string Inspector_Header_CodeGroup {
            get {
                return ResourceManager.GetString("Inspector_Header_CodeGroup", resourceCulture);
            }
        }
        public static string Inspector_Header_CodeInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_CodeInfo", resourceCulture);
            }
        }
        public static string Inspector_Header_CodeInformation {
            get {
                return ResourceManager.GetString("Inspector_Header_CodeInformation", resourceCulture);
            }
        }
        public static string Inspector_Header_CommonEpochs {
            get {
                return ResourceManager.GetString("Inspector_Header_CommonEpochs", resourceCulture);
            }
        }
        public static string Inspector_Header_ConvergenceAngle {
            get {
                return ResourceManager.GetString("Inspector_Header_ConvergenceAngle", resourceCulture);
            }
        }
        public static string Inspector_Header_Count {
            get {
                return ResourceManager.GetString("Inspector_Header_Count", resourceCulture);
            }
        }
        public static string Inspector_Header_CountPositions {
            get {
                return ResourceManager.GetString("Inspector_Header_CountPositions", resourceCulture);
            }
        }
        public static string Inspector_Header_CrossError {
            get {
                return ResourceManager.GetString("Inspector_Header_CrossError", resourceCulture);
            }
        }
        /// <summary>
        /// Seven base keys have a _ByTolerance sibling: CutArea2D, CutVolume, DifferenceArea2D,
        /// DifferenceArea3D, DifferenceVolume, FillArea2D and FillVolume. Each of the fourteen is
        /// looked up on its own, so a base entry and its sibling have to be kept in step by hand.
        /// </summary>
        public static string Inspector_Header_CutArea2D {
            get {
                return ResourceManager.GetString("Inspector_Header_CutArea2D", resourceCulture);
            }
        }
        public static string Inspector_Header_CutArea2D_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_CutArea2D_ByTolerance", resourceCulture);
            }
        }
        /// <summary>
        /// CutFactor and FillFactor, unlike the area and volume keys, have no _ByTolerance
        /// counterpart here.
        /// </summary>
        public static string Inspector_Header_CutFactor {
            get {
                return ResourceManager.GetString("Inspector_Header_CutFactor", resourceCulture);
            }
        }
        public static string Inspector_Header_CutFill {
            get {
                return ResourceManager.GetString("Inspector_Header_CutFill", resourceCulture);
            }
        }
        public static string Inspector_Header_CutVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_CutVolume", resourceCulture);
            }
        }
        public static string Inspector_Header_CutVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_CutVolume_ByTolerance", resourceCulture);
            }
        }
        /// <summary>
        /// Because this class has a static property named DateTime, an expression such as
        /// DateTime.Now written inside the class binds to this string property instead of
        /// System.DateTime and fails to compile. Any code added to the class must write
        /// System.DateTime in full.
        /// </summary>
        public static string Inspector_Header_DateTime {
            get {
                return ResourceManager.GetString("Inspector_Header_DateTime", resourceCulture);
            }
        }
        /// <summary>
        /// The Delta keys run from Delta2D and Delta3D through the named deltas. Digits sort before
        /// letters, so the two numbered keys come first.
        /// </summary>
        public static string Inspector_Header_Delta2D {
            get {
                return ResourceManager.GetString("Inspector_Header_Delta2D", resourceCulture);
            }
        }
        public static string Inspector_Header_Delta3D {
            get {
                return ResourceManager.GetString("Inspector_Header_Delta3D", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaEasting {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaEasting", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaHorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaHorizontalDistance", resourceCulture);
            }
        }
        /// <summary>
        /// DeltaKappa, DeltaOmega and DeltaPhi sit apart only because of the alphabetical order,
        /// with DeltaNorthing and DeltaOffset between them. Each is still a single independent
        /// lookup.
        /// </summary>
        public static string Inspector_Header_DeltaKappa {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaKappa", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaNorthing {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaNorthing", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaOffset {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaOffset", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaOmega {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaOmega", resourceCulture);
            }
        }
        public static string Inspector_Header_DeltaPhi {
            get {
                return ResourceManager.GetString("Inspector_Header_DeltaPhi", resourceCulture);
            }
        }
        public static string Inspector_Header_Description {
            get {
                return ResourceManager.GetString("Inspector_Header_Description", resourceCulture);
            }
        }
        /// <summary>
        /// DesignEllipsoidalHeight, DesignHorizontalDistance and DesignOffset share the Design
        /// stem. DeltaHorizontalDistance and DeltaOffset are separate keys with their own entries.
        /// </summary>
        public static string Inspector_Header_DesignEllipsoidalHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_DesignEllipsoidalHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_DesignHorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_DesignHorizontalDistance", resourceCulture);
            }
        }
        public static string Inspector_Header_DesignOffset {
            get {
                return ResourceManager.GetString("Inspector_Header_DesignOffset", resourceCulture);
            }
        }
        /// <summary>
        /// The underscore after Difference places these three keys before DifferenceArea2D. The
        /// WGS84 segment is part of the literal key text, so it has to appear in the resource entry
        /// exactly as written.
        /// </summary>
        public static string Inspector_Header_Difference_WGS84_CartesianX {
            get {
                return ResourceManager.GetString("Inspector_Header_Difference_WGS84_CartesianX", resourceCulture);
            }
        }
        public static string Inspector_Header_Difference_WGS84_CartesianY {
            get {
                return ResourceManager.GetString("Inspector_Header_Difference_WGS84_CartesianY", resourceCulture);
            }
        }
        public static string Inspector_Header_Difference_WGS84_CartesianZ {
            get {
                return ResourceManager.GetString("Inspector_Header_Difference_WGS84_CartesianZ", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceArea2D {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceArea2D", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceArea2D_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceArea2D_ByTolerance", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceArea3D {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceArea3D", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceArea3D_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceArea3D_ByTolerance", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceVolume", resourceCulture);
            }
        }
        public static string Inspector_Header_DifferenceVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_DifferenceVolume_ByTolerance", resourceCulture);
            }
        }
        /// <summary>
        /// DirectionOfError follows DifferenceVolume_ByTolerance because the third letter, f
        /// against r, decides the order.
        /// </summary>
        public static string Inspector_Header_DirectionOfError {
            get {
                return ResourceManager.GetString("Inspector_Header_DirectionOfError", resourceCulture);
            }
        }
        public static string Inspector_Header_Distance {
            get {
                return ResourceManager.GetString("Inspector_Header_Distance", resourceCulture);
            }
        }
        public static string Inspector_Header_Duration {
            get {
                return ResourceManager.GetString("Inspector_Header_Duration", resourceCulture);
            }
        }
        public static string Inspector_Header_EastError {
            get {
                return ResourceManager.GetString("Inspector_Header_EastError", resourceCulture);
            }
        }
        public static string Inspector_Header_EdmMode {
            get {
                return ResourceManager.GetString("Inspector_Header_EdmMode", resourceCulture);
            }
        }
        public static string Inspector_Header_ElevationScaleFactor {
            get {
                return ResourceManager.GetString("Inspector_Header_ElevationScaleFactor", resourceCulture);
            }
        }
        public static string Inspector_Header_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_EllipsoidalHeight", resourceCulture);
            }
        }
        /// <summary>
        /// EndTime and GNSS_EndTime, like Duration and GNSS_Duration, are distinct keys. Changing
        /// the text of one does not change its GNSS_ counterpart.
        /// </summary>
        public static string Inspector_Header_EndTime {
            get {
                return ResourceManager.GetString("Inspector_Header_EndTime", resourceCulture);
            }
        }
        public static string Inspector_Header_Error {
            get {
                return ResourceManager.GetString("Inspector_Header_Error", resourceCulture);
            }
        }
        /// <summary>
        /// Error and Error3D are separate entries. The shorter key sorts first because it is a
        /// prefix of the longer one.
        /// </summary>
        public static string Inspector_Header_Error3D {
            get {
                return ResourceManager.GetString("Inspector_Header_Error3D", resourceCulture);
            }
        }
        public static string Inspector_Header_Face {
            get {
                return ResourceManager.GetString("Inspector_Header_Face", resourceCulture);
            }
        }
        public static string Inspector_Header_FaceDiffHz {
            get {
                return ResourceManager.GetString("Inspector_Header_FaceDiffHz", resourceCulture);
            }
        }
        public static string Inspector_Header_FaceDiffSlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_FaceDiffSlopeDistance", resourceCulture);
            }
        }
        public static string Inspector_Header_FaceDiffV {
            get {
                return ResourceManager.GetString("Inspector_Header_FaceDiffV", resourceCulture);
            }
        }
        public static string Inspector_Header_FillArea2D {
            get {
                return ResourceManager.GetString("Inspector_Header_FillArea2D", resourceCulture);
            }
        }
        public static string Inspector_Header_FillArea2D_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_FillArea2D_ByTolerance", resourceCulture);
            }
        }
        public static string Inspector_Header_FillFactor {
            get {
                return ResourceManager.GetString("Inspector_Header_FillFactor", resourceCulture);
            }
        }
        public static string Inspector_Header_FillVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_FillVolume", resourceCulture);
            }
        }
        public static string Inspector_Header_FillVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_FillVolume_ByTolerance", resourceCulture);
            }
        }
        /// <summary>
        /// The First_ keys do not share entries with Average_Delta, Average_DeltaHeight or the
        /// RootMeanSquareError keys, even though the names overlap after the First_ stem. Each
        /// keeps its own text.
        /// </summary>
        public static string Inspector_Header_First_Average_Delta {
            get {
                return ResourceManager.GetString("Inspector_Header_First_Average_Delta", resourceCulture);
            }
        }
        public static string Inspector_Header_First_Average_DeltaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_First_Average_DeltaHeight", resourceCulture);
            }
        }
        /// <summary>
        /// First_RootMeanSquareError_Delta and First_RootMeanSquareError_DeltaHeight have no
        /// counterpart without the First_ stem in this class.
        /// </summary>
        public static string Inspector_Header_First_RootMeanSquareError_Delta {
            get {
                return ResourceManager.GetString("Inspector_Header_First_RootMeanSquareError_Delta", resourceCulture);
            }
        }
        public static string Inspector_Header_First_RootMeanSquareError_DeltaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_First_RootMeanSquareError_DeltaHeight", resourceCulture);
            }
        }
        /// <summary>
        /// FirstPosition_DeltaEasting, FirstPosition_DeltaHeight and FirstPosition_DeltaNorthing
        /// come after all First_ keys because an underscore sorts before the letter P. They are
        /// independent of DeltaEasting, DeltaHeight and DeltaNorthing above.
        /// </summary>
        public static string Inspector_Header_FirstPosition_DeltaEasting {
            get {
                return ResourceManager.GetString("Inspector_Header_FirstPosition_DeltaEasting", resourceCulture);
            }
        }
        public static string Inspector_Header_FirstPosition_DeltaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_FirstPosition_DeltaHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_FirstPosition_DeltaNorthing {
            get {
                return ResourceManager.GetString("Inspector_Header_FirstPosition_DeltaNorthing", resourceCulture);
            }
        }
        public static string Inspector_Header_FixedEpochs {
            get {
                return ResourceManager.GetString("Inspector_Header_FixedEpochs", resourceCulture);
            }
        }
        /// <summary>
        /// Only text comes back from this key. No number or percent sign is formatted in this
        /// class, so any value shown next to it is added wherever the string is used.
        /// </summary>
        public static string Inspector_Header_FixedEpochsPercent {
            get {
                return ResourceManager.GetString("Inspector_Header_FixedEpochsPercent", resourceCulture);
            }
        }
        public static string Inspector_Header_Foresight {
            get {
                return ResourceManager.GetString("Inspector_Header_Foresight", resourceCulture);
            }
        }
        public static string Inspector_Header_Format {
            get {
                return ResourceManager.GetString("Inspector_Header_Format", resourceCulture);
            }
        }
        public static string Inspector_Header_FromStation {
            get {
                return ResourceManager.GetString("Inspector_Header_FromStation", resourceCulture);
            }
        }
        public static string Inspector_Header_GalileoObservations {
            get {
                return ResourceManager.GetString("Inspector_Header_GalileoObservations", resourceCulture);
            }
        }
        public static string Inspector_Header_GalileoSvInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_GalileoSvInfo", resourceCulture);
            }
        }
        public static string Inspector_Header_GeoidSeperation {
            get {
                return ResourceManager.GetString("Inspector_Header_GeoidSeperation", resourceCulture);
            }
        }
        public static string Inspector_Header_GeoPPM {
            get {
                return ResourceManager.GetString("Inspector_Header_GeoPPM", resourceCulture);
            }
        }
        public static string Inspector_Header_GlonassObservations {
            get {
                return ResourceManager.GetString("Inspector_Header_GlonassObservations", resourceCulture);
            }
        }
        public static string Inspector_Header_GlonassSvInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_GlonassSvInfo", resourceCulture);
            }
        }
        /// <summary>
        /// GNNS_DeltaEllipsoidHeight, GNNS_DeltaLatitude and GNNS_DeltaLongitude use the GNNS_
        /// prefix, not GNSS_, so they form their own group ahead of the GNSS_ keys. Lookups must
        /// use the letters exactly as written in the literal.
        /// </summary>
        public static string Inspector_Header_GNNS_DeltaEllipsoidHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_GNNS_DeltaEllipsoidHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_GNNS_DeltaLatitude {
            get {
                return ResourceManager.GetString("Inspector_Header_GNNS_DeltaLatitude", resourceCulture);
            }
        }
        public static string Inspector_Header_GNNS_DeltaLongitude {
            get {
                return ResourceManager.GetString("Inspector_Header_GNNS_DeltaLongitude", resourceCulture);
            }
        }
        /// <summary>
        /// From here on every key uses the GNSS_ stem, which keeps these entries together in the
        /// alphabetical order.
        /// </summary>
        public static string Inspector_Header_GNSS_All {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_All", resourceCulture);
            }
        }
        /// <summary>
        /// GNSS_Antenna_Height sorts before GNSS_AntennaType because the underscore after Antenna
        /// ranks below the letter T.
        /// </summary>
        public static string Inspector_Header_GNSS_Antenna_Height {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Antenna_Height", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_AntennaType {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_AntennaType", resourceCulture);
            }
        }
        /// <summary>
        /// GNSS_Baseline_DX, DX and DZ come first. Their GNSS_Baseline_StandardDeviation_
        /// counterparts for DX, DY and DZ follow, and three more StandardDeviation keys cover
        /// EllipsoidalHeight, Latitude and Longitude. D sorts before S, which keeps the plain
        /// baseline keys ahead of the standard deviation ones.
        /// </summary>
        public static string Inspector_Header_GNSS_Baseline_DX {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_DX", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_DY {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_DY", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_DZ {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_DZ", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_DX {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_DX", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_DY {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_DY", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_DZ {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_DZ", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_EllipsoidalHeight", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_Latitude {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_Latitude", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Baseline_StandardDeviation_Longitude {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Baseline_StandardDeviation_Longitude", resourceCulture);
            }
        }
        /// <summary>
        /// GNSS_Beidou_Ambiguity and GNSS_Beidou_AmbiguityFixed are separate from
        /// BeidouObservations and BeidouSvInfo near the top of the class. The GNSS_ prefix alone
        /// puts them in a different place in the order.
        /// </summary>
        public static string Inspector_Header_GNSS_Beidou_Ambiguity {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Beidou_Ambiguity", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Beidou_AmbiguityFixed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Beidou_AmbiguityFixed", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_CorrectionMessageFormat {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_CorrectionMessageFormat", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_CountRefStations {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_CountRefStations", resourceCulture);
            }
        }
        /// <summary>
        /// GNSS_CutOffAngle follows GNSS_CountRefStations because u sorts before the second u of
        /// Cut only at the third letter, where o against u decides.
        /// </summary>
        public static string Inspector_Header_GNSS_CutOffAngle {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_CutOffAngle", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Duration {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Duration", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_EndTime {
            get {
                // Like every getter here, this one caches nothing. Reading it inside a loop runs
                // the resource lookup each time, so a caller that needs the same text many times
                // can read it once and keep the result.
                return ResourceManager.GetString("Inspector_Header_GNSS_EndTime", resourceCulture);
            }
        }
    }
}
