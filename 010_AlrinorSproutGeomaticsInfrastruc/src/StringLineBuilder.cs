using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Provides capabilities to determine string lines from cross sections and horizontal and vertical alignments. 
    /// </summary>
    public abstract partial class StringLineBuilder
    {
        #region Fields and Constants

        /// <summary>
        /// This <see cref="NLog.Logger" /> is used to log messages inside this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("StringLineBuilder");

        #endregion

        #region Methods

        /// <summary>
        /// This will create a polygon from the boundaries.
        /// </summary>
        /// <param name="boundaries">The list of boundaries that defines the polygon.</param>
        /// <returns></returns>
        public static Polygon CreatePolygon(ICollection<Boundary> boundaries)
        {
            if (boundaries.IsNullOrEmpty())
            {
                return null;
            }

            var boundary = new Polygon(DimensionKind.XY);
            foreach (var boundaryPair in boundaries)
            {
                // Pairs with a null side or a side of fewer than two points are skipped without
                // any message.
                if (boundaryPair.Left != null && boundaryPair.Left.Count > 1 && boundaryPair.Right != null && boundaryPair.Right.Count > 1)
                {
                    // A pair counts as closed only when both sides start and end within 1E-3 of
                    // themselves. If only one side closes, the pair still takes the open path
                    // below.
                    var isClosed = Point3.AlmostEqual(boundaryPair.Left.First(), boundaryPair.Left.Last(), 1E-3) && Point3.AlmostEqual(boundaryPair.Right.First(), boundaryPair.Right.Last(), 1E-3);
                    if (isClosed)
                    {
                        var polyLine1 = new Polyline(boundaryPair.Left, DimensionKind.XYZ);
                        var polyLine2 = new Polyline(boundaryPair.Right, DimensionKind.XYZ);
                        // Of two closed sides, the one with the longer plan length becomes the
                        // outer ring and the other becomes a hole. This assumes one side encloses
                        // the other.
                        if (polyLine1.GetLength(DimensionKind.XY) > polyLine2.GetLength(DimensionKind.XY))
                        {
                            boundary.AddOuter(polyLine1);
                            boundary.AddInner(polyLine2);
                        }
                        else
                        {
                            boundary.AddOuter(polyLine2);
                            boundary.AddInner(polyLine1);
                        }
                    }
                    else
                    {
                        // An open pair becomes one ring: Left in its own order, then Right walked
                        // backwards, so the two sides join end to end. Left [A,B,C] with Right
                        // [D,E,F] gives A,B,C,F,E,D.
                        var pl = new List<IPoint3>(boundaryPair.Left);
                        // Reversing Right in place changes the caller's boundary list, so calling
                        // this twice with the same boundaries flips that side back again.
                        boundaryPair.Right.Reverse();
                        pl.AddRange(boundaryPair.Right);
                        boundary.AddOuter(new Polyline(pl, DimensionKind.XYZ));
                    }
                }
            }

            // Null is returned, not an empty polygon, when every pair was skipped, so callers can
            // test for null to mean there is no usable boundary.
            return boundary.OuterBoundaryCount > 0 ? boundary : null;
        }

        /// <summary>
        /// Gets the string line result according to the cross sections and the located along on horizontal and vertical alignments.
        /// </summary>
        /// <param name="crossSections">The list of cross sections.</param>
        /// <param name="roadElement">The road element for which we want to compute a string line.</param>
        /// <param name="targetSurface">The target surface that is used to detect the dynamic events.</param>
        /// <param name="boundaries">The list of boundaries.</param>
        /// <returns>The collection of computed string lines.</returns>
        public static IEnumerable<StringLineResult> CreateStringLines(List<ICrossSection> crossSections, IRoadElement roadElement, Octree<Triangle> targetSurface, out List<Boundary> boundaries)
        {
            var locatedAlong = roadElement?.LocatedBy;
            if (locatedAlong == null)
            {
                boundaries = null;
                return null;
            }

            // The list is cloned before components are pruned, so the caller's cross sections keep
            // all their materials.
            crossSections = crossSections.Clone();
            foreach (var crossSection in crossSections)
            {
                // Only components whose material matches the element name, ignoring case, are
                // kept. Sections left with no components are then dropped so they are never swept.
                crossSection.Components.RemoveWhere(x => !string.Equals(x.Template.Material, roadElement.Name, StringComparison.OrdinalIgnoreCase));
            }
            crossSections.RemoveWhere(x => x.Components.Count == 0);

            // A null include set applies no material filter here; the filtering by element name is
            // done above.
            var info = CreateStringLines(crossSections, locatedAlong, targetSurface, null, out var materialBoundaries);
            // If no boundary was recorded under the element name, TryGetValue leaves boundaries
            // null.
            materialBoundaries.TryGetValue(roadElement.Name, out boundaries);
            return info;
        }

        /// <summary>
        /// Gets the string line result according to the cross sections and the located along on horizontal and vertical alignments.
        /// </summary>
        /// <param name="crossSections">The list of cross sections.</param>
        /// <param name="roadElement">The road element for which we want to compute a string line.</param>
        /// <param name="targetSurface">The target surface that is used to detect the dynamic events.</param>
        /// <param name="boundary">The computed boundary.</param>
        /// <returns>The collection of computed string lines.</returns>
        public static IEnumerable<StringLineResult> CreateStringLines(List<ICrossSection> crossSections, IRoadElement roadElement, Octree<Triangle> targetSurface, out Polygon boundary)
        {
            var info = CreateStringLines(crossSections, roadElement, targetSurface, out List<Boundary> boundaries);
            boundary = CreatePolygon(boundaries);
            return info;
        }

        /// <summary>
        /// Gets the string line result according to the cross sections and the located along on horizontal and vertical alignments.
        /// </summary>
        /// <param name="crossSections">The list of cross sections.</param>
        /// <param name="locatedAlong">The group to which we want to compute string lines.</param>
        /// <param name="targetSurface">The target surface that is used to detect the dynamic events.</param>
        /// <param name="materialBoundaries">The computed boundaries for each material.</param>
        /// <returns>The collection of computed string lines.</returns>
        public static IEnumerable<StringLineResult> CreateStringLines(List<ICrossSection> crossSections, IAlignment locatedAlong, Octree<Triangle> targetSurface, out Dictionary<string, Polygon> materialBoundaries)
        {
            if (locatedAlong == null)
            {
                materialBoundaries = null;
                return null;
            }

            // If the private overload returns early, tempBoundaries is still an empty dictionary,
            // so the loop below is skipped and materialBoundaries ends up empty, not null.
            var info = CreateStringLines(crossSections, locatedAlong, targetSurface, null, out var tempBoundaries);
            materialBoundaries = new Dictionary<string, Polygon>();

            foreach (var pair in tempBoundaries)
            {
                var boundary = CreatePolygon(pair.Value);
                if (boundary != null)
                {
                    // Materials whose boundaries give no polygon are left out of the dictionary,
                    // not added with a null value.
                    materialBoundaries.Add(pair.Key, boundary);
                }
            }
            return info;
        }

        /// <summary>
        /// Gets the string line result according to the cross sections and the located along on horizontal and vertical alignments.
        /// </summary>
        /// <param name="crossSections">The list of cross sections.</param>
        /// <param name="locatedAlong">The located along that will be used to cut the cross sections.</param>
        /// <param name="targetSurface">The target surface that is used to detect the dynamic events.</param>
        /// <param name="includeNames">Only materials that belongs to this set will be created.</param>
        /// <returns>The collection of computed string lines.</returns>
        public static IEnumerable<StringLineResult> CreateStringLines(List<ICrossSection> crossSections, IAlignment locatedAlong, Octree<Triangle> targetSurface, StringIdSet includeNames)
        {
            if (locatedAlong == null)
            {
                return null;
            }

            return CreateStringLines(crossSections, locatedAlong, targetSurface, includeNames, out _);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the string line result according to the cross sections and the located along on horizontal and vertical alignments.
        /// </summary>
        /// <param name="crossSections">The cross sections to process.</param>
        /// <param name="locatedAlong">The <see cref="IAlignment" /> on which the string line must be computed.</param>
        /// <param name="targetSurface">The target surface that is used to detect the dynamic events.</param>
        /// <param name="includeNames">The optional <see cref="StringIdSet" /> that contains the materials to consider in the process.</param>
        /// <param name="materialBoundaries">The boundaries of each material.</param>
        /// <returns>The computed string lines.</returns>
        private static IEnumerable<StringLineResult> CreateStringLines(IList<ICrossSection> crossSections, object locatedAlong, Octree<Triangle> targetSurface, StringIdSet includeNames, out Dictionary<string, List<Boundary>> materialBoundaries)
        {
            Stopwatch timer = Stopwatch.StartNew();

            materialBoundaries = new Dictionary<string, List<Boundary>>();
            var horizontal = ((IAlignment)locatedAlong).Horizontal;
            var vertical = ((IAlignment)locatedAlong).Vertical;
            var distanceAlong = ((IAlignment)locatedAlong).StartDistanceAlong;


            if (crossSections == null || crossSections.Count == 0 || horizontal == null)
            {
                return null;
            }

            // Sections are sorted by distance along because the shared caret index below only
            // moves forward through them, element after element.
            crossSections = crossSections.OrderBy(x => x.DistanceAlong).ToList();

            var results = new Dictionary<string, StringLineResult>();
            var caretCsIndex = 0;
            ICurve verticalCurve = null;
            if (vertical != null)
            {
                // An existing vertical shape is used before a new curve is built. Without a
                // vertical, offset 0 is passed, so the plan curve carries no vertical profile.
                verticalCurve = vertical.Shape ?? ShapeBuilder.CreateCurve(vertical);
            }
            foreach (var pair in horizontal.Partition())
            {
                // Element offsets are relative, so the alignment start is added. With a start of
                // 1000 and an element at 250 with length 80, the element covers 1250 to 1330.
                var start = distanceAlong + pair.First;
                var end = start + pair.Second.Shape.GetLength(DimensionKind.XY);
                var horizontalCurve = ShapeBuilder.CreateCurve(pair.Second.Shape, verticalCurve, start, vertical != null ? vertical.AlignmentOffset : 0, 0);
                // caretCsIndex is passed by ref so each element resumes at the first section not
                // yet used. The results and materialBoundaries dictionaries build up across all
                // elements.
                CreateStringLines(crossSections, ref caretCsIndex, horizontalCurve, pair.Second, vertical, start, end, targetSurface, includeNames, results, materialBoundaries, ((IGroupable)locatedAlong).DataSource);

                // Once every section has been used, the remaining horizontal elements are not
                // processed.
                if (caretCsIndex >= crossSections.Count)
                {
                    break;
                }
            }

            foreach (var result in results.Values)
            {
                // A string line made of a single part has its shape replaced by that part, so
                // callers get that shape directly and not a one-item polyline.
                if (((Polyline)result.StringLine.Alignment3D.Shape).Count == 1)
                {
                    result.StringLine.Alignment3D.Shape = ((Polyline)result.StringLine.Alignment3D.Shape)[0];
                }
            }

            timer.Stop();
            // Runs that take under 1 ms are not logged.
            if (timer.ElapsedMilliseconds > 0)
            {
                Logger.Log(LogLevel.Info, CultureInfo.InvariantCulture, $"Completed in {timer.ElapsedMilliseconds} ms.");
            }

            return results.Values;
        }

        #endregion
    }
}
