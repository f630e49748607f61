/*
 * Extension methods that work on comparison maps. They compute cut/fill area and volume
 * differences and classify the map direction. They resolve references and targets through a query
 * cache and build value histograms from either a color ramp or the two tolerances. They also paint
 * colors derived from the cut/fill values onto mesh vertices, line segments and contour strokes.
 * Histogram runs InitializeHistogram to lay out empty buckets and then lets
 * CutFillMapExtensions.CreateHistogram count values into them; UpdateHistogram wraps that and
 * stores the result on the map. UpdateColors and UpdateContourColors both look up the ramp stored
 * in ColorRamps under the map's current ColorMode. On a null map, some members return NaN,
 * Unknown, false or null, while others throw.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;

    /// <summary>The ComparisonMapExtensions class.</summary>
    public static class ComparisonMapExtensions
    {
        /// <summary>The create object reference.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="contourIndex">The contour index.</param>
        /// <returns>The Alrinor.Sprout.Model.ObjectReference`2[T -&gt; Alrinor.Sprout.Dom.Features.ComparisonMap, TP -&gt; Alrinor.Sprout.Dom.Features.IContour].</returns>
        public static ObjectReference<ComparisonMap, IContour> CreateObjectReference(this ComparisonMap comparisonMap, int contourIndex)
        {
            // The selector captures contourIndex, so the reference points at that position in
            // Contours; no range check on the index is made here or below.
            var reference = ObjectReference.Create(
                comparisonMap,
                r => r.Contours[contourIndex]);

            // The contour is read directly only to compare its level with the two tolerances.
            var contour = comparisonMap.Contours[contourIndex];

            // The cut tolerance is tested first, so a level almost equal to both tolerances gets
            // the cut tag. A level matching neither tolerance leaves Tag as Create set it.
            if (MathPrecision.AlmostEqual(contour.Level, comparisonMap.MaxCutTolerance))
            {
                reference.Tag = Hints.CutThresholdTag;
            }
            else if (MathPrecision.AlmostEqual(contour.Level, comparisonMap.MaxFillTolerance))
            {
                reference.Tag = Hints.FillThresholdTag;
            }

            return reference;
        }

        /// <summary>The difference area.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Double.</returns>
        public static double DifferenceArea(this IComparisonMap comparisonMap)
        {
            // A null map yields NaN instead of an exception, and the three members below do the
            // same.
            if (comparisonMap == null)
            {
                return double.NaN;
            }

            // Only magnitudes are compared, so the sign the areas are stored with does not matter:
            // CutArea -12.5 and FillArea 4 give 12.5 - 4 = 8.5. A positive result means more cut
            // than fill.
            return Math.Abs(comparisonMap.CutArea) - Math.Abs(comparisonMap.FillArea);
        }

        /// <summary>The difference area by tolerance.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Double.</returns>
        public static double DifferenceAreaByTolerance(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                return double.NaN;
            }

            // Same rule as DifferenceArea, applied to the areas counted by tolerance.
            return Math.Abs(comparisonMap.CutAreaByTolerance) - Math.Abs(comparisonMap.FillAreaByTolerance);
        }

        /// <summary>The difference volume.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Double.</returns>
        public static double DifferenceVolume(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                return double.NaN;
            }

            // Magnitudes again: CutVolume 30 and FillVolume -45 give 30 - 45 = -15, so fill
            // dominates.
            return Math.Abs(comparisonMap.CutVolume) - Math.Abs(comparisonMap.FillVolume);
        }

        /// <summary>The difference volume by tolerance.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Double.</returns>
        public static double DifferenceVolumeByTolerance(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                return double.NaN;
            }

            // Same rule, applied to the volumes counted by tolerance.
            return Math.Abs(comparisonMap.CutVolumeByTolerance) - Math.Abs(comparisonMap.FillVolumeByTolerance);
        }

        /// <summary>The direction kind.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The Alrinor.Sprout.Dom.Features.ComparisonMapDirectionKind.</returns>
        public static ComparisonMapDirectionKind DirectionKind(this IComparisonMap comparisonMap)
        {
            // A missing map cannot be classified and is reported as Unknown.
            if (comparisonMap == null)
            {
                return ComparisonMapDirectionKind.Unknown;
            }

            // The direction is normalized before the comparison, so (0, 0, 5) becomes (0, 0, 1)
            // and counts as along the height axis. The NaN-aware comparison keeps a NaN direction
            // from matching here.
            if (Vector3D.AlmostEqualNaNAware(Vector3D.UnitZ, Vector3D.Normalize(comparisonMap.Direction)))
            {
                return ComparisonMapDirectionKind.AlongHeightAxis;
            }

            var normalToSectionPlane = comparisonMap.Direction;
            // A NaN direction is reported as the perpendicular kind, while any other non-vertical
            // direction, such as (1, 0, 0), falls through to Unknown.
            if (normalToSectionPlane.IsNaN)
            {
                return ComparisonMapDirectionKind.Perpendicualr;
            }

            return ComparisonMapDirectionKind.Unknown;
        }

        /// <summary> Returns the bounding box of all targets </summary>
        /// <param name="comparisonMap"> The shape. </param>
        /// <param name="queryCache"> The cache for gettings the target entities. </param>
        /// <param name="shapeProvider"> Returns the shape of the target entity. </param>
        /// <returns> The bounding box of all targets, or null if there is none. </returns>
        public static AxisAlignedBox? GetTargetsBoundingBox(this IComparisonMap comparisonMap, IQueryCache queryCache, Func<Identifyable, IList<IShape>> shapeProvider)
        {
            // A null map and a null Targets list both give null.
            var references = comparisonMap?.Targets;
            if (references == null)
            {
                return null;
            }

            // The box starts undefined and each ExtendBoundingBox call grows it through the ref
            // parameter.
            var boundingBox = AxisAlignedBox.UndefinedBox;
            foreach (var reference in references)
            {
                // A target carrying its own shape is used as is; it is neither resolved through
                // the cache nor passed to shapeProvider.
                if (reference.Shape != null)
                {
                    reference.Shape.ExtendBoundingBox(ref boundingBox);
                    continue;
                }

                // Otherwise the target is resolved to an Entity through the cache, and targets
                // that do not resolve are skipped silently.
                var entity = reference.GetItem<Entity>(queryCache);
                if (entity == null)
                {
                    continue;
                }

                // shapeProvider is called once per resolved entity; null or empty shape lists
                // contribute nothing.
                var shapes = shapeProvider(entity);
                if (shapes == null || shapes.Count == 0)
                {
                    continue;
                }

                foreach (var shape in shapes)
                {
                    shape.ExtendBoundingBox(ref boundingBox);
                }
            }

            // If no shape extended the box, for example with an empty target list or every target
            // skipped, null is returned instead of an undefined box.
            return boundingBox.IsUndefined ? null : boundingBox;
        }

        /// <summary>The get references.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="queryCache">The query cache.</param>
        /// <typeparam name="T">Type to get.</typeparam>
        /// <returns>The System.Collections.Generic.IEnumerable`1[T].</returns>
        public static IEnumerable<T> GetReferences<T>(this IComparisonMap comparisonMap, IQueryCache queryCache)
        {
            // There is no null check on the map here, so a null map fails on the property access,
            // and null References make GetItems throw ArgumentNullException.
            return GetItems<T>(queryCache, comparisonMap.References);
        }

        /// <summary> The get target distance. </summary>
        /// <param name="comparisonMap">The comparison map. </param>
        /// <param name="technicalPoint">The technical point. </param>
        /// <returns> The System.Double.</returns>
        public static double GetTargetDistance(this IComparisonMap comparisonMap, ITechnicalPoint technicalPoint)
        {
            // Unlike the difference helpers, this method throws on a null map.
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            // The kind is taken from the first target only, so only maps whose first target is a
            // technical point are searched.
            if (comparisonMap.TargetsKind() != ComparisonMapReferenceKind.TechnicalPoint)
            {
                return double.NaN;
            }

            // Targets with a null EntityKey never match, and the first match wins. Its index is
            // used as the position of that point's value in CutFillValues.
            var i = comparisonMap.Targets.FindIndex(t => t.EntityKey != null && t.EntityKey == technicalPoint.IdNoThrow());
            if (i == -1)
            {
                return double.NaN;
            }

            var cutFillValues = comparisonMap.CutFillValues;
            // CutFillValues is read as parallel to Targets; with a match at index 3 and only three
            // values, the result is NaN rather than an out-of-range read.
            if (cutFillValues == null || cutFillValues.Length <= i)
            {
                return double.NaN;
            }

            return cutFillValues[i];
        }

        /// <summary>The get targets.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <param name="queryCache">The query cache.</param>
        /// <typeparam name="T">Type to get.</typeparam>
        /// <returns>The System.Collections.Generic.IEnumerable`1[T].</returns>
        public static IEnumerable<T> GetTargets<T>(this IComparisonMap comparisonMap, IQueryCache queryCache)
        {
            return GetItems<T>(queryCache, comparisonMap.Targets);
        }

        /// <summary>The has contours.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Boolean.</returns>
        public static bool HasContours(this IComparisonMap comparisonMap)
        {
            // A null map or null Contours makes the lifted comparison null > 0, which is false.
            return comparisonMap?.Contours?.Count > 0;
        }

        /// <summary>The has valid references.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Boolean.</returns>
        /// <exception cref="ArgumentNullException">the comparisonMap is null</exception>
        public static bool HasValidReferences(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            // A reference counts as valid when it is non-null, its kind is known and it has at
            // least one of an entity key, a shape or a plane. Null References make Any throw
            // ArgumentNullException.
            return comparisonMap.References.Any(r => r != null
                && r.ReferenceKind != ComparisonMapReferenceKind.Unknown
                && (!string.IsNullOrEmpty(r.EntityKey) || r.Shape != null || r.Plane.HasValue));
        }

        /// <summary>The has valid targets.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <exception cref="ArgumentNullException">the comparisonMap is null</exception>
        /// <returns>The System.Boolean.</returns>
        public static bool HasValidTargets(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            // Same validity rule as HasValidReferences, applied to Targets.
            return comparisonMap.Targets.Any(t => t != null
                && t.ReferenceKind != ComparisonMapReferenceKind.Unknown
                && (!string.IsNullOrEmpty(t.EntityKey) || t.Shape != null || t.Plane.HasValue));
        }

        /// <summary>The histogram.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Collections.Generic.List`1[T -&gt; Alrinor.Sprout.Math.Bucket].</returns>
        public static List<Bucket> Histogram(this IComparisonMap comparisonMap)
        {
            // InitializeHistogram throws on a null map or an unsupported color mode and returns
            // null when no ramp is available; the pattern test covers that null.
            var histogram = InitializeHistogram(comparisonMap);
            if (histogram is { Count: > 0 } && comparisonMap.CutFillValues is { Length: > 0 })
            {
                // The bucket list is passed in and the same list is returned, so the counts are
                // written into these buckets.
                CutFillMapExtensions.CreateHistogram(histogram, comparisonMap.CutFillValues);
                return histogram;
            }

            // With no buckets or no values there is no histogram, and null is returned instead of
            // an empty list.
            return null;
        }

        /// <summary>The initialize histogram.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.Collections.Generic.List`1[T -&gt; Alrinor.Sprout.Math.Bucket].</returns>
        /// <exception cref="ArgumentNullException">the comparisonMap is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">the color mode is not supported</exception>
        public static List<Bucket> InitializeHistogram(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            var histogram = new List<Bucket>();

            switch (comparisonMap.ColorMode)
            {
                case ColorMode.MultiColor:
                {
                    // The ramp is looked up under the current mode; a missing dictionary, a
                    // missing entry or an empty ramp gives null instead of buckets.
                    if (comparisonMap.ColorRamps == null
                        || !comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out var colorRamp)
                        || colorRamp.Count == 0)
                    {
                        return null;
                    }

                    var first = colorRamp.FirstOrDefault();
                    // Buckets follow the stops in stored order. With min -3, stops at -1, 0 and 1,
                    // and max 2.5, the result is [-3,-1], [-1,0], [0,1] and [1,2.5].
                    if (comparisonMap.MinCutFillValue < first.Position)
                    {
                        histogram.Add(new Bucket(comparisonMap.MinCutFillValue, first.Position, 0));
                    }

                    // One bucket is added per adjacent pair of stops, so a single-stop ramp adds
                    // none here.
                    for (var i = 0; i < colorRamp.Count - 1; i++)
                    {
                        histogram.Add(new Bucket(colorRamp[i].Position, colorRamp[i + 1].Position, 0));
                    }

                    var last = colorRamp.LastOrDefault();
                    // A trailing bucket is added only when values reach beyond the last stop.
                    if (comparisonMap.MaxCutFillValue > last.Position)
                    {
                        histogram.Add(new Bucket(last.Position, comparisonMap.MaxCutFillValue, 0));
                    }

                    break;
                }

                case ColorMode.TwoColorTolerance:
                {
                    // This mode always gives three buckets: below the fill tolerance, between the
                    // tolerances, and above the cut tolerance. An outer end uses the data extreme
                    // when it lies beyond the tolerance and infinity otherwise; fill -0.1, cut
                    // 0.1, min -0.5 and max 0.05 give [-0.5,-0.1], [-0.1,0.1] and [0.1,+inf].
                    histogram.Add(comparisonMap.MinCutFillValue < comparisonMap.MaxFillTolerance
                        ? new Bucket(comparisonMap.MinCutFillValue, comparisonMap.MaxFillTolerance, 0)
                        : new Bucket(double.NegativeInfinity, comparisonMap.MaxFillTolerance, 0));

                    histogram.Add(new Bucket(comparisonMap.MaxFillTolerance, comparisonMap.MaxCutTolerance, 0));

                    histogram.Add(comparisonMap.MaxCutFillValue > comparisonMap.MaxCutTolerance
                        ? new Bucket(comparisonMap.MaxCutTolerance, comparisonMap.MaxCutFillValue, 0)
                        : new Bucket(comparisonMap.MaxCutTolerance, double.PositiveInfinity, 0));

                    break;
                }

                default:
                    // Any other mode throws, and the exception propagates through Histogram and
                    // UpdateHistogram.
                    throw new ArgumentOutOfRangeException();
            }

            // A single-stop ramp that encloses both data extremes leaves the list empty, which is
            // reported as null.
            return histogram.Count == 0 ? null : histogram;
        }

        /// <summary>The references kind.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The Alrinor.Sprout.Dom.Features.ComparisonMapReferenceKind.</returns>
        public static ComparisonMapReferenceKind ReferencesKind(this IComparisonMap comparisonMap)
        {
            // Only the first reference decides the kind; an empty list, a null list or a null
            // first entry gives the default kind.
            return comparisonMap?.References?.FirstOrDefault() is IComparisonMapReference first ? first.ReferenceKind : default;
        }

        /// <summary>The reference surface.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.String.</returns>
        public static string ReferenceSurface(this IComparisonMap comparisonMap)
        {
            // SingleOrDefault throws InvalidOperationException if more than one surface reference
            // has an entity key. A null map or null References fails before the search.
            var reference = comparisonMap.References.SingleOrDefault(r =>
                r != null && r.ReferenceKind == ComparisonMapReferenceKind.Surface && !string.IsNullOrEmpty(r.EntityKey));
            if (reference == null)
            {
                return null;
            }

            return reference.EntityKey;
        }

        /// <summary>The targets kind.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The Alrinor.Sprout.Dom.Features.ComparisonMapReferenceKind.</returns>
        public static ComparisonMapReferenceKind TargetsKind(this IComparisonMap comparisonMap)
        {
            // Same first-entry rule as ReferencesKind, applied to Targets.
            return comparisonMap?.Targets?.FirstOrDefault() is IComparisonMapReference first ? first.ReferenceKind : default;
        }

        /// <summary>The targets surface.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <returns>The System.String.</returns>
        public static string TargetSurface(this IComparisonMap comparisonMap)
        {
            // Same single-surface rule as ReferenceSurface: two matching targets throw instead of
            // picking one.
            var reference = comparisonMap.Targets.SingleOrDefault(t =>
            {
                return t?.ReferenceKind == ComparisonMapReferenceKind.Surface && !string.IsNullOrEmpty(t.EntityKey);
            });

            if (reference == null)
            {
                return null;
            }

            return reference.EntityKey;
        }

        /// <summary>The update colors.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        public static void UpdateColors(this IComparisonMap comparisonMap)
        {
            // Without values there is nothing to color.
            if (comparisonMap?.CutFillValues == null)
            {
                return;
            }

            ColorRamp colorRamp;
            // Only mesh and line-segment shapes are recolored; any other shape leaves the method
            // without changes.
            switch (((IFeature)comparisonMap).Shape)
            {
                case TinMesh tinMesh:
                {
                    var vertices = tinMesh.Vertices;
                    // Each vertex needs exactly one value, so a count mismatch leaves the mesh
                    // untouched.
                    if (vertices.Count != comparisonMap.CutFillValues.Length)
                    {
                        return;
                    }

                    if (comparisonMap.ColorRamps == null
                        || !comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out colorRamp)
                        || colorRamp == null)
                    {
                        return;
                    }

                    for (var i = 0; i < vertices.Count; i++)
                    {
                        // Each vertex is replaced by a colored point built from the original
                        // vertex and the ramp color of the value at the same index.
                        vertices[i] = new ColoredPoint3(
                            vertices[i],
                            ColorRamp.GetColor(
                                colorRamp,
                                1d,
                                0d,
                                comparisonMap.ColorDistributionKind,
                                comparisonMap.CutFillValues[i]));
                    }

                    // The flag is set only after every vertex has been recolored.
                    tinMesh.HasColoredFaces = true;
                    break;
                }

                case ILineSegmentCollection lineSegmentCollection:
                {
                    // Segments and values must pair up one to one; otherwise nothing is changed.
                    if (lineSegmentCollection.Count != comparisonMap.CutFillValues.Length)
                    {
                        return;
                    }

                    if (comparisonMap.ColorRamps == null
                        || !comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out colorRamp)
                        || colorRamp == null)
                    {
                        return;
                    }

                    for (var i = 0; i < lineSegmentCollection.Count; i++)
                    {
                        // Only ColoredLineSegment entries take a color. Other entries are skipped,
                        // but the index still advances, so the values stay aligned with their
                        // segments.
                        if (lineSegmentCollection[i] is ColoredLineSegment coloredLineSegment)
                        {
                            coloredLineSegment.Color = ColorRamp.GetColor(
                                colorRamp,
                                1d,
                                0d,
                                comparisonMap.ColorDistributionKind,
                                comparisonMap.CutFillValues[i]);
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>The update contour colors.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        public static void UpdateContourColors(this IComparisonMap comparisonMap)
        {
            // Contour coloring needs a ramp and contours but not CutFillValues, so it can run when
            // UpdateColors returns early.
            if (comparisonMap?.ColorRamps == null
                || !comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out var colorRamp)
                || colorRamp == null
                || comparisonMap.Contours == null)
            {
                return;
            }

            foreach (var contour in comparisonMap.Contours)
            {
                // A missing picker is created with its stroke color source set to Style; existing
                // pickers are left as they are.
                if (contour.StylePicker == null)
                {
                    contour.StylePicker =
                        new FeatureStylePicker
                        {
                            StrokeColorSource = FeatureStyleSource.Style
                        };
                }

                if (contour.Style == null)
                {
                    contour.Style = new FeatureStyle();
                }

                // Contours are colored from their level through the same GetColor arguments as the
                // surface, so a contour at a given level gets the color of surface values equal to
                // that level.
                contour.Style.StrokeColor = ColorRamp.GetColor(colorRamp, 1d, 0d, comparisonMap.ColorDistributionKind, contour.Level);
            }
        }

        /// <summary>The update histogram.</summary>
        /// <param name="comparisonMap">The comparison map.</param>
        public static void UpdateHistogram(this IComparisonMap comparisonMap)
        {
            if (comparisonMap == null)
            {
                return;
            }

            // When the shape or values are missing, a point-cloud shape keeps its current
            // histogram, while any other map has it cleared.
            if (((IFeature)comparisonMap).Shape == null || comparisonMap.CutFillValues == null)
            {
                if (((IFeature)comparisonMap).Shape is IContainsPointCloud)
                {
                    return;
                }

                comparisonMap.Histogram = null;
                return;
            }

            // Only a non-empty result replaces the stored histogram; a null result leaves the
            // previous one in place.
            var histogram = Histogram(comparisonMap);
            if (histogram is { Count: > 0 })
            {
                comparisonMap.Histogram = histogram;
            }
        }

        /// <summary>The get items.</summary>
        /// <param name="queryCache">The query cache.</param>
        /// <param name="references">The references.</param>
        /// <typeparam name="T">Type to get.</typeparam>
        /// <returns>The System.Collections.Generic.IEnumerable`1[T].</returns>
        /// <exception cref="ArgumentNullException">the references enumerable is null</exception>
        private static IEnumerable<T> GetItems<T>(object queryCache, IEnumerable<IComparisonMapReference> references)
        {
            // The cast runs before the references check; a null cache passes through as null,
            // while an object of another type throws InvalidCastException.
            var cache = (IQueryCache)queryCache;
            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }

            // Select and Where defer their work, so GetItem runs each time the result is
            // enumerated. Items equal to default(T) are dropped, which for value types also
            // removes genuine zero values.
            return references.WhereNotNull().Select(r => r.GetItem<T>(cache)).Where(item => !Equals(item, default(T)));
        }
    }
}
