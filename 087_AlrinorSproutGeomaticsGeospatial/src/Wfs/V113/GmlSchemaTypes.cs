// GML 3.1.1 / Filter Encoding 1.1 schema classes that the generated schema files of this namespace derive from or name
// and that no file held: plainest XmlSerializer form, only the type names (the files read no members of them).
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    /// <summary>
    /// Abstract, so XmlSerializer can never create it directly; only concrete descendants such as
    /// ConcatenatedOperationType, PassThroughOperationType and TransformationType can be
    /// materialized through this chain.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCoordinateOperationBaseType : DefinitionType
    {
    }

    /// <summary>
    /// Middle link of the operation chain: DefinitionType, then the base type above, then this,
    /// with AbstractGeneralTransformationType one level further down.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCoordinateOperationType : AbstractCoordinateOperationBaseType
    {
    }

    /// <summary>
    /// Root under DefinitionType for every coordinate system class here; the ten concrete CS
    /// classes all derive from AbstractCoordinateSystemType, directly below it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCoordinateSystemBaseType : DefinitionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCoordinateSystemType : AbstractCoordinateSystemBaseType
    {
    }

    /// <summary>
    /// Shared abstract base of single parameters and parameter groups; both branches end in the
    /// concrete OperationParameterType and OperationParameterGroupType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractGeneralOperationParameterType : DefinitionType
    {
    }

    /// <summary>
    /// Has no base class, unlike most abstract types here, so it has no tie to AbstractGMLType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractGeneralParameterValueType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractGeneralTransformationType : AbstractCoordinateOperationType
    {
    }

    /// <summary>
    /// Base of the CRS classes that derive from AbstractReferenceSystemType; DerivedCRSType and
    /// ProjectedCRSType sit under AbstractGeneralDerivedCRSType instead.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractReferenceSystemBaseType : DefinitionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractReferenceSystemType : AbstractReferenceSystemBaseType
    {
    }

    /// <summary>
    /// Abstract parent of StyleType, placed directly under AbstractGMLType rather than
    /// DefinitionType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractStyleType : AbstractGMLType
    {
    }

    /// <summary>
    /// Splits into the primitive and complex time branches; only the complex branch has a concrete
    /// class here, TimeTopologyComplexType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractTimeObjectType : AbstractGMLType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractTimePrimitiveType : AbstractTimeObjectType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractTimeComplexType : AbstractTimeObjectType
    {
    }

    /// <summary>
    /// Time reference systems hang off DefinitionType, so the only base they share with the time
    /// object classes is AbstractGMLType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractTimeReferenceSystemType : DefinitionType
    {
    }

    /// <summary>
    /// Concrete and memberless: an element of this type deserializes to an empty instance, and its
    /// attributes and children go to the serializer's unknown-node handling.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class AssociationType
    {
    }

    /// <summary>
    /// Like every concrete CS class here, it adds nothing to AbstractCoordinateSystemType, so
    /// choosing between them changes only the XML type name the serializer uses.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CartesianCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// The compound, geocentric, geographic, temporal and vertical CRS classes all derive directly
    /// from AbstractReferenceSystemType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CompoundCRSType : AbstractReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ConcatenatedOperationType : AbstractCoordinateOperationType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ConversionToPreferredUnitType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class CoordinateSystemAxisBaseType : DefinitionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CoordinateSystemAxisType : CoordinateSystemAxisBaseType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CylindricalCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// The one concrete class that most gml definition branches pass through: coordinate systems,
    /// axes, operations, parameters, methods, time reference systems, eras and units.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DefinitionType : AbstractGMLType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DerivationUnitTermType
    {
    }

    /// <summary>
    /// Shares AbstractGeneralDerivedCRSType with ProjectedCRSType, rather than the
    /// AbstractReferenceSystemType base of the other CRS classes.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DerivedCRSType : AbstractGeneralDerivedCRSType
    {
    }

    /// <summary>
    /// Starts a three-level concrete chain, ObservationType, DirectedObservationType and
    /// DirectedObservationAtDistanceType, each of which is a feature through AbstractFeatureType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ObservationType : AbstractFeatureType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DirectedObservationType : ObservationType
    {
    }

    /// <summary>
    /// Deepest observation class; because it is concrete and memberless, it can be created and
    /// written but carries no observation data.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DirectedObservationAtDistanceType : DirectedObservationType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class EllipsoidalCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Has no base class, so it is not an AbstractGMLType and cannot fill a member typed as one.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ExtentType
    {
    }

    /// <summary>
    /// XmlType sets no TypeName, so its schema type name is the class name as written,
    /// FeatureCollectionType1, in the gml namespace.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class FeatureCollectionType1 : AbstractFeatureCollectionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GeocentricCRSType : AbstractReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class GeographicCRSType : AbstractReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class IdentifierType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class LinearCSType : AbstractCoordinateSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class MeasureListType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ObliqueCartesianCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Abstract link between DefinitionType and the concrete OperationMethodType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class OperationMethodBaseType : DefinitionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OperationMethodType : OperationMethodBaseType
    {
    }

    /// <summary>
    /// Parameter branch of AbstractGeneralOperationParameterType; its group counterpart is
    /// OperationParameterGroupBaseType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class OperationParameterBaseType : AbstractGeneralOperationParameterType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OperationParameterType : OperationParameterBaseType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class OperationParameterGroupBaseType : AbstractGeneralOperationParameterType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OperationParameterGroupType : OperationParameterGroupBaseType
    {
    }

    /// <summary>
    /// Has no base class, so it stands outside the AbstractGeneralOperationParameterType hierarchy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OperationParameterRefType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class PassThroughOperationType : AbstractCoordinateOperationType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class PolarCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Second concrete class under AbstractGeneralDerivedCRSType, next to DerivedCRSType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ProjectedCRSType : AbstractGeneralDerivedCRSType
    {
    }

    /// <summary>
    /// Concrete ring; AbstractRingType, above it, derives from AbstractGeometryType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class RingType : AbstractRingType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class SphericalCSType : AbstractCoordinateSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class StyleType : AbstractStyleType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TemporalCRSType : AbstractReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TemporalCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Era class tied to DefinitionType, while TimeOrdinalEraType has no base class at all.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeCalendarEraType : DefinitionType
    {
    }

    /// <summary>
    /// The calendar, clock, coordinate system and ordinal reference system classes are the four
    /// concrete children of AbstractTimeReferenceSystemType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeCalendarType : AbstractTimeReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeClockType : AbstractTimeReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeCoordinateSystemType : AbstractTimeReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeOrdinalEraType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeOrdinalReferenceSystemType : AbstractTimeReferenceSystemType
    {
    }

    /// <summary>
    /// The only concrete class under AbstractTimeComplexType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimeTopologyComplexType : AbstractTimeComplexType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TransformationType : AbstractGeneralTransformationType
    {
    }

    /// <summary>
    /// Derives from DefinitionType directly, with no abstract link between them.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class UnitDefinitionType : DefinitionType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class UserDefinedCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Derives from CompositeValueType, the only class here with that base.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ValueArrayType : CompositeValueType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class VerticalCRSType : AbstractReferenceSystemType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class VerticalCSType : AbstractCoordinateSystemType
    {
    }

    /// <summary>
    /// Abstract like AbstractFeatureType above it, so reading one needs a concrete subclass that
    /// the serializer knows of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCoverageType : AbstractFeatureType
    {
    }

    /// <summary>
    /// Abstract with no base class, so it is unrelated to the geometry classes and cannot be
    /// instantiated by the serializer.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCurveSegmentType
    {
    }

    /// <summary>
    /// Abstract parent of CurveType and OrientableCurveType, derived from
    /// AbstractGeometricPrimitiveType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractCurveType : AbstractGeometricPrimitiveType
    {
    }

    /// <summary>
    /// Abstract link from AbstractFeatureType to the concrete FeatureCollectionType1.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractFeatureCollectionType : AbstractFeatureType
    {
    }

    /// <summary>
    /// Abstract base shared by the feature collection, coverage and observation branches;
    /// XmlSerializer accepts a derived type in a member typed as this base only when that type is
    /// registered with it, for example through XmlInclude.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractFeatureType : AbstractGMLType
    {
    }

    /// <summary>
    /// Concrete, with no base class, so the serializer can create it directly.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class AbstractRingPropertyType
    {
    }

    /// <summary>
    /// Abstract link that places RingType under AbstractGeometryType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractRingType : AbstractGeometryType
    {
    }

    /// <summary>
    /// Abstract and directly under AbstractGMLType, with no subclass among these types.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public abstract class AbstractTimeSliceType : AbstractGMLType
    {
    }

    /// <summary>
    /// Concrete, memberless and without a base class, so it has no tie to CurveType.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CurvePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CurveType : AbstractCurveType
    {
    }

    /// <summary>
    /// Sibling of CurveType: both derive from AbstractCurveType without adding members.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OrientableCurveType : AbstractCurveType
    {
    }
}
