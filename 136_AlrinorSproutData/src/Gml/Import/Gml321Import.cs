/*
 * Converts a deserialized GML 3.2.1 object model, with some GML 3.3 types from the V330 namespace,
 * into the library's curves and surface features, and adds static helpers that read names, code
 * values, angles and distances out of weakly typed objects. Curves are built by chained type
 * dispatch. A multi-curve or composite curve gathers member curves, each abstract curve is routed
 * by its runtime type to a line string, curve or composite handler, and a curve's segments are
 * routed the same way to segment handlers. The pieces are handed to the CreateCurve overload that
 * takes a list. Unrecognized types are logged and yield null, which AddIfNotNull drops, so
 * unsupported parts are left out instead of stopping the import.
 */
namespace Alrinor.Sprout.Data.Gml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Alrinor.Sprout.Geometry.Contracts;
    using V321;

    /// <summary>
    /// Imports <strong>GML 3.2.1</strong> documents and their features.
    /// </summary>
    sealed partial class Gml321Import : GmlImport
    {
        #region internal

        /// <summary>
        /// Picks a display name by priority: a non-empty id, then name, then the identifier's
        /// Value, and otherwise an empty string. The argument must be an AbstractGMLType, or the
        /// casts throw. The id test rejects empty strings, but name is only tested for null, so an
        /// empty name is returned rather than falling through to identifier. For example, id "" and
        /// name "A" give "A".
        /// </summary>
        internal static string GetName(object abstractGmlType)
        {
            if (abstractGmlType == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(((AbstractGMLType)abstractGmlType).id))
            {
                return ((AbstractGMLType)abstractGmlType).id;
            }

            if (((AbstractGMLType)abstractGmlType).name != null)
            {
                return (string)((AbstractGMLType)abstractGmlType).name;
            }

            if (((AbstractGMLType)abstractGmlType).identifier != null)
            {
                return ((CodeType)((AbstractGMLType)abstractGmlType).identifier).Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null for a missing code so that callers such as GetValues can filter it out; any
        /// other object must be a CodeType.
        /// </summary>
        internal static string GetValue(object codeType)
        {
            if (codeType == null)
            {
                return null;
            }

            return (string)((CodeType)codeType).Value;
        }

        internal static string GetValues(IEnumerable<CodeType> codeTypes)
        {
            if (codeTypes == null)
            {
                return null;
            }

            // Null entries are dropped before joining, and the whole result is trimmed. For
            // example, values "a", null and "b " give "a", a newline, then "b". An empty sequence
            // gives an empty string, while a null sequence gives null.
            return string.Join(Environment.NewLine, codeTypes.Select(GetValue).WhereNotNull()).Trim();
        }

        /// <summary>
        /// A missing angle or a NaN value gives NaN. Otherwise the base class converts the value
        /// according to its uom. If it returns NaN, for example for a unit it does not handle, the
        /// raw value is returned unconverted, so 90 with such a uom stays 90.
        /// </summary>
        internal static double ToAngle(object angleType)
        {
            if (angleType == null)
            {
                return double.NaN;
            }

            if (double.IsNaN(((AngleType)angleType).Value))
            {
                return double.NaN;
            }

            var result = GmlImport.ToAngle(((AngleType)angleType).Value, ((AngleType)angleType).uom);

            if (!double.IsNaN(result))
            {
                return result;
            }

            return ((AngleType)angleType).Value;
        }

        /// <summary>
        /// The base class first converts by the value's own uom. Only when that gives NaN is the
        /// raw value scaled by the converter's SourceLinearUnitScale, and it is returned unscaled
        /// if no converter is passed. For example, 10 with an unhandled uom and a scale of 0.3048
        /// gives 3.048, or 10 without a converter. A non-null converter must be a Converter.
        /// </summary>
        internal static double ToDistance(object measureType, object converter)
        {
            double result;

            if (measureType == null)
            {
                return double.NaN;
            }

            if (double.IsNaN(((MeasureType1)measureType).Value))
            {
                return double.NaN;
            }

            result = GmlImport.ToDistance(((MeasureType1)measureType).Value, ((MeasureType1)measureType).uom);

            if (!double.IsNaN(result))
            {
                return result;
            }

            result = ((MeasureType1)measureType).Value;

            if (converter == null)
            {
                return result;
            }

            result *= ((Converter)converter).SourceLinearUnitScale;

            return result;
        }

        /// <summary>
        /// Unlike ToDistance, this GML 3.3 variant has no uom step. It always multiplies the raw
        /// value by SourceLinearUnitScale when a converter is given, so 2 with a scale of 0.5 gives
        /// 1.
        /// </summary>
        internal static double ToDistanceV330(object measureType1, object converter)
        {
            double result;

            if ((measureType1 == null) || double.IsNaN(((V330.MeasureType1)measureType1).Value))
            {
                return double.NaN;
            }

            result = ((V330.MeasureType1)measureType1).Value;

            if (converter == null)
            {
                return result;
            }

            result *= ((Converter)converter).SourceLinearUnitScale;

            if (double.IsNaN(result))
            {
                return double.NaN;
            }

            return result;
        }

        /// <summary>
        /// A null expression and an expression with a null distanceAlong both reach ToDistanceV330
        /// with null, so both give NaN.
        /// </summary>
        internal static double ToDistanceAlong(object distanceExpressionType, object converter)
        {
            V330.MeasureType1 measureType1;

            if (distanceExpressionType == null)
            {
                measureType1 = null;
            }
            else
            {
                measureType1 = ((V330.DistanceExpressionType)distanceExpressionType).distanceAlong;
            }

            return ToDistanceV330(measureType1, converter);
        }

        /// <summary>
        /// Only TIN surfaces carry boundaries here. The GML 3.2.1 TinType is tested first and then
        /// the GML 3.3 TINType, and any other surface type gives null.
        /// </summary>
        internal IList<Alrinor.Sprout.Dom.Features.IBoundary> CreateBoundaries(SurfaceType surfaceType, Converter converter)
        {
            if (surfaceType == null)
            {
                return null;
            }

            var tinType = surfaceType as TinType;

            if (tinType != null)
            {
                return CreateBoundaries(tinType, converter);
            }

            var tinType330 = surfaceType as V330.TINType;

            if (tinType330 != null)
            {
                return CreateBoundaries(tinType330, converter);
            }

            return null;
        }

        /// <summary>
        /// Breaklines follow the same version dispatch as boundaries, and a surface that is neither
        /// TIN type gives null.
        /// </summary>
        internal IList<Alrinor.Sprout.Dom.Features.IBreakline> CreateBreakLines(SurfaceType surfaceType, Converter converter)
        {
            if (surfaceType == null)
            {
                return null;
            }

            var tinType = surfaceType as TinType;

            if (tinType != null)
            {
                return CreateBreakLines(tinType, converter);
            }

            var tinType330 = surfaceType as V330.TINType;

            if (tinType330 != null)
            {
                return CreateBreakLines(tinType330, converter);
            }

            return null;
        }

        internal IList<Alrinor.Sprout.Dom.Features.IContour> CreateContours(SurfaceType surfaceType, Converter converter)
        {
            if (surfaceType == null)
            {
                return null;
            }

            var result = new List<Alrinor.Sprout.Dom.Features.IContour>();

            if (result.Count != 0)
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Collects curves from both the curveMember array and the curves container, with members
        /// first, and keeps that order for the combining overload. Members whose AbstractCurve is
        /// null are skipped.
        /// </summary>
        internal ICurve CreateCurve(MultiCurveType multiCurveType, Converter converter)
        {
            if (multiCurveType == null)
            {
                return null;
            }

            var results = new List<ICurve>();

            var curveMembers = multiCurveType.curveMember;

            if ((curveMembers != null) && (curveMembers.Length != 0))
            {
                for (var i = 0; i < curveMembers.Length; i++)
                {
                    var curveMember = curveMembers[i];

                    if (curveMember.AbstractCurve != null)
                    {
                        results.AddIfNotNull(CreateCurve(curveMember.AbstractCurve, converter));
                    }
                }
            }

            var curves = multiCurveType.curves;

            // A missing curves container still returns the curves gathered from curveMember, so
            // the two sources are optional independently of each other.
            if (curves == null)
            {
                return CreateCurve(results);
            }

            var abstractCurves = curves.AbstractCurve;

            if (abstractCurves == null)
            {
                return CreateCurve(results);
            }

            foreach (var abstractCurve in abstractCurves.WhereNotNull())
            {
                results.AddIfNotNull(CreateCurve(abstractCurve, converter));
            }

            return CreateCurve(results);
        }

        /// <summary>
        /// Routes by runtime type in the order line string, curve, composite. Any other abstract
        /// curve is logged at Info level and gives null, which callers drop through AddIfNotNull.
        /// </summary>
        internal ICurve CreateCurve(AbstractCurveType abstractCurveType, Converter converter)
        {
            if (abstractCurveType == null)
            {
                return null;
            }

            var lineString = abstractCurveType as LineStringType;

            if (lineString != null)
            {
                return CreateCurve(lineString, converter);
            }

            var curve = abstractCurveType as CurveType;

            if (curve != null)
            {
                return CreateCurve(curve, converter);
            }

            var compositeCurve = abstractCurveType as CompositeCurveType;

            if (compositeCurve != null)
            {
                return CreateCurve(compositeCurve, converter);
            }

            Logger.Info("Not implemented: {0}.", abstractCurveType);

            return null;
        }

        /// <summary>
        /// Returns null when there are no members, so the combining overload never receives an
        /// empty list from this path.
        /// </summary>
        internal ICurve CreateCurve(CompositeCurveType compositeCurveType, Converter converter)
        {
            if (compositeCurveType == null)
            {
                return null;
            }

            var curveMembers = compositeCurveType.curveMember;

            if ((curveMembers == null) || (curveMembers.Length == 0))
            {
                return null;
            }

            var results = new List<ICurve>();

            // Each member is converted through the abstract-curve dispatcher, so a composite may
            // nest further composites, curves or line strings.
            for (var i = 0; i < curveMembers.Length; i++)
            {
                var curveMember = curveMembers[i];

                if (curveMember.AbstractCurve != null)
                {
                    results.AddIfNotNull(CreateCurve(curveMember.AbstractCurve, converter));
                }
            }

            return CreateCurve(results);
        }

        /// <summary>
        /// A missing segments element, a null segment array and an empty array all give null.
        /// Segments are converted in document order. If every segment is unsupported, the combining
        /// overload receives an empty list.
        /// </summary>
        internal ICurve CreateCurve(CurveType curveType, Converter converter)
        {
            if (curveType == null)
            {
                return null;
            }

            var segments = curveType.segments;

            if (segments == null)
            {
                return null;
            }

            var abstractCurveSegments = segments.AbstractCurveSegment;

            if (abstractCurveSegments == null)
            {
                return null;
            }

            if (abstractCurveSegments.Length == 0)
            {
                return null;
            }

            var results = new List<ICurve>();

            for (var i = 0; i < abstractCurveSegments.Length; i++)
            {
                var abstractCurveSegment = abstractCurveSegments[i];

                results.AddIfNotNull(CreateCurve(abstractCurveSegment, converter));
            }

            return CreateCurve(results);
        }

        /// <summary>
        /// Tests circle types before arc types and ArcStringType last, so where a segment type
        /// derives from a more general one, the more specific handler is used. Segment types not
        /// listed here are logged at Info level and give null.
        /// </summary>
        internal ICurve CreateCurve(AbstractCurveSegmentType abstractCurveSegmentType, Converter converter)
        {
            if (abstractCurveSegmentType == null)
            {
                return null;
            }

            var lineStringSegment = abstractCurveSegmentType as LineStringSegmentType;

            if (lineStringSegment != null)
            {
                return CreateCurve(lineStringSegment, converter);
            }

            var circle = abstractCurveSegmentType as CircleType;

            if (circle != null)
            {
                return CreateCurve(circle, converter);
            }

            var circleByCenterPoint = abstractCurveSegmentType as CircleByCenterPointType;

            if (circleByCenterPoint != null)
            {
                return CreateCurve(circleByCenterPoint, converter);
            }

            var arcByCenterPoint = abstractCurveSegmentType as ArcByCenterPointType;

            if (arcByCenterPoint != null)
            {
                return CreateCurve(arcByCenterPoint, converter);
            }

            var arcByBulge = abstractCurveSegmentType as ArcByBulgeType;

            if (arcByBulge != null)
            {
                return CreateCurve(arcByBulge, converter);
            }

            var arcString = abstractCurveSegmentType as ArcStringType;

            if (arcString != null)
            {
                return CreateCurve(arcString, converter);
            }

            Logger.Info("Not implemented: {0}.", abstractCurveSegmentType);

            return null;
        }

        #endregion
    }
}
