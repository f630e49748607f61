/*
 * Holds static accessors that cast object arguments to parsed GML and InfraGML schema types or to
 * road and alignment model types, then read or write one member or forward to one other call.
 * Values read from schema objects such as CrossSectionType, RoadType or Alignment2DHorizontalType
 * pass through these helpers into model objects such as Alignment, HorizontalAlignment and
 * CrossSection. No state is kept between calls, so they can be used in any order. Because every
 * parameter is typed object, a wrong argument type shows up only at run time as an
 * InvalidCastException, and a null target passes its cast but throws NullReferenceException on
 * member access.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Data.Gml.V330;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        /// <summary>
        /// Casts to the GML base type, so it works for any schema object deriving from
        /// AbstractGMLType, not only one feature kind.
        /// </summary>
        internal static object GetGmlId(object a)
        {
            return ((AbstractGMLType)a).id;
        }

        internal static object GetAlignment3D(object a)
        {
            return ((Alignment)a).Alignment3D;
        }

        /// <summary>
        /// A null b casts to a null IAlignment3D and clears the property; a non-null b of another
        /// type throws InvalidCastException.
        /// </summary>
        internal static void SetAlignment3D(object a, object b)
        {
            ((Alignment)a).Alignment3D = (IAlignment3D)b;
        }

        /// <summary>
        /// The cast of b picks the CreateCurve overload at compile time, so b must be a
        /// LineStringType at run time; a LineStringSegmentType or ClothoidType needs its own helper
        /// below.
        /// </summary>
        internal static object CreateLineStringCurve(object a,object b,object c)
        {
            return ((Gml321Import)a).CreateCurve((LineStringType)b, (Converter)c);
        }

        /// <summary>
        /// Returns a string from the generated resource class; the result is typed object like the
        /// other getters.
        /// </summary>
        internal static object GetHorizontalAlignmentLabel()
        {
            return Workspace.Properties.Resources.EntityLabel_HorizontalAlignment;
        }

        /// <summary>
        /// A null b is a valid string cast and sets Name to null; any non-string value throws.
        /// </summary>
        internal static void SetHorizontalAlignmentName(object a,object b)
        {
            ((HorizontalAlignment)a).Name = (string)b;
        }

        /// <summary>
        /// Takes bool directly, so no unboxing cast is involved and a boxed value from the caller
        /// is unboxed at the call site.
        /// </summary>
        internal static void SetHorizontalSegmentTangentialContinuity(object a,bool b)
        {
            ((HorizontalAlignmentSegment)a).TangentialContinuity = b;
        }

        /// <summary>
        /// Writes the curve onto a curve segment, while SetHorizontalSegmentGeometry writes that
        /// segment onto the alignment segment; the two are separate links.
        /// </summary>
        internal static void SetHorizontalCurveSegmentShape(object a,object b)
        {
            ((HorizontalCurveSegment)a).Shape = (ICurve)b;
        }

        internal static void SetHorizontalSegmentGeometry(object a,object b)
        {
            ((HorizontalAlignmentSegment)a).Geometry = (IHorizontalCurveSegment)b;
        }

        /// <summary>
        /// Sets the whole alignment's curve, distinct from per-segment shapes set by
        /// SetHorizontalCurveSegmentShape.
        /// </summary>
        internal static void SetHorizontalAlignmentShape(object a,object b)
        {
            ((HorizontalAlignment)a).Shape = (ICurve)b;
        }

        internal static void SetHorizontalAlignmentDateTime(object a,DateTime b)
        {
            ((HorizontalAlignment)a).DateTime = b;
        }

        /// <summary>
        /// Links the horizontal part into the alignment; the value must implement
        /// IHorizontalAlignment.
        /// </summary>
        internal static void SetAlignmentHorizontal(object a,object b)
        {
            ((Alignment)a).Horizontal = (IHorizontalAlignment)b;
        }

        internal static object GetCrossSectionComponents(object a)
        {
            return ((CrossSectionType)a).component;
        }

        /// <summary>
        /// Returns the distanceAlong wrapper, not a number; GetDistanceAlongExpression and
        /// GetDistanceExpressionValue reach the inner value in two further steps.
        /// </summary>
        internal static object GetCrossSectionDistanceAlong(object a)
        {
            return ((CrossSectionType)a).distanceAlong;
        }

        internal static object GetCrossSectionLocatedAlong(object a)
        {
            return ((CrossSectionType)a).locatedAlong;
        }

        internal static object GetDistanceAlongExpression(object a)
        {
            return ((CrossSectionTypeDistanceAlong)a).DistanceExpression;
        }

        internal static object GetDistanceExpressionValue(object a)
        {
            return ((DistanceExpressionType)a).distanceAlong;
        }

        /// <summary>
        /// Both arguments are passed unchanged as object; the conversion to double happens inside
        /// the called method.
        /// </summary>
        internal static double EvaluateDistance(object a,object b)
        {
            return Gml321Import.qz(a, b);
        }

        /// <summary>
        /// NaN never equals itself, so a test such as x == double.NaN is always false; double.IsNaN
        /// is the working check.
        /// </summary>
        internal static bool IsNaN(double a)
        {
            return double.IsNaN(a);
        }

        internal static object GetCrossSectionComponent(object a)
        {
            return ((CrossSectionTypeComponent)a).CrossSectionComponent;
        }

        /// <summary>
        /// Reads the link target of a simple-link object as object, without resolving it.
        /// </summary>
        internal static object GetHref(object a)
        {
            return ((simple)a).href;
        }

        internal static void SetCrossSectionName(object a,object b)
        {
            ((CrossSection)a).Name = (string)b;
        }

        /// <summary>
        /// Reads the description member shared by all GML objects, which differs from description1
        /// read by the alignment-type getters below.
        /// </summary>
        internal static object GetGmlDescription(object a)
        {
            return ((AbstractGMLType)a).description;
        }

        internal static void SetCrossSectionDateTime(object a,DateTime b)
        {
            ((CrossSection)a).DateTime = b;
        }

        /// <summary>
        /// The schema member is named verticallDisplacement; this getter reads that member as it
        /// stands.
        /// </summary>
        internal static object GetVerticalDisplacement(object a)
        {
            return ((CrossSectionType)a).verticallDisplacement;
        }

        internal static object GetHorizontalDisplacement(object a)
        {
            return ((CrossSectionType)a).horizontalDisplacement;
        }

        /// <summary>
        /// Goes through the ICrossSectionConstructionPoint interface, so any implementation is
        /// accepted, unlike the name and description setters that need the concrete
        /// CrossSectionConstructionPoint.
        /// </summary>
        internal static Vector2D GetConstructionPointPosition(object a)
        {
            return ((ICrossSectionConstructionPoint)a).Position;
        }

        internal static void SetConstructionPointPosition(object a,Vector2D b)
        {
            ((ICrossSectionConstructionPoint)a).Position = b;
        }

        /// <summary>
        /// Returns the alignment a surface element is located by, typed object;
        /// SetSurfaceElementLocatedBy requires an IAlignment on the way back.
        /// </summary>
        internal static object GetSurfaceElementLocatedBy(object a)
        {
            return ((ISurfaceElement)a).LocatedBy;
        }

        internal static void SetSurfaceElementLocatedBy(object a,object b)
        {
            ((ISurfaceElement)a).LocatedBy = (IAlignment)b;
        }

        /// <summary>
        /// Reads through the interface, while SetTemplateMaterial writes through the concrete
        /// CrossSectionComponentTemplate class, so the setter needs that exact class or a subclass.
        /// </summary>
        internal static object GetTemplateMaterial(object a)
        {
            return ((ICrossSectionComponentTemplate)a).Material;
        }

        internal static void SetComponentTemplate(object a,object b)
        {
            ((CrossSectionComponent)a).Template = (ICrossSectionComponentTemplate)b;
        }

        internal static object GetComponentPoints(object a)
        {
            return ((CrossSectionComponentType)a).point;
        }

        internal static void SetTemplateName(object a,object b)
        {
            ((CrossSectionComponentTemplate)a).Name = (string)b;
        }

        internal static void SetTemplateMaterial(object a,object b)
        {
            ((CrossSectionComponentTemplate)a).Material = (string)b;
        }

        /// <summary>
        /// VerticalOrigin takes a double directly; the caller supplies the converted number.
        /// </summary>
        internal static void SetTemplateVerticalOrigin(object a,double b)
        {
            ((CrossSectionComponentTemplate)a).VerticalOrigin = b;
        }

        /// <summary>
        /// Returns the schema flag as a bool, so no unboxing is needed by the caller.
        /// </summary>
        internal static bool IsComponentClosed(object a)
        {
            return ((CrossSectionComponentType)a).isClosed;
        }

        internal static void SetConstructionPointName(object a,object b)
        {
            ((CrossSectionConstructionPoint)a).Name = (string)b;
        }

        internal static void SetConstructionPointDescription(object a,object b)
        {
            ((CrossSectionConstructionPoint)a).Description = (string)b;
        }

        /// <summary>
        /// Returns the offset wrapper object, not a number; the caller converts it.
        /// </summary>
        internal static object GetPointHorizontalOffset(object a)
        {
            return ((CrossSectionPointType)a).horizontalOffset;
        }

        internal static object GetPointVerticalOffset(object a)
        {
            return ((CrossSectionPointType)a).verticalOffset;
        }

        /// <summary>
        /// Same pattern as CreateLineStringCurve, but the cast selects the LineStringSegmentType
        /// overload of CreateCurve.
        /// </summary>
        internal static object CreateLineStringSegmentCurve(object a,object b,object c)
        {
            return ((Gml321Import)a).CreateCurve((LineStringSegmentType)b, (Converter)c);
        }

        /// <summary>
        /// The cast selects the ClothoidType overload, so b must be a ClothoidType at run time.
        /// </summary>
        internal static object CreateClothoidCurve(object a,object b,object c)
        {
            return ((Gml321Import)a).CreateCurve((ClothoidType)b, (Converter)c);
        }

        /// <summary>
        /// Item is returned as object; its runtime type decides which typed CreateCurve helper can
        /// accept it, since each of them casts to one concrete geometry type.
        /// </summary>
        internal static object GetHorizontalSegmentGeometryItem(object a)
        {
            return ((Alignment2DHorSegmentTypeGeometry)a).Item;
        }

        /// <summary>
        /// Reads description1, the alignment-specific description, not the inherited GML
        /// description.
        /// </summary>
        internal static object GetHorizontalAlignmentTypeDescription(object a)
        {
            return ((Alignment2DHorizontalType)a).description1;
        }

        internal static void SetHorizontalAlignmentDescription(object a,object b)
        {
            ((HorizontalAlignment)a).Description = (string)b;
        }

        internal static object GetHorizontalAlignmentTypeSegments(object a)
        {
            return ((Alignment2DHorizontalType)a).segment;
        }

        internal static bool GetHorizontalSegmentTypeTangentialContinuity(object a)
        {
            return ((Alignment2DHorSegmentType)a).tangentialContinuity;
        }

        /// <summary>
        /// Stores the segment's start distance as a delta, taking the double directly.
        /// </summary>
        internal static void SetHorizontalSegmentDeltaStartDistanceAlong(object a,double b)
        {
            ((HorizontalAlignmentSegment)a).DeltaStartDistanceAlong = b;
        }

        /// <summary>
        /// Requires the exact List&lt;IHorizontalAlignmentSegment&gt; type; another IList
        /// implementation or a List of a different element type throws InvalidCastException.
        /// </summary>
        internal static int GetHorizontalSegmentCount(object a)
        {
            return ((List<IHorizontalAlignmentSegment>)a).Count;
        }

        /// <summary>
        /// Builds a curve from the horizontal alignment as passed; the value must implement
        /// IHorizontalAlignment.
        /// </summary>
        internal static object CreateHorizontalAlignmentCurve(object a)
        {
            return ShapeBuilder.CreateCurve((IHorizontalAlignment)a);
        }

        /// <summary>
        /// Items is returned as a single object; the caller must inspect or cast its entries.
        /// </summary>
        internal static object GetRoadItems(object a)
        {
            return ((RoadType)a).Items;
        }

        internal static object GetRoadElementSetElements(object a)
        {
            return ((RoadElementSetType)a).element;
        }

        internal static object GetStringLines(object a)
        {
            return ((StringLineSetType)a).stringLine;
        }

        internal static object GetStringLineSetId(object a)
        {
            return ((StringLineSetType)a).stringLineSetID;
        }

        /// <summary>
        /// The feature must implement IFeature; null clears the link.
        /// </summary>
        internal static void SetRoadElementComponentFeature(object a,object b)
        {
            ((RoadElementComponent)a).Feature = (IFeature)b;
        }

        /// <summary>
        /// Like GetHorizontalSegmentCount, this accepts only a List&lt;IAlignment&gt;, not any
        /// collection of alignments.
        /// </summary>
        internal static int GetAlignmentCount(object a)
        {
            return ((List<IAlignment>)a).Count;
        }

        internal static object GetRoadId(object a)
        {
            return ((RoadType)a).roadID;
        }

        /// <summary>
        /// GetRoadId returns the wrapper and this reads its ID member, so the two calls run in that
        /// order.
        /// </summary>
        internal static object GetRoadIdValue(object a)
        {
            return ((RoadTypeRoadID)a).ID;
        }

        /// <summary>
        /// Forwards to GetValue unchanged.
        /// </summary>
        internal static object GetValueOf(object a)
        {
            return GetValue(a);
        }

        /// <summary>
        /// Casts to the concrete Groupable class, so it rejects objects that implement IGroupable
        /// without deriving from Groupable; SetDataSource below accepts any IGroupable.
        /// </summary>
        internal static void SetGroupableDataSource(object a,object b)
        {
            ((Groupable)a).DataSource = (IDataSource)b;
        }

        internal static void SetFacilityPartDescription(object a,object b)
        {
            ((FacilityPart)a).Description = (string)b;
        }

        internal static object GetFacilityPartName(object a)
        {
            return ((FacilityPart)a).Name;
        }

        /// <summary>
        /// Writes through ISurfaceElement, while SetSurfaceElementConcreteName needs the concrete
        /// SurfaceElement class.
        /// </summary>
        internal static void SetSurfaceElementName(object a,object b)
        {
            ((ISurfaceElement)a).Name = (string)b;
        }

        internal static void SetSurfaceElementDescription(object a,object b)
        {
            ((ISurfaceElement)a).Description = (string)b;
        }

        internal static object GetLinearlyReferencedLocation(object a)
        {
            return ((FeatureType)a).linearlyReferencedLocation;
        }

        /// <summary>
        /// Item holds one of several wrapper types; the caller must check which before using
        /// GetLinearFromToLocation or GetLinearAtLocation, since each casts to one wrapper and
        /// throws on the other.
        /// </summary>
        internal static object GetLinearlyReferencedLocationItem(object a)
        {
            return ((LinearlyReferencedLocationType)a).Item;
        }

        internal static object GetLinearFromToLocation(object a)
        {
            return ((LinearlyReferencedLocationTypeLinearFromToLocation)a).LinearFromToLocation;
        }

        internal static object GetLinearAtLocation(object a)
        {
            return ((LinearlyReferencedLocationTypeLinearAtLocation)a).LinearAtLocation;
        }

        internal static object GetSpatialRepresentationGeometry(object a)
        {
            return ((SpatialRepresentationType)a).geometry;
        }

        /// <summary>
        /// Returns the geometry as object; its concrete GML geometry type is left to the caller.
        /// </summary>
        internal static object GetAbstractGeometry(object a)
        {
            return ((GeometryPropertyType)a).AbstractGeometry;
        }

        internal static object GetSurfaceElementName(object a)
        {
            return ((ISurfaceElement)a).Name;
        }

        /// <summary>
        /// Reads Items1, a member separate from the Items read by GetRoadItems.
        /// </summary>
        internal static object GetRoadWithCrossSectionItems(object a)
        {
            return ((RoadWithCrossSectionType)a).Items1;
        }

        internal static object GetCrossSectionSetCrossSections(object a)
        {
            return ((CrossSectionSetType)a).crossSection;
        }

        /// <summary>
        /// Interface cast: any IGroupable implementation is accepted.
        /// </summary>
        internal static void SetDataSource(object a,object b)
        {
            ((IGroupable)a).DataSource = (IDataSource)b;
        }

        internal static void SetFacilityPartDateTime(object a,DateTime b)
        {
            ((FacilityPart)a).DateTime = b;
        }

        /// <summary>
        /// AlignmentFlags is passed as the enum type, so no cast is needed.
        /// </summary>
        internal static void SetAlignmentFlags(object a,AlignmentFlags b)
        {
            ((Alignment)a).AlignmentFlags = b;
        }

        internal static object GetStringLineGeometry(object a)
        {
            return ((StringLineType)a).geometry;
        }

        internal static object GetStringLineLineString(object a)
        {
            return ((StringLineTypeGeometry)a).LineString;
        }

        /// <summary>
        /// Reads the alternative geometry, a member separate from the one reached through
        /// GetStringLineGeometry and GetStringLineLineString.
        /// </summary>
        internal static object GetStringLineAlternativeGeometry(object a)
        {
            return ((StringLineType)a).alternativeGeometry;
        }

        internal static object GetAlignmentCurve(object a)
        {
            return ((AlignmentCurvePropertyType)a).AlignmentCurve;
        }

        /// <summary>
        /// Reads through IVerticalAlignment, returning the alignment the vertical profile is
        /// measured along.
        /// </summary>
        internal static object GetVerticalMeasuredAlong(object a)
        {
            return ((IVerticalAlignment)a).MeasuredAlong;
        }

        internal static object GetAlignmentVertical(object a)
        {
            return ((Alignment)a).Vertical;
        }

        internal static object GetVerticalAlignmentLabel()
        {
            return Workspace.Properties.Resources.EntityLabel_VerticalAlignment;
        }

        internal static void SetVerticalAlignmentName(object a,object b)
        {
            ((VerticalAlignment)a).Name = (string)b;
        }

        internal static object GetVerticalAlignmentTypeDescription(object a)
        {
            return ((Alignment2DVerticalType)a).description1;
        }

        internal static void SetVerticalAlignmentDateTime(object a,DateTime b)
        {
            ((VerticalAlignment)a).DateTime = b;
        }

        /// <summary>
        /// Returns the offset as object; SetVerticalAlignmentOffset takes the already converted
        /// double.
        /// </summary>
        internal static object GetVerticalAlignmentTypeOffset(object a)
        {
            return ((Alignment2DVerticalType)a).alignmentOffset;
        }

        internal static void SetVerticalAlignmentOffset(object a,double b)
        {
            ((VerticalAlignment)a).AlignmentOffset = b;
        }

        /// <summary>
        /// Forwards both arguments unchanged to CreateVerticalCurveSegment; the result goes to
        /// SetVerticalSegmentGeometry, which requires an IVerticalCurveSegment.
        /// </summary>
        internal static object CreateVerticalSegmentGeometry(object a,object b)
        {
            return CreateVerticalCurveSegment(a, b);
        }

        internal static void SetVerticalSegmentGeometry(object a,object b)
        {
            ((VerticalAlignmentSegment)a).Geometry = (IVerticalCurveSegment)b;
        }

        internal static bool GetVerticalSegmentTypeTangentialContinuity(object a)
        {
            return ((Alignment2DVertSegmentType)a).tangentialContinuity;
        }

        internal static void SetVerticalSegmentTangentialContinuity(object a,bool b)
        {
            ((VerticalAlignmentSegment)a).TangentialContinuity = b;
        }

        internal static void SetVerticalAlignmentShape(object a,object b)
        {
            ((VerticalAlignment)a).Shape = (ICurve)b;
        }

        internal static object GetLinearElement(object a)
        {
            return ((LinearElementPropertyType)a).LinearElement;
        }

        /// <summary>
        /// Item is typed object; its runtime type decides how the caller continues.
        /// </summary>
        internal static object GetLinearElementItem(object a)
        {
            return ((LinearElementType)a).Item;
        }

        /// <summary>
        /// Returns the curve's crs member as stored, without interpreting it.
        /// </summary>
        internal static object GetAlignmentCurveCrs(object a)
        {
            return ((AlignmentCurveType)a).crs;
        }

        internal static void SetSurfaceElementConcreteName(object a,object b)
        {
            ((SurfaceElement)a).Name = (string)b;
        }

        /// <summary>
        /// Each step down the vertical chain (GetAlignmentCurve, GetAlignment2DVertical,
        /// GetVerticalAlignmentTypeSegments) unwraps one schema level, so they must be called in
        /// that order.
        /// </summary>
        internal static object GetAlignment2DVertical(object a)
        {
            return ((AlignmentCurveTypeVertical)a).Alignment2DVertical;
        }

        internal static object GetVerticalAlignmentTypeSegments(object a)
        {
            return ((Alignment2DVerticalType)a).segments;
        }

        /// <summary>
        /// Removes only the last extension and the directory, for example data/road.v1.gml gives
        /// road.v1; a null path gives null.
        /// </summary>
        internal static object GetFileNameWithoutExtension(object a)
        {
            return Path.GetFileNameWithoutExtension((string)a);
        }

        internal static object GetDataSourceName(object a)
        {
            return ((DataSource)a).Name;
        }

        internal static object GetRoadLabel()
        {
            return Workspace.Properties.Resources.EntityLabel_Road;
        }

        /// <summary>
        /// Casts to the concrete FeatureEntity class, so other IFeature implementations throw here.
        /// </summary>
        internal static object GetFeatureEntityId(object a)
        {
            return ((FeatureEntity)a).FeatureId;
        }

        internal static object GetComponentFeature(object a)
        {
            return ((IRoadElementComponent)a).Feature;
        }

        /// <summary>
        /// Takes the enum directly and writes it through the IRoadElementComponent interface.
        /// </summary>
        internal static void SetComponentFlags(object a,RoadElementComponentFlags b)
        {
            ((IRoadElementComponent)a).RoadElementComponentFlags = b;
        }

        /// <summary>
        /// Calls the extension method in static form, so a is cast to IMetadataProvider before the
        /// call.
        /// </summary>
        internal static object GetIdNoThrow(object a)
        {
            return MetadataProviderExtensions.IdNoThrow((IMetadataProvider)a);
        }

        /// <summary>
        /// Surface is set from a string; null clears it and other types throw.
        /// </summary>
        internal static void SetSurfaceElementSurface(object a,object b)
        {
            ((ISurfaceElement)a).Surface = (string)b;
        }

        /// <summary>
        /// NLog's GetCurrentClassLogger names the logger from the calling class, which here is
        /// InfraGmlFileImport rather than the code that calls CreateLogger.
        /// </summary>
        internal static object CreateLogger()
        {
            return LogManager.GetCurrentClassLogger();
        }
    }
}
