/*
 * Declares the XmlSerializer object model for RecordedData-0.1 session metadata. It covers unit
 * enums, measured values that carry a unit attribute, time and position records, sensor, gimbal,
 * GNSS and platform descriptions, and Session, which ties installed hardware, device logs and
 * survey projects together. Every type carries the same XmlType namespace, so XML elements bind to
 * these classes only in that namespace. Optional values follow the serializer's XxxSpecified
 * convention, polymorphic members list their subclasses with XmlInclude, and Position pairs its
 * Items array with a parallel ItemsElementName array. The types only hold data for the serializer
 * to read and write.
 */
using System;
using System.Xml.Serialization;

// The RecordedData-0.1 schema types that RecordedDataMetaData.cs and Sessions.cs refer to but
// do not hold, in the same xsd-generated form. Enum names that this part writes and that the
// .uav readers read under another name stand as aliases of one value.
namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// Each member name is written verbatim as the attribute text, so renaming a member changes
    /// which document values are read and written.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum LatitudeUom { degree, radian }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum LongitudeUom { degree, radian }

    /// <summary>
    /// metre = m gives both names the numeric value 0, so a length set to metre compares equal to m
    /// and the two cannot be told apart afterwards.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumLengthUnit { m, mm, cm, ft, metre = m }

    /// <summary>
    /// degree = deg shares value 0 with deg in the same way, so code may use either name.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumAngleUnit { deg, rad, degree = deg }

    /// <summary>
    /// Chosen per Time record through its Type attribute; UTC is value 0 and is what an unset Type
    /// holds.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumTimeType { UTC, GPS }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumTimeUnit { second, millisecond, microsecond }

    /// <summary>
    /// The @ only escapes the C# keyword; the member's name, and so its XML text, is byte.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumByteUnit { @byte, kilobyte, megabyte }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum SensorDataType { RealData, SimulatedData }

    /// <summary>
    /// Gnss is an alias of GNSSDevice (value 0), so a DeviceLog typed with either name holds the
    /// same value.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumLogSource { GNSSDevice, Gimbal, Gnss = GNSSDevice }

    /// <summary>
    /// ImageCamera is an alias of CAMERA, value 0.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumSensorsType { CAMERA, ImageCamera = CAMERA }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumCalibrationType { geometric }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public enum EnumPlatformType { Drone }

    /// <summary>
    /// IncludeInSchema = false keeps this enum out of a generated schema; it only names which
    /// element each Position.Items entry is written as.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1", IncludeInSchema = false)]
    public enum ItemsChoiceType { EPSGReferenceCode, EPSGId, EPSGName }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class AngleValue
    {
        /// <summary>
        /// uom is written only while uomSpecified is true, by the serializer's XxxSpecified rule;
        /// on reading, the flag is set true when the attribute is present.
        /// </summary>
        [XmlAttribute] public EnumAngleUnit uom { get; set; }
        [XmlIgnore] public bool uomSpecified { get; set; }
        /// <summary>
        /// XmlText makes the number the element content: uom = deg and Value = 12.5 on Roll give a
        /// Roll element with attribute uom set to deg and content 12.5.
        /// </summary>
        [XmlText] public decimal Value { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class TimeValue
    {
        [XmlAttribute] public EnumTimeUnit uom { get; set; }
        [XmlIgnore] public bool uomSpecified { get; set; }
        /// <summary>
        /// Same shape as AngleValue; with uomSpecified false the element carries a bare number with
        /// no unit attribute.
        /// </summary>
        [XmlText] public decimal Value { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class ByteValue
    {
        [XmlAttribute] public EnumByteUnit uom { get; set; }
        [XmlIgnore] public bool uomSpecified { get; set; }
        /// <summary>
        /// A ulong, unlike the decimal values above, so only whole non-negative counts can be
        /// stored.
        /// </summary>
        [XmlText] public ulong Value { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Time
    {
        /// <summary>
        /// Each time form has its own Specified flag, so a record can carry a DateTime, a Week and
        /// WeekSecond pair, both, or neither; only forms whose flag is true are written.
        /// </summary>
        public DateTime DateTime { get; set; }
        [XmlIgnore] public bool DateTimeSpecified { get; set; }
        public int Week { get; set; }
        [XmlIgnore] public bool WeekSpecified { get; set; }
        public decimal WeekSecond { get; set; }
        [XmlIgnore] public bool WeekSecondSpecified { get; set; }
        /// <summary>
        /// No Specified flag, so Type is always written and is UTC (value 0) when never set.
        /// </summary>
        [XmlAttribute] public EnumTimeType Type { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Position
    {
        public Latitude Latitude { get; set; }
        public Longitude Longitude { get; set; }
        public LengthValue EllipsoidHeight { get; set; }
        /// <summary>
        /// Each string in Items is written as the element named by the ItemsElementName entry at
        /// the same index, so the two arrays must have the same length; Items holding one string s
        /// with ItemsElementName {EPSGName} gives one EPSGName element containing s.
        /// </summary>
        [XmlElement("EPSGReferenceCode", typeof(string))]
        [XmlElement("EPSGId", typeof(string))]
        [XmlElement("EPSGName", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }
        /// <summary>
        /// XmlIgnore keeps the choice array out of the XML; the serializer fills it on reading, one
        /// entry per Items string.
        /// </summary>
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// XmlInclude lets a member declared as TimeAndPosition, such as Project.Start, hold a
    /// TimeAndPositionAndAttitude; the serializer then marks the element with xsi:type.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(TimeAndPositionAndAttitude))]
    public class TimeAndPosition
    {
        public Time Time { get; set; }
        public Position Position { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class TimeAndPositionAndAttitude : TimeAndPosition
    {
        public TimeAndPositionAndAttitudeAttitude Attitude { get; set; }
    }

    /// <summary>
    /// AnonymousType maps this class to a type defined inline in the Attitude element, so its long
    /// class name never appears in the XML.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class TimeAndPositionAndAttitudeAttitude
    {
        public AngleValue Roll { get; set; }
        public AngleValue Pitch { get; set; }
        public AngleValue Heading { get; set; }
    }

    /// <summary>
    /// Frame is abstract, so a value where a Frame is declared must be one of the XmlInclude-listed
    /// subclasses, and it is written with xsi:type naming that subclass.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(UAVSensorFrame))]
    [XmlInclude(typeof(GenericFrame))]
    [XmlInclude(typeof(RCDFrame))]
    public abstract class Frame
    {
        public string FileName { get; set; }
        /// <summary>
        /// Always written; an unset Type is RealData, value 0.
        /// </summary>
        [XmlAttribute] public SensorDataType Type { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class UAVSensorFrame : Frame
    {
        public string CameraSerialNo { get; set; }
        /// <summary>
        /// Declared as the attitude subclass directly, so no xsi:type is needed here.
        /// </summary>
        public TimeAndPositionAndAttitude ExposurePulse { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class LeverArm
    {
        public Lever LeverX { get; set; }
        public Lever LeverY { get; set; }
        public Lever LeverZ { get; set; }
    }

    /// <summary>
    /// GenericSensorDescription adds no members, so a written description carries only SerialNo
    /// plus the xsi:type naming the subclass.
    /// </summary>
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(GenericSensorDescription))]
    public abstract class SensorDescription
    {
        public string SerialNo { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class GenericSensorDescription : SensorDescription
    {
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class CalibrationFiles
    {
        public string CalibrationFile { get; set; }
        [XmlAttribute] public EnumCalibrationType CalibrationType { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Sensor
    {
        public string Name { get; set; }
        [XmlAttribute] public EnumSensorsType Type { get; set; }
        /// <summary>
        /// With TypeSpecified false the Type attribute is omitted, even though it still holds
        /// CAMERA in memory.
        /// </summary>
        [XmlIgnore] public bool TypeSpecified { get; set; }
        /// <summary>
        /// XmlElement on an array writes each entry as a repeated SensorDescription element
        /// directly inside Sensor, with no wrapper; a null array writes none.
        /// </summary>
        [XmlElement("SensorDescription")] public SensorDescription[] SensorDescription { get; set; }
        public CalibrationFiles SensorCalibrationFiles { get; set; }
        public LeverArm LeverArm { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Gimbal
    {
        public string Id { get; set; }
        public string Id1 { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string SerialNo { get; set; }
        public LeverArm LeverArm { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class GNSSAntenna
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string SerialNo { get; set; }
        public LeverArm LeverArm { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class GNSSDevice
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string SerialNo { get; set; }
        public string RealTimeSolutionFileName { get; set; }
        public string GNSSIMURawDataFileName { get; set; }
        /// <summary>
        /// An int with no Specified flag, so it is always written and reads as 0 when absent.
        /// </summary>
        public int GPSToUTCOffsetSec { get; set; }
        public GNSSAntenna GNSSAntenna { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Platform
    {
        [XmlAttribute] public EnumPlatformType Type { get; set; }
        public string Name { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// The XML element name comes from this property name, so renaming the property changes
        /// what is read and written.
        /// </summary>
        public string FimwareVersion { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class InstalledElements
    {
        /// <summary>
        /// Sensors and GNSS repeat without a wrapper element; each GNSSDevice entry is written as
        /// an element named GNSS.
        /// </summary>
        [XmlElement("Sensors")] public Sensor[] Sensors { get; set; }
        public Gimbal Gimbal { get; set; }
        [XmlElement("GNSS")] public GNSSDevice[] GNSS { get; set; }
        public Platform Platform { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class DeviceLog
    {
        public string Name { get; set; }
        public string LogFileUri { get; set; }
        /// <summary>
        /// An attribute with no Specified flag; a log never given a Type is written as GNSSDevice,
        /// value 0.
        /// </summary>
        [XmlAttribute] public EnumLogSource Type { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class SurveyLine
    {
        [XmlAttribute] public string Id { get; set; }
        public string Name { get; set; }
        public string Uri { get; set; }
        /// <summary>
        /// Recordings and annotations repeat directly inside SurveyLine, with no wrapper element.
        /// </summary>
        [XmlElement("SensorRecording")] public SensorRecording[] SensorRecording { get; set; }
        [XmlElement("Annotation")] public Annotation[] Annotation { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class SurveyPlan
    {
        [XmlAttribute] public string Id { get; set; }
        public string Name { get; set; }
        [XmlElement("SurveyLine")] public SurveyLine[] SurveyLine { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Project
    {
        [XmlAttribute] public string Id { get; set; }
        /// <summary>
        /// Both Id and UUID are plain string attributes; nothing here checks their format.
        /// </summary>
        [XmlAttribute] public string UUID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Start and End are declared as TimeAndPosition but can hold the attitude subclass through
        /// its XmlInclude.
        /// </summary>
        public TimeAndPosition Start { get; set; }
        public TimeAndPosition End { get; set; }
        [XmlElement("Plan")] public SurveyPlan[] Plan { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class GeoSpatialProjects
    {
        [XmlElement("Project")] public Project[] Project { get; set; }
    }

    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    public class Session
    {
        /// <summary>
        /// Session Id is written as an attribute and has no Specified flag, so it is always
        /// present, 0 when unset.
        /// </summary>
        [XmlAttribute] public ulong Id { get; set; }
        public string Name { get; set; }
        public Time Start { get; set; }
        public Time End { get; set; }
        public InstalledElements InstallationDescription { get; set; }
        /// <summary>
        /// XmlArrayItem makes DeviceRawLogs a wrapper element with one DeviceLog child per entry,
        /// unlike Sensors and GNSS, which repeat without a wrapper.
        /// </summary>
        [XmlArrayItem("DeviceLog")] public DeviceLog[] DeviceRawLogs { get; set; }
        public GeoSpatialProjects Projects { get; set; }
    }
}
