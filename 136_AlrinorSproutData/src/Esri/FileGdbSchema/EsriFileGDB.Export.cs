// The Esri File Geodatabase XML schema types (namespace http://www.esri.com/schemas/ArcGIS/10.3) that the file
// geodatabase export writes as the definitions of its feature dataset, feature classes, fields, indexes and domains,
// in their plain XmlSerializer form: only the members the export sets.
using System.Xml.Serialization;

namespace EsriFileGDB
{
    /// <summary>
    /// Gives XmlSerializer the element layout of the Esri schema types the export writes. It
    /// extends the partial DEFeatureClass, Field, Domain and GeometryDef that the import types
    /// declare, so one class both reads and writes a definition. Each type sits in the Esri
    /// namespace, while Namespace = "" writes every property as an unqualified child element.
    /// DataElement's XmlInclude list lets a DEFeatureDataset or DEFeatureClass held as a
    /// DataElement be written with its xsi:type. A value-type property paired with an XmlIgnore'd
    /// ...Specified flag is written only when that flag is true, so setting the value alone does
    /// not write it. Unpaired ones such as DatasetType, HasOID or Length are always written,
    /// defaults included.
    /// </summary>
    public enum esriDatasetType
    {
        esriDTAny,
        esriDTContainer,
        esriDTGeo,
        esriDTFeatureDataset,
        esriDTFeatureClass,
        esriDTPlanarGraph,
        esriDTGeometricNetwork,
        esriDTTopology,
        esriDTText,
        esriDTTable
    }

    public enum esriFeatureType
    {
        /// <summary>
        /// Enums are written by member name, so these explicit numbers and the gap from 1 to 7
        /// matter only to code that casts to or from int; no member has the value 0.
        /// </summary>
        esriFTSimple = 1,
        esriFTSimpleJunction = 7,
        esriFTSimpleEdge = 8,
        esriFTComplexJunction = 9,
        esriFTComplexEdge = 10,
        esriFTAnnotation = 11,
        esriFTCoverageAnnotation = 12,
        esriFTDimension = 13,
        esriFTRasterCatalogItem = 14
    }

    public enum esriMergePolicyType
    {
        /// <summary>
        /// Numbering starts at 1, so a Domain whose MergePolicy is left at its default 0 holds no
        /// named value.
        /// </summary>
        esriMPTSumValues = 1,
        esriMPTAreaWeighted = 2,
        esriMPTDefaultValue = 3
    }

    public enum esriSplitPolicyType
    {
        /// <summary>
        /// Like the merge policy, numbering starts at 1, so the default 0 names no member.
        /// </summary>
        esriSPTGeometryRatio = 1,
        esriSPTDuplicate = 2,
        esriSPTDefaultValue = 3
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    [XmlInclude(typeof(DEFeatureDataset))]
    [XmlInclude(typeof(DEFeatureClass))]
    public abstract partial class DataElement
    {
        [XmlElement(Namespace = "")]
        public string CatalogPath { get; set; }

        [XmlElement(Namespace = "")]
        public string Name { get; set; }

        [XmlElement(Namespace = "")]
        public bool ChildrenExpanded { get; set; }

        /// <summary>
        /// While false, ChildrenExpanded is left out of the XML whatever it holds.
        /// </summary>
        [XmlIgnore]
        public bool ChildrenExpandedSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public abstract partial class DEDataset : DataElement
    {
        /// <summary>
        /// Always written, with no Specified flag; its default is esriDTAny, the first member, so a
        /// dataset must set its real kind here.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriDatasetType DatasetType { get; set; }

        [XmlElement(Namespace = "")]
        public bool Versioned { get; set; }

        [XmlIgnore]
        public bool VersionedSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public bool CanVersion { get; set; }

        [XmlIgnore]
        public bool CanVersionSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class DEFeatureDataset : DEDataset
    {
        /// <summary>
        /// Belongs to the feature dataset only; a feature class carries its own SpatialReference.
        /// </summary>
        [XmlElement(Namespace = "")]
        public SpatialReference SpatialReference { get; set; }
    }

    public partial class DEFeatureClass
    {
        /// <summary>
        /// This part adds the export members; the XmlRoot, XmlType and DEDataset base come from the
        /// other declaration of DEFeatureClass, and XmlSerializer writes the members of both parts.
        /// </summary>
        [XmlElement(Namespace = "")]
        public bool HasOID { get; set; }

        [XmlElement(Namespace = "")]
        public string OIDFieldName { get; set; }

        /// <summary>
        /// A null Indexes leaves the element out; otherwise it wraps an IndexArray element with one
        /// Index child per array entry.
        /// </summary>
        [XmlElement(Namespace = "")]
        public Indexes Indexes { get; set; }

        [XmlElement(Namespace = "")]
        public string CLSID { get; set; }

        [XmlElement(Namespace = "")]
        public string EXTCLSID { get; set; }

        [XmlElement(Namespace = "")]
        public string AliasName { get; set; }

        [XmlElement(Namespace = "")]
        public string ModelName { get; set; }

        [XmlElement(Namespace = "")]
        public bool HasGlobalID { get; set; }

        [XmlIgnore]
        public bool HasGlobalIDSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public bool EditorTrackingEnabled { get; set; }

        [XmlIgnore]
        public bool EditorTrackingEnabledSpecified { get; set; }

        /// <summary>
        /// Always written, and esriFeatureType has no 0 member, so this must be set, for example to
        /// esriFTSimple, before serializing.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriFeatureType FeatureType { get; set; }

        [XmlElement(Namespace = "")]
        public string ShapeFieldName { get; set; }

        [XmlElement(Namespace = "")]
        public bool HasM { get; set; }

        [XmlIgnore]
        public bool HasMSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public bool HasZ { get; set; }

        [XmlIgnore]
        public bool HasZSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public bool HasSpatialIndex { get; set; }

        [XmlIgnore]
        public bool HasSpatialIndexSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public string AreaFieldName { get; set; }

        [XmlElement(Namespace = "")]
        public string LengthFieldName { get; set; }

        [XmlElement(Namespace = "")]
        public SpatialReference SpatialReference { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class Indexes
    {
        [XmlArray(Namespace = "")]
        [XmlArrayItem("Index", Namespace = "")]
        public Index[] IndexArray { get; set; }
    }

    [XmlType(Namespace = "http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class Index
    {
        [XmlElement(Namespace = "")]
        public string Name { get; set; }

        [XmlElement(Namespace = "")]
        public bool IsUnique { get; set; }

        [XmlElement(Namespace = "")]
        public bool IsAscending { get; set; }

        /// <summary>
        /// Reuses the Fields type, so each indexed field is written as a full Field element inside
        /// FieldArray.
        /// </summary>
        [XmlElement(Namespace = "")]
        public Fields Fields { get; set; }
    }

    public partial class Field
    {
        [XmlElement(Namespace = "")]
        public bool IsNullable { get; set; }

        /// <summary>
        /// Always written, so a field that leaves Length unset still gets a Length element of 0.
        /// </summary>
        [XmlElement(Namespace = "")]
        public int Length { get; set; }

        [XmlElement(Namespace = "")]
        public bool Required { get; set; }

        [XmlIgnore]
        public bool RequiredSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public bool Editable { get; set; }

        [XmlIgnore]
        public bool EditableSpecified { get; set; }

        [XmlElement(Namespace = "")]
        public string ModelName { get; set; }
    }

    public partial class Domain
    {
        /// <summary>
        /// Joins DomainName from the abstract Domain; these three members have no Specified flags
        /// and are always written.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriFieldType FieldType { get; set; }

        /// <summary>
        /// MergePolicy and SplitPolicy have no 0 member, so both need a value before a Domain is
        /// written.
        /// </summary>
        [XmlElement(Namespace = "")]
        public esriMergePolicyType MergePolicy { get; set; }

        [XmlElement(Namespace = "")]
        public esriSplitPolicyType SplitPolicy { get; set; }
    }

    public partial class GeometryDef
    {
        /// <summary>
        /// These join GeometryType and SpatialReference from the other part; they are always
        /// written, unlike DEFeatureClass's HasM and HasZ, which wait for their Specified flags.
        /// </summary>
        [XmlElement(Namespace = "")]
        public bool HasM { get; set; }

        [XmlElement(Namespace = "")]
        public bool HasZ { get; set; }
    }
}
