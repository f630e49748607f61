/*
 * Computes side-slope catch points for one point of a string line and defines the small helper
 * types used while string lines are built from cross sections. BuildSideSlopePoints takes a
 * point's neighbour in the segment's pointInfos list and walks the segment between them in fixed
 * steps. At each step it casts cut and fill rays against the construction target surface, keeps
 * the nearer hit and records it on the point's side-slope boundary. StringLineConstructionInfoKey
 * and XSectionPoint give value equality for dictionary keys built from cross section points and
 * their names. XSectionPoint also carries a point's original name, component keys and flags
 * through renames and moves. RoadElementComponentFilter and DelegateCache hold small predicates
 * and factories whose state is held in fields.
 */
using Alrinor.Sprout.Dom.Infrastructure.Road;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom;
using Road = Alrinor.Sprout.Dom.Infrastructure.Road;
using SpRoad = Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class StringLineBuilder
    {
        private sealed partial class StringLineConstructionInfo
        {
            internal sealed partial class SegmentContext
            {
                /// <summary>
                /// Returns the surface hits found along the segment from pi to the next point when
                /// pi's cross-section construction point is a side slope, otherwise a single copy
                /// of pi.Point; index must be pi's position in pointInfos so the next point can be
                /// found.
                /// </summary>
                internal IEnumerable<Point3> BuildSideSlopePoints(PointInfo pi, int index)
                {
                    List<Point3> result = new List<Point3>();
                    var cs = pi.CrossSectionConstructionPoint;
                    // A null construction point falls to the else branch, the same as a point that
                    // is not a side slope.
                    if (cs?.IsSideSlope() == true)
                    {

                        // A NaN slope means that side (cut or fill) is not set and casts no ray at
                        // any sample.
                        var cutSlopeSet = !double.IsNaN(cs.CutSlope);
                        // The cross vector is flattened and normalized so that its horizontal
                        // length is 1 and the Z assigned next is rise per unit of horizontal run,
                        // i.e. the slope as a gradient.
                        var cutDir = pi.CrossVector;
                        cutDir.Z = 0;
                        cutDir.Normalize();
                        var cutSlope = cs.CutSlope;
                        cutDir.Z = cutSlope;

                        var fillSlopeSet = !double.IsNaN(cs.FillSlope);
                        var fillDir = pi.CrossVector;
                        fillDir.Z = 0;
                        fillDir.Normalize();
                        // Fill slope is negated so the fill ray points downward while the cut ray
                        // points upward.
                        var fillSlope = -cs.FillSlope;
                        fillDir.Z = fillSlope;

                        // The last point in pointInfos has no successor, so seg stays null and
                        // only pi.Point itself is sampled.
                        var pinext = index + 1 < pointInfos.Count ? pointInfos[index + 1] : null;
                        LineSegment seg = pinext != null ? new LineSegment(pi.Point, pinext.Point, DimensionKind.XYZ) : null;
                        double cutSlopeInc = 0;
                        bool cutSlopeInterpolate = false;
                        var fillSlopeInc = 0.0;
                        bool fillSlopeInterpolate = false;
                        var csnext = pinext?.CrossSectionConstructionPoint;
                        // Slopes are blended only when the next point also has a construction
                        // point; otherwise each side keeps its own constant gradient for the whole
                        // segment.
                        if (csnext != null)
                        {
                            var length = seg.GetLength();

                            if (cutSlopeSet && !double.IsNaN(csnext.CutSlope))
                            {
                                // The increment is the change in slope angle per unit of segment
                                // length; e.g. cut gradients 0.5 and 1.0 over length 10 give
                                // (0.7854 - 0.4636) / 10 ≈ 0.0322 rad per unit, so at f = 5 the
                                // ray gradient is tan(0.4636 + 0.161) ≈ 0.72.
                                cutSlopeInc = (System.Math.Atan(csnext.CutSlope) -System.Math.Atan( cs.CutSlope))/length;
                                cutSlopeInterpolate = !MathPrecision.AlmostZero(cutSlopeInc);
                                // Only when interpolating is cutSlope turned from a gradient into
                                // an angle; with no change the gradient written into cutDir.Z
                                // above is reused unchanged.
                                if(cutSlopeInterpolate)
                                    cutSlope = System.Math.Atan(cutSlope);
                            }

                            if (fillSlopeSet && !double.IsNaN(csnext.FillSlope))
                            {
                                fillSlopeInc = (System.Math.Atan(csnext.FillSlope) - System.Math.Atan(cs.FillSlope)) / length;
                                fillSlopeInterpolate = !MathPrecision.AlmostZero(fillSlopeInc);
                                // fillSlope already holds the negated gradient, so its arctangent
                                // is a negative angle, and the loop subtracts the increment to
                                // follow the next point's fill slope in the downward sense.
                                if(fillSlopeInterpolate)
                                    fillSlope = System.Math.Atan(fillSlope);
                            }
                        }

                        // These hold the best hit of the current sample; they are shared by the
                        // cut and the fill ray so the fill test can compare against a cut hit.
                        var returnNearestIntersection = Vector3D.NaN;
                        double returnNearestDistance = double.NaN;

                        // With no next point the length 0.125 lets the loop below run exactly
                        // once, at f = 0, so a side-slope point at the end still gets its own hit.
                        var l = seg != null ? seg.GetLength() : 0.125;
                        // Samples are taken every 0.25 units from the start, excluding the end
                        // point: a segment of length 1 gives f = 0, 0.25, 0.5, 0.75, and a
                        // zero-length segment gives no samples at all.
                        for (var f = 0.0; f < l; f += 0.25)
                        {
                            var p = seg != null ? seg.GetPointAtLength(f) : pi.Point;
                            bool b = false;
                            if (cutSlopeSet)
                            {
                                // The interpolated angle is turned back into a gradient so the
                                // ray's horizontal part stays unit length.
                                if (cutSlopeInterpolate)
                                    cutDir.Z = System.Math.Tan(cutSlope + cutSlopeInc * f);

                                // b records whether the cut ray hit; when cut is not set, b stays
                                // false and any fill hit is taken as is.
                                b = ShapeBuilder.IntersectTargetSurface(
                                  new Ray3(p.ToVector3(), cutDir),
                                  ConstructionInfo.TargetSurface,
                                  out returnNearestIntersection,
                                  out returnNearestDistance);
                            }

                            if (fillSlopeSet)
                            {
                                if (fillSlopeInterpolate)
                                    fillDir.Z = System.Math.Tan(fillSlope - fillSlopeInc * f);

                                Vector3D nearestIntersection;
                                double nearestDistance;

                                if (ShapeBuilder.IntersectTargetSurface(
                                  new Ray3(p.ToVector3(), fillDir),
                                  ConstructionInfo.TargetSurface,
                                  out nearestIntersection,
                                  out nearestDistance))
                                {
                                    // When both rays hit, the one with the shorter distance along
                                    // its ray wins.
                                    if (!b || nearestDistance < returnNearestDistance)
                                    {
                                        returnNearestIntersection = nearestIntersection;
                                        returnNearestDistance = nearestDistance;
                                        b = true;
                                    }
                                }
                           }

                         // A sample where neither ray hits adds nothing, so the result can hold
                         // fewer points than samples, or none.
                         if (b)
                         {
                           var which = new Point3(returnNearestIntersection, DimensionKind.XYZ);
                           // The hit goes both to the point's side-slope boundary, when one
                           // exists, and to the returned list.
                           pi.BoundarySideSlope?.Add(which);
                           result.Add(which);
                           // Any single hit marks the whole construction as having side slopes.
                           ConstructionInfo.IsSideSlope = true;
                         }
                       }
                    }
                    else
                    {
                        // Non-side-slope points yield just their own position as a new Point3.
                        result.Add(new Point3(pi.Point));
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// <c>Key</c> class for <c>StringLineConstructionInfo</c>, combining a cross section
        /// component key with the name of a cross section point.
        /// </summary>
        private sealed class StringLineConstructionInfoKey :
            CrossSectionComponentKey,
            IEqualityComparer<StringLineConstructionInfoKey>
        {
            /// <summary>
            /// The hash is computed once in the constructor, so it reflects the point name as it
            /// was when the key was built.
            /// </summary>
            private readonly int hashCode;
            private readonly object pointName;

            public StringLineConstructionInfoKey(
              Road.ICrossSectionPoint point,
              CrossSectionComponentKey k) :
              base(k)
            {
                // Only the name object is kept, not the point, so a later rename of the point does
                // not change this key.
                this.pointName = point.Name;
                // Combines the base component key's hash with the name's hash; keys equal under
                // Equals share both parts and so get equal hashes.
                this.hashCode = base.GetHashCode(this) + 71 * this.pointName.GetHashCode();
            }

            public bool Equals(StringLineConstructionInfoKey x, StringLineConstructionInfoKey y)
            {
                if (!base.Equals(x, y))
                    return false;

                // The static Equals here takes objects: it is true for two nulls or for names
                // equal by their own Equals, which for strings compares characters.
                return string.Equals(x.pointName, y.pointName);
            }

            public override bool Equals(object other)
            {
                // Routes object equality through the comparer method so that dictionary lookups
                // and direct comparisons use one rule.
                return this.Equals(this, (StringLineConstructionInfoKey)other);
            }

            public int GetHashCode(StringLineConstructionInfoKey obj)
            {
                return obj.hashCode;
            }

            public override int GetHashCode()
            {
                return this.GetHashCode(this);
            }

            /// <summary>
            /// Shows the point name ahead of the base key's text.
            /// </summary>
            public override String ToString()
            {
                return pointName + ": " + base.ToString();
            }
        }

        /// <summary>
        /// <c>XSectionPoint</c> is a property wrapper for <c>Road.ICrossSectionPoint</c>.
        /// This class is used instead of modifying <c>Road.ICrossSectionPoint</c>-objects
        /// directly to handle modifications such as change of name or position.
        /// </summary>
        private sealed class XSectionPoint : IEquatable<XSectionPoint>
        {
            private bool isBreak;
            private bool isCrossLink;
            /// <summary>
            /// Holds the name the point had before any renaming; every copying constructor passes
            /// it on, so it survives a chain of renames.
            /// </summary>
            private readonly string originalName;
            /// <summary>
            /// Gets the underlying cross section point.
            /// </summary>
            private readonly Road.ICrossSectionPoint point2;

            private CrossSectionComponentKey sourceKey;
            private CrossSectionComponentKey targetKey;

            /// <summary>
            /// This constructor keeps the given point object itself rather than a copy, so setting
            /// Name later writes to that same object; keys start null and both flags false.
            /// </summary>
            public XSectionPoint(Road.ICrossSectionPoint point)
            {
                point2 = point;
                originalName = point.Name;
            }

            /// <summary>
            /// Creates a new <c>XSectionPoint</c> instance from an existing
            /// cross section point with an updated name.
            /// </summary>
            public XSectionPoint(string newName, Road.ICrossSectionPoint point)
            {
                originalName = point.Name;
                // The renamed point is a new CrossSectionPoint built from the given point;
                // component keys and flags are left at their defaults here, unlike the copying
                // constructors below.
                point2 = new SpRoad.CrossSectionPoint(point) { Name = newName };
            }

            /// <summary>
            /// Creates a new <c>XSectionPoint</c> instance from an existing
            /// instance with an updated name.
            /// </summary>
            public XSectionPoint(string newName, XSectionPoint point)
            {
                var c = new SpRoad.CrossSectionPoint(point.Point);
                c.Name = newName;
                point2 = c;
                // Unlike the constructor above, this one carries over the source's original name,
                // both component keys and both flags, so only the name differs.
                originalName = point.OriginalName;
                SourceCrossSectionComponentKey = point.SourceCrossSectionComponentKey;
                TargetCrossSectionComponentKey = point.TargetCrossSectionComponentKey;
                Break = point.Break;
                CrossLink = point.CrossLink;
            }

            /// <summary>
            /// Creates a new <c>XSectionPoint</c> instance from an existing
            /// instance with an updated position.
            /// </summary>
            public XSectionPoint(XSectionPoint point, Vector3D newPosition)
            {
                // Position is replaced on a new CrossSectionPoint; name, original name, keys and
                // flags are taken from the source instance.
                var c = new SpRoad.CrossSectionPoint(point.Point);
                c.X = newPosition.X;
                c.Y = newPosition.Y;
                c.Z = newPosition.Z;

                point2 = c;
                originalName = point.OriginalName;
                SourceCrossSectionComponentKey = point.SourceCrossSectionComponentKey;
                TargetCrossSectionComponentKey = point.TargetCrossSectionComponentKey;
                Break = point.Break;
                CrossLink = point.CrossLink;
            }

            /// <summary>
            /// Gets or sets the <c>Break</c> flag.
            /// </summary>
            public bool Break
            {
                get
                {
                    return isBreak;
                }
                set
                {
                    isBreak = value;
                }
            }

            /// <summary>
            /// Gets or sets the <c>crossLink</c> flag for this point.
            /// </summary>
            public bool CrossLink
            {
                get { return this.isCrossLink; }
                set { this.isCrossLink = value; }
            }

            /// <summary>
            /// Gets a value that is true if the point has no connection list, is connected
            /// in the road or has been part of a cross-link action.
            /// </summary>
            public bool IsDefaultOrLinked
            {
                get
                {
                    // A cross-linked point counts as linked whatever its connection list holds.
                    if (CrossLink)
                        return true;
                    // A missing connection list is treated as the default case and counts here,
                    // but an empty list does not.
                    if (Point.Connections == null)
                        return true;
                    return Point.Connections.Count > 0;
                }
            }

            /// <summary>
            /// Gets a value that is true if the point is connected in the road or has been
            /// part of a cross-link action.
            /// </summary>
            public bool IsLinked
            {
                get
                {

                    if (CrossLink)
                        return true;
                    // This is the only difference from IsDefaultOrLinked: a null connection list
                    // means not linked.
                    if (Point.Connections == null)
                        return false;
                    return Point.Connections.Count > 0;
                }
            }

            /// <summary>
            /// Reads and writes go straight to the wrapped point, so renaming changes Point.Name as
            /// well.
            /// </summary>
            public string Name
            {
                get
                {
                    return Point.Name;
                }
                set
                {
                    Point.Name = value;
                }
            }

            public string OriginalName
            {
                get
                {
                    return originalName;
                }
            }


            /// <summary>
            /// Gets the underlying cross section point.
            /// </summary>
            public Road.ICrossSectionPoint Point
            {
                get { return point2; }
            }

            /// <summary>
            /// Sets or gets the key of the source cross section component.
            /// </summary>
            public CrossSectionComponentKey SourceCrossSectionComponentKey
            {
                get
                {
                    return sourceKey;
                }
                set
                {
                    sourceKey = value;
                }
            }

            /// <summary>
            /// Sets or gets the key of the target cross section component.
            /// </summary>
            public CrossSectionComponentKey TargetCrossSectionComponentKey
            {
                get
                {
                    return targetKey;
                }
                set
                {
                    targetKey = value;
                }
            }

            public bool Equals(XSectionPoint other)
            {
                if (other == null)
                    return false;
                // Two wrappers are equal when their names match exactly and Point3.AreEqual
                // accepts their positions.
                if (!string.Equals(Name, other.Name))
                    return false;
                return Point3.AreEqual(Point, other.Point);
            }

            /// <summary>
            /// Determines whether the specified Object is equal to the current Object.
            /// </summary>
            /// <param name="obj">The Object to compare with the current Object</param>
            /// <returns>
            /// true if the specified Object is equal to the current Object, otherwise false.
            /// </returns>
            public override bool Equals(object obj)
            {
                return Equals(obj as XSectionPoint);
            }

            /// <summary>
            /// Serves as a hash function for a particular type. 
            /// </summary>
            /// <returns>
            /// A hash code for the current Object.
            /// </returns>
            public override int GetHashCode()
            {
                // Hashing on Name alone fits Equals, since equal points share a name; because Name
                // can be set, renaming a point while it is a dictionary key would leave it filed
                // under its old hash.
                return Name.GetHashCode();
            }
        }

        private sealed class RoadElementComponentFilter
        {
            /// <summary>
            /// Filter for components whose road element name differs from that of <c>roadElement</c>.
            /// </summary>
            internal bool HasDifferentSurfaceName(Road.ICrossSectionComponent c)
            {
                var surface1 = c.RoadElement;
                var surfaceName = surface1 != null ? surface1.Name : null;
                // A component with no road element compares as a null name, which differs from any
                // named roadElement; roadElement must be assigned before this is called.
                return !string.Equals(surfaceName, roadElement.Name);
            }
            #region Public fields
            /// <summary>
            /// Both fields are set by the caller after construction; the filter reads roadElement
            /// on every call.
            /// </summary>
            public Road.IRoadElement roadElement;
            public Func<Road.ICrossSectionComponent, bool> componentFilter;
            #endregion
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Shared instance whose methods can be bound to the static delegate fields below.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// All delegate fields are static and start null; each must be assigned before it is
            /// invoked.
            /// </summary>
            public static Func<ICrossSection, bool> CrossSectionPredicate;
            public static Func<ICrossSection, double> CrossSectionMeasure;
            public static Func<string, Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>>> CreateBoundaryDictionary;
            public static Func<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>> SelectBoundaries;
            public static Func<ICrossSectionPoint, XSectionPoint> ToXSectionPointDelegate;
            public static Func<ConstructionSegment, double> SegmentLengthA;
            public static Func<ICrossSectionPoint, bool> IsPointValid;
            public static Func<string, StringIdSet> CreateStringIdSetDelegate;
            public static Func<XSectionPoint, bool> IsXSectionValid;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameA;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameB;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameC;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameD;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameE;
            public static Func<string, List<Pair<XSectionPoint>>> PairsByNameF;
            public static Func<XSectionPoint, string> GetXSectionName;
            public static Func<KeyValuePair<string, List<Pair<XSectionPoint>>>, bool> PairGroupPredicateA;
            public static Func<KeyValuePair<string, List<Pair<XSectionPoint>>>, bool> PairGroupPredicateB;
            public static Func<string, StringIdSet> CreateIdSetByName;
            public static Func<CrossSectionComponentKey, Dictionary<XSectionPoint, XSectionPoint>> CreatePointMapDelegate;
            public static Func<CrossSectionComponentKey, Dictionary<XSectionPoint, Vector2D>> CreatePointPositionMap;
            public static Func<ConstructionSegment, double> SegmentMeasureA;
            public static Func<ConstructionSegment, double> SegmentMeasureB;
            public static Func<ConstructionSegment, double> SegmentMeasureC;
            public static Func<KeyValuePair<StringLineConstructionInfoKey, StringLineConstructionInfo>, bool> IsInfoEntryValid;
            public static Func<string, List<Boundary>> CreateBoundaryListDelegate;
            public static Func<List<BoundaryConstructionInfo>, IEnumerable<BoundaryConstructionInfo>> FlattenBoundaryInfos;
            public static Func<BoundaryConstructionInfo, bool> IsBoundaryInfoValid;
            public static Func<PointInfo, IEnumerable<IPoint3>> PointInfoPointsA;
            public static Func<PointInfo, IEnumerable<IPoint3>> PointInfoPointsB;
            public static Func<BoundaryConstructionInfo, Boundary> ToBoundaryDelegate;

            internal bool HasNoComponents(ICrossSection c)
            {
                // True only for a cross section whose component list is empty; a null Components
                // list would throw here.
                return c.Components.Count == 0;
            }

            internal double GetCrossSectionMeasure(ICrossSection c)
            {
                // Forwards to GetMeasure so it can be held in a Func<ICrossSection, double> such
                // as CrossSectionMeasure.
                return GetMeasure(c);
            }

            internal Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>> CreatePositionDictionary(string name)
            {
                // The name argument is ignored; each call returns a new empty dictionary, so
                // callers never share boundary lists.
                return new Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>>();
            }
        }
    }
}
