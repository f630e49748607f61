namespace Alrinor.Sprout.Data.LandXml
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Math;

    internal static class LandXmlFileExtensions
    {
        internal static void AddChecked<T, TValue>(this ICollection<T> collection, IDataSource dataSource, TValue value)
            where TValue : Groupable, T
        {
            // Validation runs before DataSource is assigned, so a rejected value is never modified
            // or added.
            if (!value.IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Illegal point object"), "value");
            }

            value.DataSource = dataSource;
            collection.Add(value);
        }

        internal static void AddChecked<TKey, T, TValue>(this IDictionary<TKey, T> dictionary, TKey k, IDataSource dataSource, TValue value)
            where TValue : Groupable, T
        {
            if (!value.IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Illegal point object"), "value");
            }

            value.DataSource = dataSource;
            dictionary.Add(k, value);
        }

        internal static TItem ChoiceElement<TItem, T>(this TItem[] items, T[] itemChoiceTypes, T itemtype)
            where TItem : class
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (itemChoiceTypes == null)
            {
                throw new ArgumentNullException("itemChoiceTypes");
            }

            // Parallel arrays must have equal length, or the index would not line up.
            if (items.Length != itemChoiceTypes.Length)
            {
                throw new ArgumentException("");
            }

            // Items and choice types are parallel arrays. The first matching choice type selects
            // the item, and null is returned when none matches.
            var index = Array.IndexOf(itemChoiceTypes, itemtype);
            if (index >= 0)
            {
                return items[index];
            }

            return default(TItem);
        }

        internal static bool ContainsPosition(this Alrinor.Sprout.Data.LandXml.V10.PointType pointType)
        {
            return !string.IsNullOrEmpty(pointType.Text);
        }

        /// <summary>
        /// In V11 a point counts as positioned if it has coordinate text, a full latitude and
        /// longitude pair, or an ellipsoid elevation alone. Latitude without longitude does not
        /// count.
        /// </summary>
        internal static bool ContainsPosition(this Alrinor.Sprout.Data.LandXml.V11.PointType pointType)
        {
            if (!string.IsNullOrEmpty(pointType.Text))
            {
                return true;
            }

            if (pointType.latitudeSpecified && pointType.longitudeSpecified)
            {
                return true;
            }

            return pointType.ellipsoidElevSpecified;
        }

        /// <summary>
        /// This is the same rule as V11, but the V12 schema names the height ellipsoidHeight.
        /// </summary>
        internal static bool ContainsPosition(this Alrinor.Sprout.Data.LandXml.V12.PointType pointType)
        {
            if (!string.IsNullOrEmpty(pointType.Text))
            {
                return true;
            }

            if (pointType.latitudeSpecified && pointType.longitudeSpecified)
            {
                return true;
            }

            return pointType.ellipsoidHeightSpecified;
        }

        internal static bool IsStringLine(this IShape shape)
        {
            var curve = shape as ICurve;

            if (curve == null)
            {
                return false;
            }

            // Splines count as string lines, although they are later reduced to their fit points
            // by Simplified.
            if (curve is LineSegment || curve is Spline)
            {
                return true;
            }

            if (curve is LineSegmentStrip)
            {
                return true;
            }

            var polyline = curve as Polyline;
            if (polyline != null)
            {
                // A polyline qualifies only if every sub-curve does. An empty polyline returns
                // true, because All does so on an empty sequence.
                return polyline.Curves.All(c => IsStringLine(c));
            }

            return false;
        }

        internal static void ReduceOffsetFromRawObservation(this ITPSMeasurement measurement)
        {
            // Corrections and reflector both fall back to their Default instances when the
            // measurement carries none, so the reduction always runs.
            if (null == measurement)
            {
                throw new ArgumentNullException("measurement");
            }

            var correction = measurement.Correction() ?? TPSCorrection.Default;
            var reflector = measurement.Reflector() ?? TPSReflector.Default;

            // Takes the vertical component of the stored slope distance, S·cos(V), then subtracts
            // instrument height and adds reflector height. Example: S = 100, V = 60°, instrument
            // height 1.5 and reflector height 2.0 give 50 − 1.5 + 2.0 = 50.5.
            var slopeDistanceWithCorrection = measurement.SlopeDistance * Math.Sin(Math.PI / 2 - measurement.VerticalAngle) - measurement.InstrumentHeight() + measurement.ReflectorHeight();

            // Combines the stored horizontal distance with the height difference from the previous
            // step, so the result depends on HorizontalDistance still holding its raw value.
            var slopeDistanceWithoutCorrection = Math.Sqrt((measurement.HorizontalDistance * measurement.HorizontalDistance) + (slopeDistanceWithCorrection * slopeDistanceWithCorrection));

            // Scales the distance by 1 / (1 − d / (2R + |d|)), where d is the height difference
            // and R is the reference radius. When d is zero the distance is unchanged.
            slopeDistanceWithoutCorrection /= 1 - (slopeDistanceWithCorrection / (2 * correction.ReferenceRadius + Math.Abs(slopeDistanceWithCorrection)));

            // The reflector constant is removed before the ppm scaling and added back afterwards,
            // so the scale factors never multiply the constant.
            slopeDistanceWithoutCorrection -= reflector.Constant;

            // Divides by the combined geometric and atmospheric scale, then multiplies by the
            // atmospheric scale alone. The net effect takes out only the geometric ppm and keeps
            // the atmospheric part.
            slopeDistanceWithoutCorrection /= PPM.PPMToScale(new[] { correction.GeometricPPM, correction.AtmosphericPPM });

            slopeDistanceWithoutCorrection *= PPM.PPMToScale(correction.AtmosphericPPM);

            slopeDistanceWithoutCorrection += reflector.Constant;

            // SlopeDistance is overwritten here, and the refraction step below reads the new
            // value. Moving this assignment would change the vertical angle.
            measurement.SlopeDistance = slopeDistanceWithoutCorrection;

            // This is the per-metre refraction and curvature term (1 − k) / (2R). With k = 0.13
            // and R = 6 378 000 it comes to about 6.8e-8.
            var ri = (1 - correction.RefractionCoefficient) / (2 * correction.ReferenceRadius);

            // The angle is measured from the vertical: atan2(horizontal, height difference). It
            // still uses the raw horizontal distance, because that property is only replaced at
            // the end.
            var verticalAngleCorrected = Math.Atan2(measurement.HorizontalDistance, slopeDistanceWithCorrection);

            // Two passes are made. The first estimates the angle, and the second evaluates the
            // correction at that estimate and applies it to the original angle.
            var verticalAngleTeq = verticalAngleCorrected + slopeDistanceWithoutCorrection * Math.Sin(verticalAngleCorrected) * ri;
            verticalAngleCorrected += slopeDistanceWithoutCorrection * Math.Sin(verticalAngleTeq) * ri;

            // On face 2 the zenith angle is mirrored to 2π − V, so a face-1 angle of 1.5 rad
            // becomes about 4.78 rad.
            if (measurement.IsFace2())
            {
                verticalAngleCorrected = 2 * Math.PI - verticalAngleCorrected;
            }

            measurement.VerticalAngle = verticalAngleCorrected;

            // Both locals are passed by ref and overwritten. The height difference computed above
            // is replaced by the signed vertical distance returned from the call.
            double horizontalDistance = 0;
#if OTHER_DOMAIN_VERSION
            measurement.CalculateSignedHorizontalAndVerticalDistance(correction, reflector, ref horizontalDistance, ref slopeDistanceWithCorrection);
#endif

            // The horizontal distance coming back is signed. Only its magnitude is stored, and the
            // sign survives only in VerticalDistance.
            measurement.HorizontalDistance = Math.Abs(horizontalDistance);

            measurement.VerticalDistance = slopeDistanceWithCorrection;
        }

        internal static void SetDimensionKind(this ICurve curve, DimensionKind dimensionKind)
        {
            var shape = curve as Shape;

            if (shape != null)
            {
                shape.Dimension = dimensionKind;
            }
        }

        /// <summary>
        /// Strips and splines become a strip, a single segment or null. Any other curve type is
        /// returned unchanged.
        /// </summary>
        internal static ICurve Simplified(this ICurve curve, bool distinct, double maximumLinearError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (curve == null)
            {
                return null;
            }

            var lineSegmentStrip = curve as LineSegmentStrip;
            if (lineSegmentStrip != null)
            {
                return lineSegmentStrip.Simplified(distinct, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck);
            }

            var spline = curve as Spline;
            if (spline != null)
            {
                // Only the spline fit points are kept, so the result is the polyline through them
                // and not the smooth curve.
                return new LineSegmentStrip(spline.FitPoints, spline.Dimension).Simplified(distinct, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck);
            }

            return curve;
        }

        internal static ICurve Simplified(this ICurve curve)
        {
            // With near-zero tolerances and distinct off, this only turns two-point strips into
            // segments. NaN is passed for the collinearity length limit.
            return curve.Simplified(false, 1e-12, 1e-12, double.NaN);
        }

        internal static ICurve Simplified(this LineSegmentStrip lineSegmentStrip, bool distinct, double maximumLinearError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (lineSegmentStrip == null)
            {
                return null;
            }

            // Fewer than two points cannot form a line, so null is returned instead of a
            // degenerate strip.
            if (lineSegmentStrip.Points.Count < 2)
            {
                return null;
            }

            if (distinct)
            {
                // The strip is rebuilt only when points were actually removed, and it keeps its
                // dimension.
                var realPoints = ShapeUtils.DistinctCollinear(lineSegmentStrip.Points, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck).ToList();

                if (realPoints.Count != lineSegmentStrip.Points.Count)
                {
                    lineSegmentStrip = new LineSegmentStrip(realPoints, lineSegmentStrip.Dimension);
                }
            }

            // A two-point strip is returned as a LineSegment. This also happens after point
            // removal leaves two points.
            if (lineSegmentStrip.Points.Count == 2)
            {
                return new LineSegment(lineSegmentStrip.GetStartPoint(), lineSegmentStrip.GetEndPoint(), lineSegmentStrip.Dimension);
            }

            return lineSegmentStrip;
        }

        internal static ICurve Simplified(this LineSegmentStrip lineSegmentStrip)
        {
            return lineSegmentStrip.Simplified(false, 1e-12, 1e-12, double.NaN);
        }

        internal static ICurve Simplified2D(this ICurve curve, bool distinct, double maximumLinearError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (curve == null)
            {
                return null;
            }

            var lineSegmentStrip = curve as LineSegmentStrip;
            if (lineSegmentStrip != null)
            {
                return lineSegmentStrip.Simplified2D(distinct, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck);
            }

            var spline = curve as Spline;
            if (spline != null)
            {
                return new LineSegmentStrip(spline.FitPoints, spline.Dimension).Simplified2D(distinct, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck);
            }

            return curve;
        }

        internal static ICurve Simplified2D(this LineSegmentStrip lineSegmentStrip, bool distinct, double maximumLinearError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (lineSegmentStrip == null)
            {
                return null;
            }

            if (lineSegmentStrip.Points.Count < 2)
            {
                return null;
            }

            if (distinct)
            {
                // Collinearity is judged on the 2D projection, so points differing only in height
                // can be removed. The cast back requires the points to be IPoint3.
                var realPoints = ShapeUtils.DistinctCollinear(lineSegmentStrip.Points.Cast<IPoint2>(), maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck).Cast<IPoint3>().ToList();

                if (realPoints.Count != lineSegmentStrip.Points.Count)
                {
                    lineSegmentStrip = new LineSegmentStrip(realPoints, lineSegmentStrip.Dimension);
                }
            }

            if (lineSegmentStrip.Points.Count == 2)
            {
                return new LineSegment(lineSegmentStrip.GetStartPoint(), lineSegmentStrip.GetEndPoint(), lineSegmentStrip.Dimension);
            }

            return lineSegmentStrip;
        }

        internal static CodeKind ToCodeKind(this IFeature feature)
        {
            if (feature == null)
            {
                return CodeKind.Unknown;
            }

            // Order matters because areas are tested before lines. A feature that is both an area
            // and a line is coded as Area, and anything unrecognised falls back to Point.
            if (feature is IArea)
            {
                return CodeKind.Area;
            }

            if (feature is ILine)
            {
                return CodeKind.Line;
            }

            if (feature is IAlignment)
            {
                return CodeKind.Line;
            }

            return CodeKind.Point;
        }

        internal static Dictionary<string, string> ToDictionary(this Alrinor.Sprout.Data.LandXml.V10.Feature feature)
        {
            if (null == feature)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var arrItems = feature.Items;
#endif
#if OTHER_DOMAIN_VERSION
            if (null != arrItems)
            {
                // Only Property elements that carry a name are used, and a missing value attribute
                // maps to null. A repeated name throws from ToDictionary.
                return arrItems.Where(e => e.Name == "Property" && e.HasAttribute("name")).ToDictionary<XmlElement, string, string>(e => e.Attributes["name"].Value, e => e.HasAttribute("value") ? e.Attributes["value"].Value : null);
            }
#endif

            return null;
        }

        internal static Dictionary<string, string> ToDictionary(this Alrinor.Sprout.Data.LandXml.V10.Feature feature, string attributeName)
        {
            if (null == feature)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var arrItems = feature.Items;
#endif
#if OTHER_DOMAIN_VERSION
            if (null != arrItems)
            {
                // Every item with the attribute is taken regardless of element name. The inner
                // text becomes the value, and duplicate keys throw.
                return arrItems.Where(e => e.HasAttribute(attributeName)).ToDictionary(e => e.Attributes[attributeName].Value, e => e.InnerText);
            }
#endif

            return null;
        }

        internal static Dictionary<string, string> ToDictionary(this XmlLinkedNode feature)
        {
            var nodeList = feature.ChildNodes.OfType<XmlLinkedNode>().Where(e => e.Name == "Property").ToList();

            var dict = new Dictionary<string, string>();

            foreach (var node in nodeList)
            {
                // Every Property node must have both name and value attributes, or the indexer
                // returns null and .Value throws. Duplicates keep the first entry.
                dict.TryAdd(node.Attributes["name"].Value, node.Attributes["value"].Value);
            }

            return dict;
        }

        internal static Dictionary<string, string> ToDictionary(this XmlLinkedNode feature, bool valueIsKey)
        {
            if (valueIsKey)
            {
                // With valueIsKey set the mapping is inverted to value→name, so two properties
                // sharing a value throw. Without it, duplicate names throw instead of being
                // skipped.
                return feature.ChildNodes
                    .OfType<XmlLinkedNode>()
                    .Where(e => e.Name == "Property")
                    .ToDictionary(
                        tt => tt.Attributes["value"].Value,
                        tt => tt.Attributes["name"].Value);
            }

            return feature.ChildNodes
                .OfType<XmlLinkedNode>()
                .Where(e => e.Name == "Property")
                .ToDictionary(
                    tt => tt.Attributes["name"].Value,
                    tt => tt.Attributes["value"].Value);
        }

        internal static Dictionary<string, string> ToDictionary(this Alrinor.Sprout.Data.LandXml.V11.Feature feature)
        {
            if (feature != null && feature.Property != null)
            {
                var dictionary = new Dictionary<string, string>();

                foreach (var prop in feature.Property)
                {
                    dictionary.TryAdd(prop.label, prop.value);
                }

                return dictionary;
            }

            return null;
        }

        internal static Dictionary<string, string> ToDictionary(this Alrinor.Sprout.Data.LandXml.V12.Feature feature)
        {
            if (feature != null && feature.Property != null)
            {
                var dictionary = new Dictionary<string, string>();

                foreach (var prop in feature.Property)
                {
                    dictionary.TryAdd(prop.label, prop.value);
                }

                return dictionary;
            }

            return null;
        }

        internal static Dictionary<string, object> ToDictionaryExtend(this Alrinor.Sprout.Data.LandXml.V10.Feature feature)
        {
#if OTHER_DOMAIN_VERSION
            if (feature != null && feature.Items != null)
            {
                var dictionary = new Dictionary<string, object>();

                foreach (var item in feature.Items)
                {
                    if (item.Name == "Property" && item.HasAttribute("name"))
                    {
                        // Unlike the V11 and V12 overloads this uses Add, so a repeated name, or a
                        // Property and a ReferenceToFeature with the same name, throws
                        // ArgumentException.
                        dictionary.Add(item.Attributes["name"].Value, item.HasAttribute("value") ? item.Attributes["value"].Value : null);
                    }

                    if (item.Name == "ReferenceToFeature" && item.HasAttribute("name"))
                    {
                        // The value here is a nested name→value dictionary, so consumers must
                        // check the value type per key.
                        dictionary.Add(item.Attributes["name"].Value, item.ToDictionary());
                    }
                }

                return dictionary;
            }
#endif

            return null;
        }

        internal static Dictionary<string, object> ToDictionaryExtend(this Alrinor.Sprout.Data.LandXml.V11.Feature feature)
        {
            if (feature != null)
            {
                var dictionary = new Dictionary<string, object>();

                if (feature.Property != null)
                {
                    foreach (var prop in feature.Property)
                    {
                        dictionary.TryAdd(prop.label, prop.value);
                    }
                }

                if (feature.Feature1 != null)
                {
                    foreach (var f1 in feature.Feature1)
                    {
                        // Nested features are keyed by code. The first property or feature with a
                        // given key wins, and later ones are dropped silently by TryAdd.
                        dictionary.TryAdd(f1.code, f1.ToDictionary());
                    }
                }

                // An empty dictionary is reported as null, which is not how the V10 overload
                // behaves.
                if (dictionary.Count > 0)
                {
                    return dictionary;
                }
            }

            return null;
        }

        internal static Dictionary<string, object> ToDictionaryExtend(this Alrinor.Sprout.Data.LandXml.V12.Feature feature)
        {
            if (feature != null)
            {
                var dictionary = new Dictionary<string, object>();

                if (feature.Property != null)
                {
                    foreach (var prop in feature.Property)
                    {
                        dictionary.TryAdd(prop.label, prop.value);
                    }
                }

                if (feature.Feature1 != null)
                {
                    foreach (var f1 in feature.Feature1)
                    {
                        dictionary.TryAdd(f1.code, f1.ToDictionary());
                    }
                }

                if (dictionary.Count > 0)
                {
                    return dictionary;
                }
            }

            return null;
        }

        internal static Alrinor.Sprout.Data.LandXml.V12.Feature ToFeature(this IDictionary<string, string> featureDictionary, string featureName)
        {
            if (featureDictionary != null && !string.IsNullOrEmpty(featureName))
            {
                var feature = new Alrinor.Sprout.Data.LandXml.V12.Feature()
                {
                    code = featureName,
                };

                // Properties are written in the dictionary's enumeration order.
                var pList = featureDictionary.Select(p => new Alrinor.Sprout.Data.LandXml.V12.Property { label = p.Key, value = p.Value }).ToList();
                feature.Property = pList.ToArray();

                return feature;
            }

            return null;
        }

        internal static List<XmlLinkedNode> ToList(this XmlLinkedNode feature)
        {
            return feature.ChildNodes.OfType<XmlLinkedNode>().Where(e => e.Name == "ReferenceToFeature").ToList();
        }

        internal static Alrinor.Sprout.Data.LandXml.V12.Feature ToReverseFeature(this IDictionary<string, string> featureDictionary, string featureName)
        {
            if (featureDictionary != null && !string.IsNullOrEmpty(featureName))
            {
                var feature = new Alrinor.Sprout.Data.LandXml.V12.Feature()
                {
                    code = featureName,
                };

                // Label and value are swapped relative to ToFeature. This undoes the inverted map
                // that ToDictionary(valueIsKey: true) produces.
                var pList = featureDictionary.Select(p => new Alrinor.Sprout.Data.LandXml.V12.Property { label = p.Value, value = p.Key }).ToList();
                feature.Property = pList.ToArray();

                return feature;
            }

            return null;
        }

        internal static string ToString(this object obj, CultureInfo cultureInfo)
        {
            // IFormattable is preferred, so numbers and dates use the given culture. Other objects
            // use their own ToString.
            if (obj is IFormattable)
            {
                return ((IFormattable)obj).ToString(null, cultureInfo);
            }
            else if (obj is IConvertible)
            {
                return ((IConvertible)obj).ToString(cultureInfo);
            }
            else
            {
                return obj.ToString();
            }
        }

        internal static Alignment ToStringLine(this Alignment alignment)
        {
            if (null == alignment)
            {
                return null;
            }

            var shape = alignment.Alignment3D?.Shape;

            // When there is no 3D shape, one is built from horizontal and vertical geometry. The
            // result is cached on Alignment3D, so this call mutates the alignment.
            if (null == shape && null != alignment.Horizontal && null != alignment.Vertical)
            {
                shape = (ICurve)ShapeBuilder.CreateCurve(alignment.Horizontal, alignment.Vertical, alignment.StartDistanceAlong);

                if (null == alignment.Alignment3D)
                {
                    alignment.Alignment3D = new Alignment3D();
                }

                alignment.Alignment3D.Shape = shape;
            }

            // Without a shape the flag is not set and null is returned, so callers must not assume
            // the input comes back.
            if (null == shape)
            {
                return null;
            }

            alignment.AlignmentFlags |= AlignmentFlags.StringLine;

            return alignment;
        }

        internal static void TryAddChecked<TKey, T, TValue>(this IDictionary<TKey, T> dictionary, TKey k, IDataSource dataSource, TValue value)
            where TValue : Groupable, T
        {
            // Existing keys are skipped before validation, so an invalid duplicate does not throw.
            if (!dictionary.ContainsKey(k))
            {
                if (!value.IsValid)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Illegal point object"), "value");
                }

                value.DataSource = dataSource;
                dictionary.Add(k, value);
            }
        }

        internal static bool TryGetCodeGroups(this CodeLookupTable codeLookupTable, IProjectMetadata projectMetadata, out string name, out string description, out DateTime created, out string creatorName, out List<ICodeGroup> codeGroups)
        {
            // The out values are initialised first, so they hold empty defaults whenever false is
            // returned.
            name = string.Empty;
            description = string.Empty;
            creatorName = string.Empty;
            created = DateTime.MinValue;
            codeGroups = new List<ICodeGroup>();

            if (codeLookupTable == null || !codeLookupTable.HasCodes)
            {
                return false;
            }

            // Metadata comes from the first named code table, falling back to project metadata.
            // The creator name may be null in the first case.
            var realCategory = codeLookupTable.CodeTables.FirstOrDefault(c => !string.IsNullOrEmpty(c.Name));
            if (realCategory != null)
            {
                name = realCategory.Name;
                description = realCategory.Description;
                created = realCategory.Created;
                creatorName = realCategory.Creator?.Name;
            }
            else if (projectMetadata != null)
            {
                name = projectMetadata.Name;
                description = projectMetadata.Description;
                created = projectMetadata.Created;
                creatorName = projectMetadata.SurveyorName;
            }

            codeGroups.AddRange(codeLookupTable.CreateCodeTable<CodeTable>().CodeGroups);

            // True requires at least one code group. The metadata may be filled even when false is
            // returned.
            return codeGroups.Count > 0;
        }

        /// <summary>True when the HeXML 1.8 level correction states whether earth curvature is applied.</summary>
        internal static bool HasEarthCurvatureSpecified(Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection levelCorrection)
        {
            return levelCorrection.earthCurvatureSpecified;
        }

        /// <summary>True when the HeXML 1.8 level correction carries staff expansion data.</summary>
        internal static bool HasLevelStaffCorrection(Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection levelCorrection)
        {
            return levelCorrection.expansionCoeffSpecified || levelCorrection.calibrationTemperatureSpecified;
        }

        // The forms the HeXML imports call without a data source: a Groupable value is checked as in the
        // forms above, and its data source is left as it is.
        internal static void AddChecked<TKey, T, TValue>(this IDictionary<TKey, T> dictionary, TKey k, TValue value)
            where TValue : T
        {
            if (value is Groupable groupable && !groupable.IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Illegal point object"), "value");
            }

            dictionary.Add(k, value);
        }

        internal static void TryAddChecked<TKey, T, TValue>(this IDictionary<TKey, T> dictionary, TKey k, TValue value)
            where TValue : T
        {
            if (!dictionary.ContainsKey(k))
            {
                dictionary.AddChecked(k, value);
            }
        }

        internal static void AddChecked<T>(this ICollection<T> collection, T value)
        {
            if (value is Groupable groupable && !groupable.IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Illegal point object"), "value");
            }

            collection.Add(value);
        }
    }
}
