// JobXML schema types that the generated classes name but that no file holds. The reader
// classes only carry them, so they hold no members; choice enums list the element names
// of the properties they identify. Simple types whose values no caller names are empty
// element types, since a serializable enum needs members.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    /// <summary>
    /// Like every empty class below, this one keeps only the fact that its element is present. On
    /// read the serializer skips the element's attributes and children as unknown nodes, and on
    /// write it emits an empty element, so a job loaded and saved through these types loses the
    /// content of these records. The implicit public constructor must stay so the serializer can
    /// create instances.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class AreaRecord { }

    [XmlType(AnonymousType = true)]
    public class CatchPoint { }

    [XmlType(AnonymousType = true)]
    public class CatchPointTemplateReport { }

    [XmlType(AnonymousType = true)]
    public class ComputeAreaRecord { }

    [XmlType(AnonymousType = true)]
    public class ContinuousParametersRecord { }

    [XmlType(AnonymousType = true)]
    public class CoordinateSystemRecord { }

    [XmlType(AnonymousType = true)]
    public class CorrectionsRecord { }

    [XmlType(AnonymousType = true)]
    public class CrossSectionReport { }

    [XmlType(AnonymousType = true)]
    public class CustomEntityRecord { }

    [XmlType(AnonymousType = true)]
    public class CustomTypeRecord { }

    [XmlType(AnonymousType = true)]
    public class CustomXmlRecord { }

    [XmlType(AnonymousType = true)]
    public class DTMDeltas { }

    [XmlType(AnonymousType = true)]
    public class DTMDesign { }

    [XmlType(AnonymousType = true)]
    public class DeltasRelativeToDTM { }

    [XmlType(AnonymousType = true)]
    public class DeviceAxisOrientationData { }

    [XmlType(AnonymousType = true)]
    public class DuplicatePointToleranceSettings { }

    [XmlType(AnonymousType = true)]
    public class EchoSounderConfigurationRecord { }

    [XmlType(AnonymousType = true)]
    public class ElevationDesign { }

    [XmlType(AnonymousType = true)]
    public class EndRoundRecord { }

    [XmlType(AnonymousType = true)]
    public class EndRoundsRecord { }

    [XmlType(AnonymousType = true)]
    public class EquatedStation { }

    [XmlType(AnonymousType = true)]
    public class EventStoreRecord { }

    [XmlType(AnonymousType = true)]
    public class ExtraPointDesignElevations { }

    [XmlType(AnonymousType = true)]
    public class ImportDataBeginRecord { }

    [XmlType(AnonymousType = true)]
    public class ImportDataEndRecord { }

    [XmlType(AnonymousType = true)]
    public class InitialisationRecord { }

    [XmlType(AnonymousType = true)]
    public class IntegratedSurveyStyle { }

    /// <summary>
    /// IncludeInSchema false keeps this enum out of generated schemas. As a choice identifier, each
    /// member stands for the element with the same spelling. On write, the value at index i picks
    /// the element name for item i, and on read it records which element was met. The choice array
    /// must therefore be as long as the items array, and a member renamed away from its element
    /// name no longer matches.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType { AlignmentDesign, ArcDesign, CatchPoint, CatchPointTemplateReport, CrossSectionReport, DTMDeltas, DTMDesign, DeltasRelativeToDTM, ElevationDesign, ExtraPointDesignElevations, GridDeltas, LineDesign, LinearDeltas, Notes, PointDesign, PolarDeltas, RoadDesign, SecondaryRoadDeltas, SlopeDesign, StakeoutElevationDesign }

    /// <summary>
    /// This is a separate enum that follows the same rules as ItemsChoiceType, and none of its six
    /// members shares a name with that one. A choice array can hold only the enum its property is
    /// declared with.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType1 { Attitude, AttitudeStandardDeviation, BiVector, MagneticDirectionDisturbance, MagneticStengthDisturbance, StandardDeviation }

    [XmlType(AnonymousType = true)]
    public class LevelLoopCloseRecord { }

    [XmlType(AnonymousType = true)]
    public class LevelLoopOpenRecord { }

    [XmlType(AnonymousType = true)]
    public class LevelTestResultsRecord { }

    [XmlType(AnonymousType = true)]
    public class LocalTransformationRecord { }

    [XmlType(AnonymousType = true)]
    public class MeasurementStack { }

    [XmlType(AnonymousType = true)]
    public class MediaFileRecord { }

    [XmlType(AnonymousType = true)]
    public class NTRIPDataSourceRecord { }

    [XmlType(AnonymousType = true)]
    public class NoteRecord { }

    [XmlType(AnonymousType = true)]
    public class PostProcessRecord { }

    [XmlType(AnonymousType = true)]
    public class SBASOffsetRecord { }

    [XmlType(AnonymousType = true)]
    public class ScanningRecord { }

    [XmlType(AnonymousType = true)]
    public class SiteCalibrationSettings { }

    [XmlType(AnonymousType = true)]
    public class StakeOutSettings { }

    [XmlType(AnonymousType = true)]
    public class StartRoundRecord { }

    [XmlType(AnonymousType = true)]
    public class StartRoundsRecord { }

    [XmlType(AnonymousType = true)]
    public class SurveyEventRecord { }

    [XmlType(AnonymousType = true)]
    public class TiltSensorCalibrationRecord { }

    [XmlType(AnonymousType = true)]
    public class TotalStationSettings { }

    [XmlType(AnonymousType = true)]
    public class TunnelCrossSectionRecord { }

    [XmlType(AnonymousType = true)]
    public class TunnelSetoutPointsRecord { }

    [XmlType(AnonymousType = true)]
    public class TunnelSettingsRecord { }

    [XmlType(AnonymousType = true)]
    public class VolumeRecord { }

    /// <summary>
    /// From here on the classes carry no XmlType attribute, so each maps to a named XML type called
    /// after its class rather than to an anonymous one. Where they stand in for simple types, the
    /// element's text is dropped on read and an empty element is written, so the value does not
    /// survive a load and save.
    /// </summary>
    public class associatedFileType { }

    public class ellipsoidRecWithIDType { }

    public class roverBaseOptionsRecordType { }

    public class roverBaseOptionsSurveyType { }

    public class satelliteDifferentialCorrectionType { }

    public class scanType { }

    public class servoType { }

    public class setHorizCircleModeType { }

    public class sideSlopeFromAlignMethodType { }

    public class sideSlopeType { }

    public class sightType { }

    public class skewMethodType { }

    public class stakeoutMethodType { }

    public class surveyOptionsType { }

    public class surveyStyleDeviceType { }

    public class tiltEventType { }

    public class tiltSensorStatusType { }

    public class unitsRecType { }
}
