/*
 * Nested helpers for StringLineBuilder that supply delegate targets and carry state between the
 * steps that build string lines from cross-sections. DelegateCache gathers small factories,
 * predicates and projections. Some of its methods are stored in delegate fields that are filled on
 * first use and then reused. The state classes form a reference chain. PointBuildState points to
 * ComponentBuildState, which points to CrossSectionSample, which points to the shared
 * SectionBuildContext; StringLineOutput also reads that context. Results leave as StringLineResult
 * and Boundary structs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class StringLineBuilder
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The key is ignored. The returned list is never empty, because it starts with one
            /// default-constructed BoundaryConstructionInfo.
            /// </summary>
            internal List<BoundaryConstructionInfo> CreateBoundaryInfoList(CrossSectionComponentPositionKey key)
            {
                return new List<BoundaryConstructionInfo> { new BoundaryConstructionInfo() };
            }

            internal XSectionPoint ToXSectionPoint(ICrossSectionPoint p)
            {
                return new XSectionPoint(p);
            }

            internal double GetSegmentLength(ConstructionSegment constructionSegment)
            {
                return constructionSegment.Length;
            }

            /// <summary>
            /// Unlike HasXSectionPointName below, this has no null guard on p itself; only a null
            /// Name yields false.
            /// </summary>
            internal bool HasCrossSectionPointName(ICrossSectionPoint p)
            {
                return p.Name != null;
            }

            internal StringIdSet CreateStringIdSet(string key)
            {
                return new StringIdSet();
            }

            /// <summary>
            /// A null point and a point with a null Name both yield false.
            /// </summary>
            internal bool HasXSectionPointName(XSectionPoint p)
            {
                return p?.Name != null;
            }

            /// <summary>
            /// CreatePairList through CreatePairList6 behave identically: each ignores the key and
            /// returns a new empty list.
            /// </summary>
            internal List<Pair<XSectionPoint>> CreatePairList(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal List<Pair<XSectionPoint>> CreatePairList2(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal List<Pair<XSectionPoint>> CreatePairList3(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal List<Pair<XSectionPoint>> CreatePairList4(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal List<Pair<XSectionPoint>> CreatePairList5(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal List<Pair<XSectionPoint>> CreatePairList6(string key)
            {
                return new List<Pair<XSectionPoint>>();
            }

            internal string GetName(XSectionPoint k)
            {
                return k.Name;
            }

            /// <summary>
            /// True only for exactly one pair; an empty list or two or more pairs give false.
            /// </summary>
            internal bool IsSinglePair(KeyValuePair<string, List<Pair<XSectionPoint>>> kv)
            {
                return kv.Value.Count == 1;
            }

            internal bool IsSinglePair2(KeyValuePair<string, List<Pair<XSectionPoint>>> kv)
            {
                return kv.Value.Count == 1;
            }

            internal StringIdSet CreateStringIdSet2(string key)
            {
                return new StringIdSet();
            }

            /// <summary>
            /// The key is ignored; each call yields a separate empty map.
            /// </summary>
            internal Dictionary<XSectionPoint, XSectionPoint> CreatePointMap(CrossSectionComponentKey key)
            {
                return new Dictionary<XSectionPoint, XSectionPoint>();
            }

            internal Dictionary<XSectionPoint, Vector2D> CreateOffsetMap(CrossSectionComponentKey key)
            {
                return new Dictionary<XSectionPoint, Vector2D>();
            }

            internal double GetSegmentLength2(ConstructionSegment constructionSegment)
            {
                return constructionSegment.Length;
            }

            internal double GetSegmentLength3(ConstructionSegment constructionSegment)
            {
                return constructionSegment.Length;
            }

            internal double GetSegmentLength4(ConstructionSegment constructionSegment)
            {
                return constructionSegment.Length;
            }

            /// <summary>
            /// Only the entry's value is checked; the key plays no part.
            /// </summary>
            internal bool HasConstructionPoints(KeyValuePair<StringLineConstructionInfoKey, StringLineConstructionInfo> p)
            {
                return p.Value.HasConstructionPoints;
            }

            internal List<Boundary> CreateBoundaryList(string key)
            {
                return new List<Boundary>();
            }

            /// <summary>
            /// Identity projection, so a SelectMany over lists of BoundaryConstructionInfo flattens
            /// them into one sequence.
            /// </summary>
            internal IEnumerable<BoundaryConstructionInfo> SelectBoundaryInfos(List<BoundaryConstructionInfo> b)
            {
                return b;
            }

            internal bool HasBoundary(BoundaryConstructionInfo b)
            {
                return b.HasBoundary;
            }

            /// <summary>
            /// Flattens the points of every PointInfo on each side and passes them to
            /// LineSegmentStrip.CreateWithMaximalChordTolerance with the same two numeric
            /// arguments. The resulting strip points are copied into the boundary's list. Both
            /// sides are handled independently, so Left and Right may end with different counts.
            /// </summary>
            internal Boundary ToBoundary(BoundaryConstructionInfo b)
            {
                var boundary = default(Boundary);
                // The delegate is created from Instance on the first call and reused afterwards,
                // because the ?? assignment leaves the field set.
                boundary.Left = LineSegmentStrip.CreateWithMaximalChordTolerance(
                    b.Left.SelectMany(PointInfoPointsA ?? (PointInfoPointsA = Instance.GetLeftPoints)), 0.005, 1d).Points.ToList<IPoint3>();
                boundary.Right = LineSegmentStrip.CreateWithMaximalChordTolerance(
                    b.Right.SelectMany(PointInfoPointsB ?? (PointInfoPointsB = Instance.GetRightPoints)), 0.005, 1d).Points.ToList<IPoint3>();
                return boundary;
            }

            internal IEnumerable<IPoint3> GetLeftPoints(PointInfo pi)
            {
                return pi.GetPoints();
            }

            internal IEnumerable<IPoint3> GetRightPoints(PointInfo pi)
            {
                return pi.GetPoints();
            }
        }

        /// <summary>
        /// Shared per-section state read by the sample, component, point and output objects through
        /// their context references.
        /// </summary>
        private sealed class SectionBuildContext
        {
            public StringIdSet includeNames;
            public Vector3D vectorZero;
            public Vector3D vectorUnitZ;
            public Octree<Triangle> targetSurface;
            public IDataSource dataSource;
            public Func<ICrossSectionPoint, bool> includedPointFilter;

            /// <summary>
            /// A null includeNames means no filtering, so every point is included. Otherwise a
            /// point passes only if its Name is in the set, and the set is read as a
            /// HashSet&lt;string&gt;.
            /// </summary>
            internal bool IsIncluded(ICrossSectionPoint p)
            {
                if (includeNames is null)
                {
                    return true;
                }

                return ((HashSet<string>)includeNames).Contains(p.Name);
            }
        }

        private sealed class CrossSectionSample
        {
            public IPoint3 pointOnCurve;
            public Vector3D tangentOnCurve;
            public SectionBuildContext context;
            public Func<XSectionPoint, double> offsetSelector;

            /// <summary>
            /// Returns a signed lateral distance. It builds the vector from the curve point to the
            /// cross-section point, with NaN passed through MathUtil.ValueNaNAware using 0 as the
            /// fallback. The vector is rotated in place by the angle from the tangent to -Y about
            /// Z, with the context's zero and unit-Z vectors as rotation arguments, and the X
            /// component is read. For example, a tangent equal to -Y gives an angle of 0, so the
            /// offset is the raw vector's X.
            /// </summary>
            internal double GetOffset(XSectionPoint p)
            {
                Vector3D vector = MathUtil.ValueNaNAware(Point3.VectorFromPoints(pointOnCurve, p.Point), 0d);
                Vector3D.Rotate(ref vector, ref context.vectorZero, ref context.vectorUnitZ,
                    Vector3D.AngleBetween(tangentOnCurve, -Vector3D.UnitY, Vector3D.UnitZ), ref vector);
                return vector.X;
            }
        }

        private sealed class ComponentBuildState
        {
            public string material;
            public Dictionary<string, CrossSectionComponentKey> nextCrossSectionMaterialPoints;
            public CrossSectionSample sample;
            public Func<ICrossSectionComponent, bool> materialFilter;

            /// <summary>
            /// A component with no RoadElement counts as having the name "", so it matches only
            /// when material is exactly "". A null material matches no component.
            /// </summary>
            internal bool HasMaterial(ICrossSectionComponent c)
            {
                return string.Equals(material, c.RoadElement?.Name ?? string.Empty);
            }

            /// <summary>
            /// Points marked Break are rejected before any lookup, whatever their name.
            /// </summary>
            internal bool HasNextMaterialPoint(XSectionPoint p)
            {
                if (p.Break)
                {
                    return false;
                }

                return nextCrossSectionMaterialPoints.ContainsKey(p.Name);
            }

            /// <summary>
            /// Same test as HasNextMaterialPoint, kept as a separate method.
            /// </summary>
            internal bool HasNextMaterialPoint2(XSectionPoint p)
            {
                if (p.Break)
                {
                    return false;
                }

                return nextCrossSectionMaterialPoints.ContainsKey(p.Name);
            }
        }

        private sealed class EstablishedPointSet
        {
            public Dictionary<XSectionPoint, XSectionPoint> establishedXSectionPoints;

            /// <summary>
            /// Builds a new set from the names of every key in establishedXSectionPoints. The name
            /// projection is the cached GetName delegate.
            /// </summary>
            internal StringIdSet GetEstablishedNames()
            {
                return new StringIdSet(establishedXSectionPoints.Keys.Select(
                    DelegateCache.GetXSectionName ?? (DelegateCache.GetXSectionName = DelegateCache.Instance.GetName)));
            }
        }

        private sealed class ForwardPairPatcher
        {
            public Pair<XSectionPoint> fromTo;

            /// <summary>
            /// Compares by reference, so an equal but separate Pair instance does not match.
            /// </summary>
            internal bool IsSamePair(Pair<XSectionPoint> i)
            {
                return ReferenceEquals(i, fromTo);
            }

            /// <summary>
            /// The argument is ignored, so as a projection this maps every point to fromTo.First.
            /// </summary>
            internal XSectionPoint GetFirst(XSectionPoint point)
            {
                return fromTo.First;
            }

            internal XSectionPoint GetSecond(XSectionPoint point)
            {
                return fromTo.Second;
            }
        }

        private sealed class BackwardPairPatcher
        {
            public Pair<XSectionPoint> fromTo;

            internal XSectionPoint GetFirst(XSectionPoint point)
            {
                return fromTo.First;
            }

            internal XSectionPoint GetSecond(XSectionPoint point)
            {
                return fromTo.Second;
            }
        }

        private sealed class PointBuildState
        {
            public XSectionPoint xsectionPoint;
            public ComponentBuildState componentState;

            /// <summary>
            /// The key is ignored. The target surface is reached through
            /// componentState.sample.context, so that whole chain must be set before this runs.
            /// </summary>
            internal StringLineConstructionInfo CreateConstructionInfo(StringLineConstructionInfoKey key)
            {
                return new StringLineConstructionInfo(xsectionPoint.Name, componentState.material, componentState.sample.context.targetSurface);
            }
        }

        private sealed class StringLineOutput
        {
            public KeyValuePair<StringLineConstructionInfoKey, StringLineConstructionInfo> kv;
            public SectionBuildContext context;

            /// <summary>
            /// The key is ignored. Each call creates a new Alignment stamped with local
            /// DateTime.Now and named after the construction info. Its 3D shape is a freshly
            /// constructed XYZ polyline, and it is flagged as both StringLine and
            /// DerivedByCrossSections. The material is copied from the same construction info.
            /// </summary>
            internal StringLineResult CreateResult(string key)
            {
                var result = default(StringLineResult);

                var alignment = new Alignment();
                ((FeatureEntity)alignment).DateTime = DateTime.Now;
                alignment.FeatureId = kv.Value.Name;
                alignment.DataSource = context.dataSource;

                var alignment3D = new Alignment3D();
                alignment3D.Shape = new Polyline(DimensionKind.XYZ);
                alignment.Alignment3D = alignment3D;
                alignment.AlignmentFlags = AlignmentFlags.StringLine | AlignmentFlags.DerivedByCrossSections;

                result.StringLine = alignment;
                result.Material = kv.Value.Material;
                return result;
            }
        }

        public struct StringLineResult
        {
            public IAlignment StringLine;
            public string     Material;
        }

        /// <summary>
        /// A default Boundary has null Left and Right lists until they are assigned, as ToBoundary
        /// does.
        /// </summary>
        public struct Boundary
        {
            public List<IPoint3> Left;
            public List<IPoint3> Right;
        }
    }
}
