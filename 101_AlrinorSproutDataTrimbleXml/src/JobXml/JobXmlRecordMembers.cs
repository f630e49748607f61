// JobXML records that the import reads and the export writes but that no file holds. Written from
// their callers, with only the members the code uses, in the shape of the xsd-generated classes beside
// them: ID attributes, element values, and a Specified flag where the caller asks for one.
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [XmlType(AnonymousType = true)]
    public class AntennaRecord
    {
        /// <summary>
        /// ID is serialized as an attribute on the record element rather than as a child element,
        /// and a null ID is left out.
        /// </summary>
        [XmlAttribute] public string ID { get; set; }
        /// <summary>
        /// A double with no Specified flag is always written, as 0 when never set. When the element
        /// is absent on read, the value stays 0.
        /// </summary>
        public double MeasuredHeight { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class BackBearingRecord
    {
        [XmlAttribute] public string ID { get; set; }
        public string StationRecordID { get; set; }
        public string BackTargetName { get; set; }
        public double OrientationCorrection { get; set; }
        public double OrientationCorrectionStandardError { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class CameraRecord
    {
        [XmlAttribute] public string ID { get; set; }
        /// <summary>
        /// Each double starts as NaN so that a value the caller never sets can be told apart from a
        /// real 0. With no Specified flag it is still written, as the text NaN, and reads back as
        /// NaN.
        /// </summary>
        public double CK { get; set; } = double.NaN;
        public double X0 { get; set; } = double.NaN;
        public double Y0 { get; set; } = double.NaN;
        public double Z0 { get; set; } = double.NaN;
        public double S0 { get; set; } = double.NaN;
        public double C0 { get; set; } = double.NaN;
        public double Phi { get; set; } = double.NaN;
        public double Omega { get; set; } = double.NaN;
        public double Kappa { get; set; } = double.NaN;
        public double PixelSizeX { get; set; } = double.NaN;
        public double PixelSizeY { get; set; } = double.NaN;
        /// <summary>
        /// The pixel counts and distortion terms are strings, so they pass through as text without
        /// parsing, and a null one is not written.
        /// </summary>
        public string PixelCountX { get; set; }
        public string PixelCountY { get; set; }
        public string K1 { get; set; }
        public string P1 { get; set; }
        public string P2 { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class FeatureCodingRecord
    {
        [XmlAttribute] public string ID { get; set; }
        public string SourceFilename { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ImageRecord
    {
        [XmlAttribute] public string ID { get; set; }
        public string CameraID { get; set; }
        public string StationID { get; set; }
        public string FileName { get; set; }
        public string Width { get; set; }
        /// <summary>
        /// This flag is computed from Width, so Width is written only when it is non-null and the
        /// caller never sets the flag. HeightSpecified works the same way.
        /// </summary>
        [XmlIgnore] public bool WidthSpecified => Width != null;
        public string Height { get; set; }
        [XmlIgnore] public bool HeightSpecified => Height != null;
        /// <summary>
        /// For the angles the flag is settable. The caller must set it to true, or the angle is
        /// dropped on write even when it holds a real value. On read the serializer sets it when
        /// the element is present.
        /// </summary>
        public double HorizontalAngle { get; set; }
        [XmlIgnore] public bool HorizontalAngleSpecified { get; set; }
        public double VerticalAngle { get; set; }
        [XmlIgnore] public bool VerticalAngleSpecified { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class LinearDeltas
    {
        /// <summary>
        /// Each delta pairs a double with a settable flag. For example, DeltaStation = 1.5 with
        /// DeltaStationSpecified left false writes no DeltaStation element. GradeToLine instead
        /// derives its flag from being non-null.
        /// </summary>
        public double DeltaStation { get; set; }
        [XmlIgnore] public bool DeltaStationSpecified { get; set; }
        public double DeltaOffset { get; set; }
        [XmlIgnore] public bool DeltaOffsetSpecified { get; set; }
        public double DeltaElevation { get; set; }
        [XmlIgnore] public bool DeltaElevationSpecified { get; set; }
        public string GradeToLine { get; set; }
        [XmlIgnore] public bool GradeToLineSpecified => GradeToLine != null;
    }

    [XmlType(AnonymousType = true)]
    public class PhotoInstrumentRecord
    {
        [XmlAttribute] public string ID { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class PointDesign
    {
        public string Name { get; set; }
        public double Azimuth { get; set; }
        /// <summary>
        /// Azimuth and Offset are written only when their flags are set. Name, a string, is written
        /// whenever it is non-null.
        /// </summary>
        [XmlIgnore] public bool AzimuthSpecified { get; set; }
        public double Offset { get; set; }
        [XmlIgnore] public bool OffsetSpecified { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ReferenceRecord
    {
        [XmlAttribute] public string ID { get; set; }
        /// <summary>
        /// A DateTime attribute has no Specified flag, so it is always written in xs:dateTime form,
        /// as DateTime.MinValue when never set.
        /// </summary>
        [XmlAttribute] public DateTime TimeStamp { get; set; }
        public string PointName { get; set; }
        public string AntennaID { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class RoundsMeanTurnedAngleResiduals
    {
        [XmlAttribute] public string ID { get; set; }
        [XmlAttribute] public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Each item is written as a MeanTurnedAngleResiduals element with no wrapper element
        /// around the list. Only that type is mapped, so an item of any other type makes
        /// serialization throw, and on read every entry comes back as MeanTurnedAngleResiduals.
        /// </summary>
        [XmlElement("MeanTurnedAngleResiduals", typeof(MeanTurnedAngleResiduals))]
        public object[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class MeanTurnedAngleResiduals
    {
        public string ObservationID { get; set; }
        /// <summary>
        /// Both members are strings whose flags follow from being non-null, so a null ObservationID
        /// or Round is not written.
        /// </summary>
        [XmlIgnore] public bool ObservationIDSpecified => ObservationID != null;
        public string Round { get; set; }
        [XmlIgnore] public bool RoundSpecified => Round != null;
    }

    [XmlType(AnonymousType = true)]
    public class TargetRecord
    {
        [XmlAttribute] public string ID { get; set; }
        [XmlAttribute] public DateTime TimeStamp { get; set; }
        public prismType PrismType { get; set; }
        /// <summary>
        /// PrismConstant and TargetHeight carry no flags, so both are always written, as 0 when
        /// never set.
        /// </summary>
        public double PrismConstant { get; set; }
        public double TargetHeight { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class TraverseAdjustmentRecord
    {
        [XmlAttribute] public string ID { get; set; }
        /// <summary>
        /// Each enum-valued member has a settable flag. Unless the flag is true, the member is left
        /// out on write whatever value it holds.
        /// </summary>
        public adjustmentMethodType AdjustmentMethod { get; set; }
        [XmlIgnore] public bool AdjustmentMethodSpecified { get; set; }
        public errorDistributionType AngularErrorDistribution { get; set; }
        [XmlIgnore] public bool AngularErrorDistributionSpecified { get; set; }
        public errorDistributionType ElevationErrorDistribution { get; set; }
        [XmlIgnore] public bool ElevationErrorDistributionSpecified { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class TraverseClosureRecord
    {
        [XmlAttribute] public string ID { get; set; }
        public string TraverseDefinitionID { get; set; }
        public string TraverseAdjustmentRecordID { get; set; }
        /// <summary>
        /// The misclose and delta doubles are always written. Only TraverseLength depends on its
        /// flag, so a closure built without setting the flag omits the length.
        /// </summary>
        public double AzimuthMisclose { get; set; }
        public double DistanceMisclose { get; set; }
        public double DeltaNorth { get; set; }
        public double DeltaEast { get; set; }
        public double DeltaElevation { get; set; }
        public double TraverseLength { get; set; }
        [XmlIgnore] public bool TraverseLengthSpecified { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class TraverseDefinitionRecord
    {
        [XmlAttribute] public string ID { get; set; }
        [XmlAttribute] public DateTime TimeStamp { get; set; }
        public string TraverseName { get; set; }
        public Notes Notes { get; set; }
        /// <summary>
        /// ListOfStations is written as one wrapping element with a Station child for each entry.
        /// IsNullable = false means null entries get no xsi:nil marker.
        /// </summary>
        [XmlArrayItem("Station", IsNullable = false)]
        public StationForResectionOrBackBearingDataRecord[] ListOfStations { get; set; }
        /// <summary>
        /// BacksightAzimuthKeyedIn and Deleted appear in the output only when their Specified flags
        /// are set.
        /// </summary>
        public booleanType BacksightAzimuthKeyedIn { get; set; }
        [XmlIgnore] public bool BacksightAzimuthKeyedInSpecified { get; set; }
        public booleanType Deleted { get; set; }
        [XmlIgnore] public bool DeletedSpecified { get; set; }
    }

    public class StationForResectionOrBackBearingDataRecord
    {
        /// <summary>
        /// XmlText makes Value the Station element's own text content, so a station carries its
        /// value with no child element.
        /// </summary>
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// Unlike the records above, this class has no anonymous XmlType, so it is a named schema type.
    /// X, Y and Z are always written.
    /// </summary>
    public class vector3DType
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class ellipsoidRecType
    {
        public string EarthRadius { get; set; }
        /// <summary>
        /// Both members are strings with flags tied to being non-null, so EarthRadius and
        /// Flattening are each written only when present.
        /// </summary>
        [XmlIgnore] public bool EarthRadiusSpecified => EarthRadius != null;
        public string Flattening { get; set; }
        [XmlIgnore] public bool FlatteningSpecified => Flattening != null;
    }

    [XmlType(AnonymousType = true)]
    public class CalibrationPointPairs
    {
        /// <summary>
        /// XmlElement on the array writes each pair as a PointPair element directly inside
        /// CalibrationPointPairs, with no extra wrapper. A null array writes no pairs.
        /// </summary>
        [XmlElement("PointPair")]
        public CalibrationPointPair[] Items { get; set; }
    }

    public class CalibrationPointPair
    {
        public string GridPointName { get; set; }
        public string WGS84PointName { get; set; }
        public calibDimensionType Dimension { get; set; }
    }
}
