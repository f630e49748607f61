/*
 * Derives factored volumes, cut-minus-fill differences, histogram buckets and colors from a
 * cut/fill map, as extension methods. The volume getters apply CutFactor or FillFactor unless that
 * factor is NaN, and the difference getters subtract the absolute fill value from the absolute cut
 * value. For histograms, InitializeHistogram builds empty buckets from either the color ramp
 * positions or the two tolerance limits, CreateHistogram counts the sorted non-NaN values into
 * them, and UpdateHistogram stores the result on the map. The color updaters look up the ramp
 * keyed by the map's ColorMode and use it to color contour strokes or mesh vertices.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom
{
    using Math = System.Math;

    /// <summary>
    /// CutFillMap extension class
    /// </summary>
    public static class CutFillMapExtensions
    {
        /// <summary>
        /// Get the adjusted cut volume(icoluding cut factor)
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted cut volume</returns>
        public static double AdjustedCutVolume(this ICutFillMap cutFillMap)
        {
            // A null map yields NaN instead of an exception; the other value getters here follow
            // the same pattern, and NaN carries through any arithmetic done on the result.
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // A NaN factor means no factor is applied, so the raw volume is returned; with
            // CutFactor 1.2 and CutVolume 100 the result is 120.
            return double.IsNaN(cutFillMap.CutFactor)
                    ? cutFillMap.CutVolume
                    : cutFillMap.CutFactor * cutFillMap.CutVolume;
        }

        /// <summary>
        /// Get the adjusted cut volume by tolerance
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted cut volume</returns>
        public static double AdjustedCutVolumeByTolerance(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // This applies the same factor rule as AdjustedCutVolume, but to the volume counted by
            // tolerance.
            return double.IsNaN(cutFillMap.CutFactor)
                    ? cutFillMap.CutVolumeByTolerance
                    : cutFillMap.CutFactor * cutFillMap.CutVolumeByTolerance;
        }

        /// <summary>
        /// Get the adjusted difference volume(icoluding fill factor)
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted difference volume</returns>
        public static double AdjustedDifferenceVolume(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // Taking absolute values makes the sign convention of the stored volumes irrelevant;
            // an adjusted cut of 120 and an adjusted fill of -80 give 40, and a positive result
            // means more cut than fill.
            return Math.Abs(cutFillMap.AdjustedCutVolume()) - Math.Abs(cutFillMap.AdjustedFillVolume());
        }

        /// <summary>
        /// Get the adjusted difference volume by tolerance
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted difference volume</returns>
        public static double AdjustedDifferenceVolumeByTolerance(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // This combines the two tolerance getters, so each side is factored independently and
            // a NaN factor leaves that side raw.
            return Math.Abs(cutFillMap.AdjustedCutVolumeByTolerance()) - Math.Abs(cutFillMap.AdjustedFillVolumeByTolerance());
        }

        /// <summary>
        /// Get the adjusted fill volume(icoluding fill factor)
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted fill volume</returns>
        public static double AdjustedFillVolume(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // With FillFactor 0.9 and FillVolume 50 this returns 45; if the factor is NaN it
            // returns 50.
            return double.IsNaN(cutFillMap.FillFactor)
                    ? cutFillMap.FillVolume
                    : cutFillMap.FillFactor * cutFillMap.FillVolume;
        }

        /// <summary>
        /// Get the adjusted fill volume by tolerance
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The adjusted fill volume</returns>
        public static double AdjustedFillVolumeByTolerance(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // This is the same rule as AdjustedFillVolume, applied to the tolerance-based fill
            // volume.
            return double.IsNaN(cutFillMap.FillFactor)
                ? cutFillMap.FillVolumeByTolerance
                : cutFillMap.FillFactor * cutFillMap.FillVolumeByTolerance;
        }

        /// <summary>
        /// Create an object reference to the cut fill map contour item
        /// </summary>
        /// <param name="cutFillMap">The source cut fill map</param>
        /// <param name="contourIndex">The contour index</param>
        /// <returns>The object reference</returns>
        public static ObjectReference<CutFillMap, IContour> CreateObjectReference(
            this CutFillMap cutFillMap, 
            int contourIndex)
        {
            // The lambda captures contourIndex and resolves the contour from whatever source the
            // reference is given; the index is not range-checked here, and the direct indexing on
            // the next line fails first if it is out of range.
            ObjectReference<CutFillMap, IContour> objectReference =
                ObjectReference.Create<CutFillMap, IContour>(cutFillMap, source => source.Contours[contourIndex]);
            IContour contour = cutFillMap.Contours[contourIndex];
            // Contours whose Level matches a tolerance within 1E-06 get a Tag, with the cut
            // tolerance tested first so it wins when both limits are equal; all other contours
            // keep the reference's default Tag.
            if (MathPrecision.AlmostEqual(contour.Level, cutFillMap.MaxCutTolerance, 1E-06))
                objectReference.Tag = 6;
            else if (MathPrecision.AlmostEqual(contour.Level, cutFillMap.MaxFillTolerance, 1E-06))
                objectReference.Tag = 12;
            return objectReference;
        }

        /// <summary>
        /// Get the cut fill area difference
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The cut fill area difference</returns>
        public static double DifferenceArea(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // Like the volume differences, this uses absolute areas; a cut area of 30 and a fill
            // area of 45 give -15.
            return Math.Abs(cutFillMap.CutArea)
                - Math.Abs(cutFillMap.FillArea);
        }

        /// <summary>
        /// Get the cut fill area difference by tolerance
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The cut fill area difference by tolerance</returns>
        public static double DifferenceAreaByTolerance(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // This is the same subtraction, applied to the tolerance-based areas.
            return Math.Abs(cutFillMap.CutAreaByTolerance)
                - Math.Abs(cutFillMap.FillAreaByTolerance);
        }

        /// <summary>
        /// Get the difference volume
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The cut fill volume difference</returns>
        public static double DifferenceVolume(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            // No cut or fill factor is applied here, unlike AdjustedDifferenceVolume, so the two
            // can differ when a factor is set.
            return Math.Abs(cutFillMap.CutVolume) - Math.Abs(cutFillMap.FillVolume);
        }

        /// <summary>
        /// Get the difference volume by tolerance
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The cut fill volume by tolerance difference</returns>
        public static double DifferenceVolumeByTolerance(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
            {
                return double.NaN;
            }

            return Math.Abs(cutFillMap.CutVolumeByTolerance) - Math.Abs(cutFillMap.FillVolumeByTolerance);
        }

        /// <summary>
        /// Does cutfillmap has one or more contours
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>If it has one or more contours,return true, otherwise, return false</returns>
        public static bool HasContours(this ICutFillMap cutFillMap)
        {
            // A null map and a null contour list both lead to false.
            List<IContour> contours = cutFillMap != null ? cutFillMap.Contours : null;
            if (contours == null)
                return false;
            return contours.Count > 0;
        }

        /// <summary>
        /// Get the histogram
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The histogram</returns>
        public static List<Bucket> Histogram(this ICutFillMap cutFillMap)
        {
            // InitializeHistogram throws ArgumentNullException for a null map, so this method does
            // not return null in that case.
            List<Bucket> histogram = cutFillMap.InitializeHistogram();
            if (histogram != null && histogram.Count > 0 && cutFillMap.CutFillValues != null && cutFillMap.CutFillValues.Length != 0)
            {
                // The buckets are counted in place, so the list returned is the same one
                // InitializeHistogram built.
                CreateHistogram(histogram, cutFillMap.CutFillValues);
                return histogram;
            }

            return null;
        }

        /// <summary>
        /// Initialize the histogram
        /// </summary>
        /// <param name="cutFillMap">The cutfillmap</param>
        /// <returns>The histogram</returns>
        /// <exception cref="ArgumentNullException">Thrown when the cutfillmap is null</exception>
        public static List<Bucket> InitializeHistogram(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
                throw new ArgumentNullException(nameof(cutFillMap));
            // An absence of values returns null before ColorMode is examined, so an unsupported
            // mode only throws when values exist.
            if (cutFillMap.CutFillValues == null || cutFillMap.CutFillValues.Length == 0)
                return null;
            List<Bucket> bucketList = new List<Bucket>();
            switch (cutFillMap.ColorMode)
            {
                // In Legends mode, each pair of consecutive ramp positions becomes a bucket, with
                // extra outer buckets when the data range extends past the ramp; positions -1, 0,
                // 1 with a minimum of -3 and a maximum of 0.5 give [-3,-1], [-1,0] and [0,1], and
                // no upper bucket.
                case ColorMode.Legends:
                    ColorRamp colorRamp;
                    if (cutFillMap.ColorRamps == null || !cutFillMap.ColorRamps.TryGetValue(cutFillMap.ColorMode, out colorRamp) || colorRamp.Count == 0)
                        return null;
                    ColorRampItem colorRampItem1 = colorRamp.FirstOrDefault<ColorRampItem>();
                    if (cutFillMap.MinCutFillValue < colorRampItem1.Position)
                        bucketList.Add(new Bucket(cutFillMap.MinCutFillValue, colorRampItem1.Position, 0));
                    // A ramp with n items yields n-1 inner buckets, so a one-item ramp adds none
                    // here.
                    for (int index = 0; index < colorRamp.Count - 1; ++index)
                        bucketList.Add(new Bucket(colorRamp[index].Position, colorRamp[index + 1].Position, 0));
                    ColorRampItem colorRampItem2 = colorRamp.LastOrDefault<ColorRampItem>();
                    if (cutFillMap.MaxCutFillValue > colorRampItem2.Position)
                    {
                        bucketList.Add(new Bucket(colorRampItem2.Position, cutFillMap.MaxCutFillValue, 0));
                        break;
                    }
                    break;
                case ColorMode.Tolerance:
                    // Tolerance mode always yields three buckets: below the fill tolerance,
                    // between the two tolerances, and above the cut tolerance. An outer bound
                    // falls back to infinity when the data does not extend past that tolerance; a
                    // fill tolerance of -0.05, a cut tolerance of 0.05, a minimum of -2 and a
                    // maximum of 0.01 give [-2,-0.05], [-0.05,0.05] and [0.05,+∞].
                    bucketList.Add(cutFillMap.MinCutFillValue < cutFillMap.MaxFillTolerance ? new Bucket(cutFillMap.MinCutFillValue, cutFillMap.MaxFillTolerance, 0) : new Bucket(double.NegativeInfinity, cutFillMap.MaxFillTolerance, 0));
                    bucketList.Add(new Bucket(cutFillMap.MaxFillTolerance, cutFillMap.MaxCutTolerance, 0));
                    bucketList.Add(cutFillMap.MaxCutFillValue > cutFillMap.MaxCutTolerance ? new Bucket(cutFillMap.MaxCutTolerance, cutFillMap.MaxCutFillValue, 0) : new Bucket(cutFillMap.MaxCutTolerance, double.PositiveInfinity, 0));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // An empty list becomes null, which can happen only in Legends mode, with a one-item
            // ramp whose position lies within the data range.
            return bucketList.Count != 0 ? bucketList : null;
        }

        /// <summary>
        /// Update contours color
        /// </summary>
        /// <param name="cutFillMap">The cut fill map</param>
        public static void UpdateContourColors(this ICutFillMap cutFillMap)
        {
            // A missing ramp table, or no ramp for the current ColorMode, leaves the contour
            // styles untouched.
            if (cutFillMap?.ColorRamps == null || 
                !cutFillMap.ColorRamps.TryGetValue(cutFillMap.ColorMode, out 
                    ColorRamp colorRamp))
            {
                return;
            }

            if (colorRamp != null && cutFillMap.Contours != null)
            {
                foreach (IContour contour in cutFillMap.Contours)
                {
                    // Only a contour without a picker gets a new one, with StrokeColorSource set
                    // to Style; an existing picker is kept whatever its source.
                    if (contour.StylePicker == null)
                    {
                        contour.StylePicker = new FeatureStylePicker()
                        {
                            StrokeColorSource = FeatureStyleSource.Style
                        };
                    }

                    // A Style must exist before its StrokeColor can be assigned below.
                    if (contour.Style == null)
                    {
                        contour.Style = new FeatureStyle();
                    }

                    // The color is picked on the ramp by the contour's Level, using the same call
                    // and constants as UpdateMeshColors, so a contour and a vertex with equal
                    // values get the same color.
                    contour.Style.StrokeColor
                        = ColorRamp.GetColor(
                            colorRamp,
                            1,
                            0, 
                            cutFillMap.ColorDistributionKind, 
                            contour.Level,
                            1, 
                            0);
                }
            }
        }

        /// <summary>
        /// Update histogram
        /// </summary>
        /// <param name="cutFillMap">The cut fill map</param>
        public static void UpdateHistogram(this ICutFillMap cutFillMap)
        {
            if (cutFillMap == null)
                return;
            // Clearing the histogram first means that every early return below leaves it null
            // rather than holding a result from earlier data.
            cutFillMap.Histogram = null;
            // Shape is required here even though Histogram itself does not read it.
            if (cutFillMap.Shape == null || cutFillMap.CutFillValues == null)
                return;
            // An unsupported ColorMode makes this call throw ArgumentOutOfRangeException via
            // InitializeHistogram.
            List<Bucket> bucketList = Histogram(cutFillMap);
            if (bucketList == null || bucketList.Count <= 0)
                return;
            cutFillMap.Histogram = bucketList;
        }

        /// <summary>
        /// Update mesh color
        /// </summary>
        /// <param name="cutFillMap">The cut fill map</param>
        public static void UpdateMeshColors(this ICutFillMap cutFillMap)
        {
            ColorRamp colorRamp;
            if (cutFillMap == null || cutFillMap.Shape == null || cutFillMap.CutFillValues == null)
                return;
            // This is a direct cast, so a Shape that is not a TinMesh throws InvalidCastException.
            TinMesh tinMesh = (TinMesh)cutFillMap.Shape;
            IList<IPoint3> vertices = tinMesh.Vertices;
            // Values match vertices by index, so a count mismatch skips coloring entirely rather
            // than coloring only part of the mesh.
            if (vertices.Count != cutFillMap.CutFillValues.Length)
                return;
            if (cutFillMap.ColorRamps == null || !cutFillMap.ColorRamps.TryGetValue(cutFillMap.ColorMode, out colorRamp)
                || colorRamp == null)
                return;
            // Each vertex is replaced by a ColoredPoint3 built from the current vertex and the
            // color for the value at the same index; NaN values are passed to GetColor unchanged.
            for (int index = 0; index < vertices.Count; ++index)
                vertices[index] = new ColoredPoint3(vertices[index], ColorRamp.GetColor(colorRamp, 1.0, 0.0, cutFillMap.ColorDistributionKind, cutFillMap.CutFillValues[index], 1.0, 0.0));
            // The flag is set only after every vertex has been replaced.
            tinMesh.HasColoredFaces = true;
        }

        /// <summary>
        /// The values arrive as object and are cast to Array and then to IEnumerable&lt;double&gt;,
        /// so they must be a double array, or the casts throw InvalidCastException.
        /// </summary>
        internal static void CreateHistogram(List<Bucket> histogram, object cutFillValues)
        {
            if (histogram == null || histogram.Count == 0 || cutFillValues == null || ((Array)cutFillValues).Length == 0)
                return;
            // A single forward pass is made: values are sorted ascending and the bucket enumerator
            // only ever advances, so this relies on the buckets being in ascending order.
            using (List<Bucket>.Enumerator enumerator = histogram.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return;
                Bucket current = enumerator.Current;
                // NaN values are removed before sorting, so they are never counted.
                foreach (double num in ((IEnumerable<double>)cutFillValues).Where<double>(c => !double.IsNaN(c)).OrderBy<double, double>(c => c))
                {
                    // A Contains result of 0 is treated as the value lying in the bucket;
                    // otherwise the search moves on to later buckets.
                    if (current.Contains(num) == 0)
                    {
                        ++current.Count;
                    }
                    else
                    {
                        // The search stops at the first later bucket holding the value and keeps
                        // it as current for the next values; if no later bucket holds it, the
                        // enumerator is exhausted and this value and any bucket-less later values
                        // go uncounted. For example, with the tolerance buckets above, the values
                        // -1, 0 and 0.3 give counts of 1, 1 and 1.
                        while (enumerator.MoveNext())
                        {
                            current = enumerator.Current;
                            if (current.Contains(num) == 0)
                            {
                                ++current.Count;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
