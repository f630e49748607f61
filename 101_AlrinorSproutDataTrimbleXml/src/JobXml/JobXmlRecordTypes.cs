// JobXML record types that the schema classes and the import use but that no file holds.
// Written from their callers: only the members read by the code, in the shape of the
// xsd-generated classes beside them. Simple types whose values no caller names are empty
// element types, since a serializable enum needs members.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    public class gridPosType
    {
        /// <summary>
        /// Unqualified form writes North, East and Elevation without namespace qualification, even
        /// when the parent element is namespace-qualified. Kept as strings, they pass through
        /// unparsed and a null one is omitted.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string North { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string East { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Elevation { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class WGS84
    {
        /// <summary>
        /// Latitude, Longitude and Height are doubles with no flags, so all three are always
        /// written, and a missing element reads as 0.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Latitude { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Longitude { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Height { get; set; }
    }

    /// <summary>
    /// Local inherits all three unqualified members from WGS84, so it serializes the same elements
    /// and a Local can be used wherever a WGS84 is expected.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class Local : WGS84
    {
    }

    [XmlType(AnonymousType = true)]
    public class ECEF
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double X { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Y { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Z { get; set; }
    }

    /// <summary>
    /// RTXECEF inherits X, Y and Z from ECEF, so both produce the same three unqualified elements.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class RTXECEF : ECEF
    {
    }

    [XmlType(AnonymousType = true)]
    public class ECEFDeltas
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeltaX { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeltaY { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeltaZ { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class Notes
    {
        /// <summary>
        /// Each string becomes its own Note element directly inside Notes. A null Items array
        /// leaves Notes with no children.
        /// </summary>
        [XmlElement("Note", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] Items { get; set; }
    }

    /// <summary>
    /// With no members, this class writes as an empty element. Child content found on read is
    /// skipped as unknown rather than failing. The empty classes below behave the same way.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class Precision { }

    [XmlType(AnonymousType = true)]
    public class CustomXmlSubRecord { }

    [XmlType(AnonymousType = true)]
    public class EchoSounding { }

    [XmlType(AnonymousType = true)]
    public class LaserOffset { }

    [XmlType(AnonymousType = true)]
    public class Measure3DAxes { }

    [XmlType(AnonymousType = true)]
    public class MiningAutostake { }

    [XmlType(AnonymousType = true)]
    public class PointOnPlane { }

    [XmlType(AnonymousType = true)]
    public class StationAndOffset { }

    [XmlType(AnonymousType = true)]
    public class ScapiCustomProjectionData { }

    public class areaEntityType { }

    public class itemType { }

    /// <summary>
    /// Members are written and read by name, so text matching none of them fails deserialization. A
    /// property of this type that is never set holds the first member, KeyedIn.
    /// </summary>
    public enum surveyMethodType
    {
        KeyedIn, Autonomous, Float, Fix, Code, WAAS, Inertial, NetworkFloat, NetworkFix, OmniSTARHP, OmniSTARVBS,
        xFillFloat, xFillFix, SingleWireLeveling, ThreeWireLeveling, ElectronicLevel, TrigLeveling, Leveling,
        RTK, NetworkRTK, RTKxFill
    }

    /// <summary>
    /// An unset value is NoAdjustment, the first member, and is written under that name.
    /// </summary>
    public enum vertAdjType { NoAdjustment, InclinedPlane, GeoidModel, GeoidModelAndInclinedPlane }

    /// <summary>
    /// An unset value is StationSetup. Reordering members changes their numeric values but not the
    /// text written to XML.
    /// </summary>
    public enum stationType
    {
        StationSetup, StationSetupPlus, StandardResection, HelmertResection, StationElevationSetup, ReflineStationSetup, ScanStation
    }

    public class scaleType { }

    public class stationSetupBacksightObservationUseType { }

    public class triangleSolutionMethodType { }

    public class tectonicPlateNameType { }

    public class scaleApplicationMethodType { }
}
