// GML 3.2.1 CRS classes and ISO 19139 metadata classes (gmd/gco) that the metadata schema files of this folder name and no
// file holds, in their plainest XmlSerializer form: no import reads their members.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class AbstractCRSType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class AbstractDatumType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class EllipsoidType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class PrimeMeridianType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class TemporalCSType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class TimeCSType : AbstractGMLType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class AffineCSPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class CartesianCSPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class ObliqueCartesianCSPropertyType
    {
    }

    [XmlType(Namespace = "http://www.opengis.net/gml/3.2")]
    public partial class ImageDatumPropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class CodeListValue_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class Binary_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class Boolean_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class CharacterString_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class Integer_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gco")]
    public partial class Measure_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class AbstractMD_Identification_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class AbstractMD_SpatialRepresentation_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_Georectified_Type : MD_GridSpatialRepresentation_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_Georeferenceable_Type : MD_GridSpatialRepresentation_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_ObligationCode_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class AbstractDQ_TemporalAccuracy_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_CompletenessCommission_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_CompletenessOmission_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_ConceptualConsistency_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_DomainConsistency_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_FormatConsistency_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class DQ_TopologicalConsistency_Type : AbstractObject_Type
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class CI_Citation_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class CI_OnlineResource_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class CI_ResponsibleParty_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class EX_Extent_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class LI_ProcessStep_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_CellGeometryCode_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_DimensionNameTypeCode_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_ReferenceSystem_PropertyType
    {
    }

    [XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
    public partial class MD_RepresentativeFraction_PropertyType
    {
    }

}
