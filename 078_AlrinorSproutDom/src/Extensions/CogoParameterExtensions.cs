/*
 * Lists the TechnicalPoint objects that a cogo parameter refers to, as a lazily evaluated
 * sequence. The parameter's runtime type decides which properties are read. Calculation parameters
 * give their two height points, then the points of their intersection, curve or traverse subtype.
 * Forward intersection parameters give the source points of their measurements. References that
 * are null or of another type are skipped, and a point referenced twice is yielded twice.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Extensions
{
    public static class CogoParameterExtensions
    {

        /// <summary>
        /// Nothing is read until the caller enumerates, and a null cogoParameter yields an empty
        /// sequence because both as-casts give null.
        /// </summary>
        public static IEnumerable<TechnicalPoint> TechnicalPoints(this ICogoParameter cogoParameter)
        {
            var calculationParameter = cogoParameter as CogoCalculationParameter;
            if (calculationParameter != null)
            {
                // Height points come first for every calculation parameter, ahead of any
                // subtype-specific points.
                var heightPoint1 = calculationParameter.HeightPoint1 as TechnicalPoint;
                if (heightPoint1 != null) yield return heightPoint1;
                var heightPoint2 = calculationParameter.HeightPoint2 as TechnicalPoint;
                if (heightPoint2 != null) yield return heightPoint2;

                var intersectionParameter = calculationParameter as CogoIntersectionParameter;
                if (intersectionParameter != null)
                {
                    var point1 = intersectionParameter.Point1 as TechnicalPoint;
                    if (point1 != null) yield return point1;
                    var point2 = intersectionParameter.Point2 as TechnicalPoint;
                    if (point2 != null) yield return point2;
                    var point3 = intersectionParameter.Point3 as TechnicalPoint;
                    if (point3 != null) yield return point3;
                    var point4 = intersectionParameter.Point4 as TechnicalPoint;
                    if (point4 != null) yield return point4;
                    // Ending here stops an intersection parameter from also going through the
                    // curve, traverse and forward intersection checks below.
                    yield break;
                }

                var curveCalculationParameter = calculationParameter as CogoCurveCalculationParameter;
                if (curveCalculationParameter != null)
                {
                    if (curveCalculationParameter.Curve != null)
                    {
                        // Only vertices that are TechnicalPoint are yielded, in the order
                        // GetConstructionVertices returns them.
                        foreach (var technicalPoint in curveCalculationParameter.Curve.GetConstructionVertices().OfType<TechnicalPoint>())
                        {
                            yield return technicalPoint;
                        }
                    }
                    var curvePoint = curveCalculationParameter.Point as TechnicalPoint;
                    if (curvePoint != null) yield return curvePoint;
                    yield break;
                }

                var traverseParameter = calculationParameter as CogoTraverseParameter;
                if (traverseParameter != null)
                {
                    var traversePoint = traverseParameter.Point as TechnicalPoint;
                    if (traversePoint != null) yield return traversePoint;
                    var backsightPoint = traverseParameter.BacksightPoint as TechnicalPoint;
                    if (backsightPoint != null) yield return backsightPoint;
                    yield break;
                }
            }

            // Reached for a parameter that is not a calculation parameter, or for a calculation
            // parameter of none of the three subtypes above.
            var forwardIntersectionParameter = cogoParameter as CogoForwardIntersectionParameter;
            if (forwardIntersectionParameter != null)
            {
                // OfType drops measurements whose source point is null or not a TechnicalPoint.
                foreach (var technicalPoint in forwardIntersectionParameter.Measurements.Select(m=>m.SourceTechnicalPoint()).OfType<TechnicalPoint>())
                {
                    yield return technicalPoint;
                }
            }
        }
    }
}
