// InfraGML 1.0 schema classes (http://www.opengis.net/infragml/*/1.0) that the InfraGML import reads and that no other
// file holds, in their plainest XmlSerializer form: only the members the import code reads.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LandInfraDatasetType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class AbstractDataType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class SpatialRepresentationType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class FeatureTypeLinearlyReferencedLocation
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class LinearlyReferencedLocationType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class PropertySetPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class PropertySetType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class PropertyPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class SurveyMarkType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentCurveType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentCurvePropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentCurveTypeHorizontal
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class AlignmentCurveTypeVertical
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorizontalType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorSegmentType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorSegmentTypeGeometry
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DHorSegmentTypeGeometryCircularArcSegment
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DVerticalType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class Alignment2DVertSegmentType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/alignment/1.0")]
    public partial class TransitionCurveType : Alrinor.Sprout.Data.Gml.V321.AbstractCurveSegmentType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class AntennaType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class CameraType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class EDMType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class GNSSType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class GenericDistanceType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class LaserScannerType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class LevelType : SurveySensorType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class TpsTypeCamera : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class TpsTypeEDM : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class TpsTypeVericalAngle : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class AngularCorrectionType : CorrectionType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/equipment/1.0")]
    public partial class RtkInfoType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class SurveyResultType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class AverageType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class ImageType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class PointCloudType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class StakeoutType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class StringType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class TargetPointType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/surveyresults/1.0")]
    public partial class UserDefinedType : SurveyResultType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/facility/1.0")]
    public partial class FacilityType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/facility/1.0")]
    public partial class FacilityPartType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/facility/1.0")]
    public partial class BuildingType : FacilityType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/facility/1.0")]
    public partial class PhysicalElementType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
    public partial class SurveyObservationType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
    public partial class SetupType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
    public partial class InstrumentPointType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
    public partial class GnssObservationType : SurveyObservationType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/observations/1.0")]
    public partial class GnssQualityType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LandFeatureType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LandElementType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LandLayerType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LandSurfaceType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class LinearLayerType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class SolidLayerType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/landfeature/1.0")]
    public partial class SurfacesLayerType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/project/1.0")]
    public partial class ProjectType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/project/1.0")]
    public partial class ProjectPartType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/railway/1.0")]
    public partial class RailwayType : FacilityType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/railway/1.0")]
    public partial class RailwayElementType : FacilityPartType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/sampling/1.0")]
    public partial class SamplingFeatureType : FeatureType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementType : FacilityPartType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementSetType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class RoadElementSetPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class StringLinePropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class StringLineSetType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class StringLineSetPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class StringLineTypeGeometry
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class StringLineTypeStringLineID : IDType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0", TypeName = "SurfacePropertyType")]
    public partial class SurfacePropertyType1
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class SurfaceSetPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    public partial class PolyfaceMeshType : Alrinor.Sprout.Data.Gml.V321.AbstractSurfaceType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class RoadWithCrossSectionType : RoadType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class RoadCrossSectionAreaType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionSetType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionSetPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionComponentType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/roadcrosssection/1.0")]
    public partial class CrossSectionPointType : AbstractDataType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/infragml/core/1.0")]
    public partial class GF_PropertyTypeType : Alrinor.Sprout.Data.Gml.V321.AbstractGMLType
    {
    }

}
