/*
 * Bridges the export code's untyped object references to concrete domain and serialization types.
 * Each member is a static one-liner that casts its first argument to one known type and reads or
 * writes a single field, property or extension result. Values flow from the domain side (technical
 * points, positions, features, shapes, GNSS baselines and measurements) into the HexagonLandXML
 * V19 and LandXML V12 schema classes. The accessors hold no state and can be called in any order.
 * An argument of the wrong runtime type throws InvalidCastException, and a null target throws
 * NullReferenceException on member access. Optional schema values come as a value setter plus a
 * Specified setter.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents LandXML 1.2 with vendor extensions.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        // ----------------------------------------
        // coordinate systems
        // ----------------------------------------

        internal static void SetGeodeticEllipsoidHeight(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).hghtE = value; }

        /// <summary>
        /// The orthometric height goes into hghthO and its flag into hghthOSpecified; in
        /// XmlSerializer-style generated classes an optional value field is written only when its
        /// companion Specified flag is true, so setting the height without the flag leaves it out
        /// of the output.
        /// </summary>
        internal static void SetGeodeticOrthometricHeightSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).hghthOSpecified = value; }

        /// <summary>
        /// Takes a double, so unlike the object-typed setters there is no cast on the value; only
        /// the cast of the target can fail.
        /// </summary>
        internal static void SetGeodeticOrthometricHeight(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).hghthO = value; }

        /// <summary>
        /// Reads the kind from any ICoordinateReferenceSystem implementation, so the argument need
        /// not be one of the schema classes the surrounding setters expect.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystemKind GetCoordinateSystemKind(object a){ return ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)a).CoordinateSystem; }

        /// <summary>
        /// The ellipsoid height that SetGeodeticEllipsoidHeight stores in hghtE follows the same
        /// pairing: it is emitted only once this flag is set to true.
        /// </summary>
        internal static void SetGeodeticEllipsoidHeightSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).hghtESpecified = value; }

        /// <summary>
        /// Northing n is written straight to the grid object; nothing here converts or checks the
        /// value, so the caller decides which axis value lands in n.
        /// </summary>
        internal static void SetGridNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType)a).n = value; }

        /// <summary>
        /// Easting follows the value-plus-flag pattern: e is written only when eSpecified is true.
        /// </summary>
        internal static void SetGridEastingSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType)a).eSpecified = value; }

        internal static void SetGridEasting(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType)a).e = value; }

        /// <summary>
        /// Grid ellipsoid height uses the same field names as the geodetic one, hghtE and
        /// hghtESpecified, but on GridCoordinateType, so each class has its own accessor.
        /// </summary>
        internal static void SetGridEllipsoidHeightSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType)a).hghtESpecified = value; }

        internal static void SetGridEllipsoidHeight(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType)a).hghtE = value; }

        /// <summary>
        /// The untyped b is cast to HexagonLandXMLApplicationResults; a null b is accepted and
        /// clears ApplicationResults, since casting null to a class type succeeds.
        /// </summary>
        internal static void SetApplicationResults(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).ApplicationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResults) b; }
        /// <summary>
        /// uniqueID takes b as a string; a non-string b throws at the cast instead of being
        /// converted with ToString.
        /// </summary>
        internal static void SetPointUniqueId(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).uniqueID = (string) b; }
        /// <summary>
        /// Reads the role from an ITechnicalPoint; GetPointClassType and GetSubClassType turn such
        /// a role into the schema's class and subclass enums.
        /// </summary>
        internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object a){ return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).PointRole; }
        /// <summary>
        /// Passes the role unchanged to ToPointClassType, so the role-to-class mapping is defined
        /// there and not in this accessor.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.PointClassType GetPointClassType(Alrinor.Sprout.Dom.PointRole pointRole){ return ToPointClassType(pointRole); }

        internal static void SetPointClass(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.PointClassType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).@class = value; }
        /// <summary>
        /// Calls the TechnicalPointExtensions extension method in static form, which behaves the
        /// same as calling it on the point directly.
        /// </summary>
        internal static bool IsAveragingUsageForceExclude(object a){ return Alrinor.Sprout.Dom.TechnicalPointExtensions.IsAveragingUsageForceExclude((Alrinor.Sprout.Dom.ITechnicalPoint)a); }

        /// <summary>
        /// averageUsage is a plain bool with no Specified flag among these accessors, so whatever
        /// the caller passes, false included, is the stored value.
        /// </summary>
        internal static void SetPointAverageUsage(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).averageUsage = value; }
        /// <summary>
        /// Like GetPointClassType, forwards the role unchanged, here to ToSubClassType; the result
        /// is meant for SetPointSubclass.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.SubClassType GetSubClassType(Alrinor.Sprout.Dom.PointRole pointRole){ return ToSubClassType(pointRole); }

        /// <summary>
        /// Returns AbstractPoint as object, leaving its type for the caller to cast.
        /// </summary>
        internal static object GetAbstractPoint(object a){ return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).AbstractPoint; }
        /// <summary>
        /// Replaces the whole PointCode object; GetPointCode and SetCodeInformation then work on
        /// that same instance, so while PointCode is null, SetCodeInformation on the result of
        /// GetPointCode throws.
        /// </summary>
        internal static void SetPointCode(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).PointCode = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointCode) b; }
        /// <summary>
        /// Info and then its Note are read in two steps through GetPointInfo and GetPointInfoNote;
        /// passing a null Info to the second throws.
        /// </summary>
        internal static object GetPointInfo(object a){ return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).Info; }
        internal static object GetPointInfoNote(object a){ return ((Alrinor.Sprout.Dom.IPointInfo)a).Note; }
        internal static object GetPointCode(object a){ return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).PointCode; }
        internal static void SetCodeInformation(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointCode)a).codeInformation = (string) b; }
        /// <summary>
        /// No cast happens here: the argument goes to CreatePointAnnotations as object, so any type
        /// checking is done there.
        /// </summary>
        internal static object GetPointAnnotations(object a){ return CreatePointAnnotations(a); }

        internal static object GetPointPosition(object a){ return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).Position; }
        /// <summary>
        /// GetDimension is a method on IShape rather than a stored field, so each call asks the
        /// shape again.
        /// </summary>
        internal static Alrinor.Sprout.Geometry.Contracts.DimensionKind GetShapeDimension(object a){ return ((Alrinor.Sprout.Geometry.Contracts.IShape)a).GetDimension(); }
        /// <summary>
        /// Coordinates holds the coordinate container; SetLocalCoordinates writes the Local member
        /// of that container, so the container has to exist before Local can be attached.
        /// </summary>
        internal static void SetCoordinates(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateType)a).Coordinates = (Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates) b; }
        internal static object GetCoordinates(object a){ return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateType)a).Coordinates; }
        internal static void SetWgs84Cartesian(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesWGS84)a).Cartesian = (Alrinor.Sprout.Data.LandXml.HeXml.V19.CartesianCoordinateType) b; }
        /// <summary>
        /// Forwards to PositionExtensions.ConvertWGS84CartesianToEllipsoidal and returns its bool
        /// unchanged; what true means is decided by that method.
        /// </summary>
        internal static bool ConvertWgs84CartesianToEllipsoidal(object a){ return Alrinor.Sprout.Dom.PositionExtensions.ConvertWGS84CartesianToEllipsoidal((Alrinor.Sprout.Dom.IPosition)a); }

        /// <summary>
        /// The WGS84 cartesian and geodetic parts are separate members with separate setters. The
        /// WGS84 geodetic part uses CoordinateTypeCoordinatesWGS84Geodetic, while the local
        /// geodetic part uses GeodeticCoordinateType.
        /// </summary>
        internal static void SetWgs84Geodetic(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesWGS84)a).Geodetic = (Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesWGS84Geodetic) b; }
        /// <summary>
        /// Local cartesian uses the same CartesianCoordinateType as the WGS84 branch, so one
        /// cartesian object type serves both.
        /// </summary>
        internal static void SetLocalCartesian(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal)a).Cartesian = (Alrinor.Sprout.Data.LandXml.HeXml.V19.CartesianCoordinateType) b; }
        internal static void SetLocalGeodetic(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal)a).Geodetic = (Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType) b; }
        /// <summary>
        /// Local is attached to the CoordinateTypeCoordinates stored by SetCoordinates, forming the
        /// chain point coordinate, then Coordinates, then Local, then Cartesian, Geodetic or Grid.
        /// </summary>
        internal static void SetLocalCoordinates(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)a).Local = (Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal) b; }

        /// <summary>
        /// subclass is written only while subclassSpecified is true; the flag on its own writes
        /// whatever the subclass field holds, its default value if never set.
        /// </summary>
        internal static void SetPointSubclassSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).subclassSpecified = value; }
        internal static void SetPointSubclass(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.SubClassType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).subclass = value; }

        /// <summary>
        /// Counts through ICollection&lt;Image&gt;, so any collection implementing that interface
        /// works, not only a List.
        /// </summary>
        internal static int GetImageCount(object a){ return ((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Imaging.Image>)a).Count; }
        internal static void SetPointOnboardImages(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint)a).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[]) b; }

        /// <summary>
        /// DataContext is cast as a class rather than an interface, so only that class or a
        /// subclass is accepted.
        /// </summary>
        internal static object GetOrdinateProvider(object a){ return ((DataContext)a).OrdinateProvider;  }
        internal static object GetTransformationSetProvider(object a){ return ((DataContext)a).TransformationSetProvider; }
        /// <summary>
        /// Grid, Cartesian and Geodetic sit side by side on CoordinateTypeCoordinatesLocal;
        /// GetLocalGrid and GetLocalCartesian return the object currently stored there.
        /// </summary>
        internal static object GetLocalGrid(object a){ return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal)a).Grid; }

        internal static void SetLocalGrid(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal)a).Grid = (Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType) b; }
        /// <summary>
        /// Casts to the concrete ExtendedPosition class, so an IPosition that is not an
        /// ExtendedPosition throws here even though accessors such as GetPositionQuality accept it.
        /// </summary>
        internal static object GetLocalEllipsoidalPosition(object a){ return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).LocalEllipsoidalPosition; }
        internal static object GetLocalCartesian(object a){ return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinatesLocal)a).Cartesian; }
        internal static object GetLocalCartesianPosition(object a){ return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).LocalCartesianPosition; }

        /// <summary>
        /// Reads Quality through IPosition; the CQ setters write to
        /// HexagonLandXMLPointPointQuality, the schema side of point quality.
        /// </summary>
        internal static object GetPositionQuality(object a){ return ((Alrinor.Sprout.Dom.IPosition)a).Quality; }
        internal static void SetCQPosSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointQuality)a).CQPosSpecified = value; }
        /// <summary>
        /// CQHeight and CQ3D each come as value plus flag, and each value appears only while its
        /// flag is true.
        /// </summary>
        internal static void SetCQHeightSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointQuality)a).CQHeightSpecified = value; }
        internal static void SetCQHeight(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointQuality)a).CQHeight = value; }
        internal static void SetCQ3DSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointQuality)a).CQ3DSpecified = value; }
        internal static void SetCQ3D(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointQuality)a).CQ3D = value; }

        /// <summary>
        /// Reads the name of a V12 PointType back as object.
        /// </summary>
        internal static object GetPointTypeName(object a){ return ((Alrinor.Sprout.Data.LandXml.V12.PointType)a).name; }
        /// <summary>
        /// List&lt;T&gt;.ToArray copies into a new array, so later changes to the list do not reach
        /// the array already stored in a schema object.
        /// </summary>
        internal static object ToCgPointArray(object a){ return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V12.CgPoint>)a).ToArray(); }
        /// <summary>
        /// Features are read through the IFeature interface, so any implementation works; FeatureId
        /// and Shape are both returned as object.
        /// </summary>
        internal static object GetFeatureId(object a){ return ((Alrinor.Sprout.Dom.Features.IFeature)a).FeatureId; }

        internal static object GetFeatureShape(object a){ return ((Alrinor.Sprout.Dom.Features.IFeature)a).Shape; }
        /// <summary>
        /// Items is an object[] on the V12 Parcel, so elements of mixed types fit and nothing here
        /// checks them.
        /// </summary>
        internal static void SetParcelItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.Parcel)a).Items = (object[]) b; }
        /// <summary>
        /// Sets the name on the base V12 PlanFeature; the HexagonLandXML parcel and plan feature
        /// classes have their own name setters.
        /// </summary>
        internal static void SetPlanFeatureName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)a).name = (string) b; }
        internal static void SetPlanFeatureItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)a).Items = (object[]) b; }

        /// <summary>
        /// Sets name on the vendor HexagonLandXMLParcel; this and the area styling setters all cast
        /// to that class.
        /// </summary>
        internal static void SetExtendedParcelName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).name = (string) b; }
        /// <summary>
        /// areaBorderColor, areaBorderWidth and areaShadingColor are strings that are written only
        /// while their matching Specified flag is true.
        /// </summary>
        internal static void SetParcelAreaBorderColor(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaBorderColor = (string) b; }
        internal static void SetParcelAreaBorderColorSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaBorderColorSpecified = value; }
        internal static void SetParcelAreaBorderStyle(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaBorderStyle = (string) b; }
        internal static void SetParcelAreaBorderWidth(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaBorderWidth = (string) b; }
        internal static void SetParcelAreaBorderWidthSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaBorderWidthSpecified = value; }
        internal static void SetParcelAreaShadingColor(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaShadingColor = (string) b; }
        internal static void SetParcelAreaShadingColorSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).areaShadingColorSpecified = value; }
        /// <summary>
        /// CoordGeom is the container for parcel geometry; SetParcelCoordGeomItems fills its Items
        /// array.
        /// </summary>
        internal static void SetParcelCoordGeom(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel)a).CoordGeom = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeom) b; }
        internal static object ToDocFileRefArray(object a){ return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>)a).ToArray(); }

        /// <summary>
        /// Start and End are read through ArcBase; GetArcMid casts to Arc instead.
        /// </summary>
        internal static object GetArcStart(object a){ return ((Alrinor.Sprout.Geometry.Shapes.ArcBase)a).Start; }
        internal static object GetArcEnd(object a){ return ((Alrinor.Sprout.Geometry.Shapes.ArcBase)a).End; }
        /// <summary>
        /// Casts to List&lt;ITechnicalPoint&gt; rather than an interface, so another collection
        /// type throws even if it holds the same points.
        /// </summary>
        internal static int GetTechnicalPointCount(object a){ return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>)a).Count; }
        /// <summary>
        /// Item is an untyped object, so ItemElementName is what marks which schema element it
        /// stands for; set both so they agree.
        /// </summary>
        internal static void SetParcelBestFitCurveItemElementName(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemChoiceType2 value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeomBestFitCurve)a).ItemElementName = value; }
        internal static void SetParcelBestFitCurveItem(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeomBestFitCurve)a).Item = b; }
        /// <summary>
        /// OuterBoundaryCount is read off a Polygon; any other shape throws at the cast.
        /// </summary>
        internal static int GetOuterBoundaryCount(object a){ return ((Alrinor.Sprout.Geometry.Shapes.Polygon)a).OuterBoundaryCount; }
        /// <summary>
        /// Advances a non-generic IEnumerator; it returns false once past the last element, after
        /// which Current is not valid.
        /// </summary>
        internal static bool MoveNext(object a){ return ((System.Collections.IEnumerator)a).MoveNext(); }

        internal static void SetParcelCoordGeomItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeom)a).Items = (object[]) b; }
        internal static object GetArcMid(object a){ return ((Alrinor.Sprout.Geometry.Shapes.Arc)a).Mid; }
        /// <summary>
        /// Items and ItemsElementName are set separately and are matched by index, so the two
        /// arrays should have the same length.
        /// </summary>
        internal static void SetParcelCurveItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeomCurve)a).Items = (Alrinor.Sprout.Data.LandXml.V12.PointType[]) b; }
        internal static void SetParcelCurveItemsElementName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeomCurve)a).ItemsElementName = (Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType2[]) b; }
        /// <summary>
        /// Spline geometry is stored as a V12 Chain, the same type used for plan feature splines.
        /// </summary>
        internal static void SetParcelSplineChain(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcelCoordGeomSpline)a).Chain = (Alrinor.Sprout.Data.LandXml.V12.Chain) b; }

        /// <summary>
        /// The plan feature accessors mirror the parcel ones but cast to the
        /// HexagonLandXMLPlanFeature classes, so a parcel object passed here fails.
        /// </summary>
        internal static void SetExtendedPlanFeatureName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).name = (string) b; }
        internal static void SetPlanFeatureLineCode(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).LineCode = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode) b; }
        /// <summary>
        /// lineColor and lineWidth are strings paired with Specified flags; lineStyle takes the
        /// LineStyleType enum directly.
        /// </summary>
        internal static void SetPlanFeatureLineColor(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).lineColor = (string) b; }
        internal static void SetPlanFeatureLineColorSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).lineColorSpecified = value; }
        internal static void SetPlanFeatureLineStyle(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.LineStyleType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).lineStyle = value; }
        internal static void SetPlanFeatureLineWidth(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).lineWidth = (string) b; }
        internal static void SetPlanFeatureLineWidthSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).lineWidthSpecified = value; }
        /// <summary>
        /// A plan feature's CoordGeom is HexagonLandXMLPlanFeatureCoordGeom, a separate type from
        /// the parcel's container.
        /// </summary>
        internal static void SetPlanFeatureCoordGeom(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).CoordGeom = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureCoordGeom) b; }
        internal static void SetPlanFeatureOnboardImages(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature)a).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[]) b; }

        /// <summary>
        /// Item is stored as given, with no cast on b.
        /// </summary>
        internal static void SetPlanFeatureBestFitCurveItem(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureCoordGeomBestFitCurve)a).Item = b; }
        internal static void SetPlanFeatureCoordGeomItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureCoordGeom)a).Items = (object[]) b; }
        internal static void SetPlanFeatureCurveItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureCoordGeomCurve)a).Items = (Alrinor.Sprout.Data.LandXml.V12.PointType[]) b; }
        internal static void SetPlanFeatureSplineChain(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureCoordGeomSpline)a).Chain = (Alrinor.Sprout.Data.LandXml.V12.Chain) b; }

        /// <summary>
        /// Counts a List&lt;GNSSBaseline&gt;; like GetTechnicalPointCount it needs the exact List
        /// type.
        /// </summary>
        internal static int GetBaselineCount(object a){ return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSBaseline>)a).Count; }
        /// <summary>
        /// Reads Id from the Entity base class, so any subclass is accepted.
        /// </summary>
        internal static object GetEntityId(object a){ return ((Alrinor.Sprout.Model.Entity)a).Id; }
        /// <summary>
        /// Calls the MeasurementExtensions method in static form to get the GNSS instrument setup a
        /// measurement targets, and returns it untyped.
        /// </summary>
        internal static object GetTargetGnssInstrumentSetup(object a){ return Alrinor.Sprout.Dom.MeasurementExtensions.TargetGNSSInstrumentSetup((Alrinor.Sprout.Dom.IMeasurement)a); }
        /// <summary>
        /// Calls MetadataProviderExtensions.IdNoThrow, while GetMetadataId calls Id; how each
        /// reacts to a provider without an id is set by those extension methods.
        /// </summary>
        internal static object GetMetadataIdNoThrow(object a){ return Alrinor.Sprout.Model.MetadataProviderExtensions.IdNoThrow((Alrinor.Sprout.Model.IMetadataProvider)a); }
        internal static object GetMetadataId(object a){ return Alrinor.Sprout.Model.MetadataProviderExtensions.Id((Alrinor.Sprout.Model.IMetadataProvider)a); }

        /// <summary>
        /// A GPS setup gets its uniqueID as a string cast from b, so a non-string value throws.
        /// </summary>
        internal static void SetGpsSetupUniqueId(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetup)a).uniqueID = (string) b; }
        internal static void SetGpsSetupPosition(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetup)a).GPSPosition = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPosition) b; }
        internal static void SetSurveyName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey)a).name = (string) b; }
        /// <summary>
        /// Copies the list of setups into a fresh array, as ToCgPointArray does.
        /// </summary>
        internal static object ToGpsSetupArray(object a){ return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetup>)a).ToArray(); }
        /// <summary>
        /// DataSource is read through a cast to the Groupable class.
        /// </summary>
        internal static object GetDataSource(object a){ return ((Alrinor.Sprout.Dom.Groupable)a).DataSource; }
        internal static void SetSurveyCreator(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey)a).Creator = (string) b; }
        /// <summary>
        /// The description goes into the field Description2.
        /// </summary>
        internal static void SetSurveyDescription(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey)a).Description2 = (string) b; }

        /// <summary>
        /// The angular velocity unit is set on the tilt info's angular velocity class, the linear
        /// velocity unit on the GPS position velocity class; each is an enum set on its own class.
        /// </summary>
        internal static void SetAngularVelocityUnit(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.AngularVelocityType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity)a).angularVelocityUnit = value; }
        /// <summary>
        /// VelocityType components are set one by one, each with its own Specified flag, so any
        /// component can be left out.
        /// </summary>
        internal static void SetVelocityX(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityX = value; }
        internal static void SetVelocityY(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityY = value; }
        internal static void SetVelocityZ(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityZ = value; }
        /// <summary>
        /// Returns a GNSSBaseline's Velocity; its northing, easting and up components are read
        /// through IGNSSVelocity as doubles.
        /// </summary>
        internal static object GetBaselineVelocity(object a){ return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)a).Velocity; }
        internal static void SetLinearVelocityUnit(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.LinearVelocityType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity)a).linearVelocityUnit = value; }
        /// <summary>
        /// The domain side names components northing, easting and up, the schema side X, Y and Z;
        /// nothing here pairs them, so the caller decides which goes where.
        /// </summary>
        internal static double GetVelocityNorthing(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSVelocity)a).VelocityNorthing; }
        internal static void SetVelocityXSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityXSpecified = value; }
        internal static double GetVelocityEasting(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSVelocity)a).VelocityEasting; }
        internal static void SetVelocityYSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityYSpecified = value; }
        internal static double GetVelocityUp(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSVelocity)a).VelocityUp; }
        internal static void SetVelocityZSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).velocityZSpecified = value; }
        /// <summary>
        /// QualityType is shared by VelocityQuality and QuaternionQuality; GetVelocityQuality reads
        /// back the instance stored here.
        /// </summary>
        internal static void SetVelocityQuality(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).VelocityQuality = (Alrinor.Sprout.Data.LandXml.HeXml.V19.QualityType) b; }
        internal static object GetVelocityQuality(object a){ return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.VelocityType)a).VelocityQuality; }

        /// <summary>
        /// Reads Quality from the GNSSMeasurementEntity class; the DOP getters cast their argument
        /// to the IGNSSDOP interface instead.
        /// </summary>
        internal static object GetGnssMeasurementQuality(object a){ return ((Alrinor.Sprout.Dom.Gnss.GNSSMeasurementEntity)a).Quality; }
        /// <summary>
        /// Each DOP is read from IGNSSDOP as a double and written to the GPS quality class; PDOP,
        /// TDOP and VDOP have Specified flags and appear only while those are true.
        /// </summary>
        internal static double GetGdop(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)a).GDOP; }
        internal static void SetGdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOP = value; }
        internal static double GetHdop(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)a).HDOP; }
        internal static void SetHdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOP = value; }
        internal static double GetPdop(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)a).PDOP; }
        internal static void SetPdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOPSpecified = value; }
        internal static double GetTdop(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)a).TDOP; }
        internal static void SetTdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOP = value; }
        internal static void SetTdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOPSpecified = value; }
        internal static double GetVdop(object a){ return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)a).VDOP; }
        internal static void SetVdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOP = value; }
        internal static void SetVdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOPSpecified = value; }
        /// <summary>
        /// Lever arm offsets are plain doubles given as north, east and up deltas, each set on its
        /// own.
        /// </summary>
        internal static void SetLeverArmDeltaNorth(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm)a).deltaNorth = value; }
        internal static void SetLeverArmDeltaEast(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm)a).deltaEast = value; }
        internal static void SetLeverArmDeltaUp(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm)a).deltaUp = value; }
        /// <summary>
        /// Quaternion components are plain doubles set one field at a time; nothing here normalizes
        /// them.
        /// </summary>
        internal static void SetQuaternionW(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.QuaternionType)a).w = value; }
        internal static void SetQuaternionX(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.QuaternionType)a).x = value; }
        internal static void SetQuaternionZ(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.QuaternionType)a).z = value; }
        /// <summary>
        /// b is cast to QualityType, so a null b clears QuaternionQuality.
        /// </summary>
        internal static void SetQuaternionQuality(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.QuaternionType)a).QuaternionQuality = (Alrinor.Sprout.Data.LandXml.HeXml.V19.QualityType) b; }
    }
}
