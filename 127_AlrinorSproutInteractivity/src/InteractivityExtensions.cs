using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Helpers over model and logging types that the pieces of this assembly call.
    /// </summary>
    internal static class InteractivityExtensions
    {
        /// <summary>
        /// The leaf id of the reference, its root found through the resolver; false when the root
        /// can't be found.
        /// </summary>
        public static bool TryGetLeafId(this IObjectReference reference, IObjectReferenceResolver resolver, out string leafId)
        {
            leafId = null;
            var root = resolver?.FindRoot<Identifyable>(reference);
            return root != null && reference.TryGetLeafId(root, out leafId);
        }

        /// <summary>An entity that is not a metadata provider is never transient.</summary>
        public static bool IsTransient(this Identifyable entity)
        {
            return entity is IMetadataProvider metadataProvider && MetadataProviderExtensions.IsTransient(metadataProvider);
        }

        /// <summary>Runs the action and logs its name and time at the given level.</summary>
        public static void LogWithTelemetry(this Logger logger, string name, Action action, LogLevel level)
        {
            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, name, logger, level);
        }
            /// <summary>
        /// True when the other box lies inside this box grown about its centre by the factor.
        /// </summary>
        public static bool FuzzyContainsOther(this AxisAlignedBox box, ref AxisAlignedBox other, double factor)
        {
            var center = box.Center;
            var halfExtend = box.Extend * (0.5 * factor);
            var grown = new AxisAlignedBox(center - halfExtend, center + halfExtend);
            return grown.Contains(other) == ContainmentKind.Contains;
        }

        /// <summary>
        /// A hit on a single vertex (a point primitive) of a shape that is not itself a point.
        /// </summary>
        public static bool IsEndPointOnly(this IntersectionResult<StyledShape> result)
        {
            return result.Primitve is IPoint3 && !(result.Item?.Shape is IPoint3);
        }
            /// <summary>
        /// The cube about the box's centre whose side is the box's largest extent.
        /// </summary>
        public static AxisAlignedBox BoundingCube(this AxisAlignedBox box)
        {
            var extend = box.Extend;
            var half = 0.5 * System.Math.Max(extend.X, System.Math.Max(extend.Y, extend.Z));
            var halfExtend = new Alrinor.Sprout.Math.Vector3D(half, half, half);
            return new AxisAlignedBox(box.Center - halfExtend, box.Center + halfExtend);
        }
            /// <summary>
        /// One curve running along the first curve and then the second (the second is expected to
        /// start where the first ends).
        /// </summary>
        public static ICurve MergeCurves(this ICurve first, ICurve second)
        {
            var parts = new System.Collections.Generic.List<ICurve>();
            foreach (var curve in new[] { first, second })
            {
                if (curve is Alrinor.Sprout.Geometry.Shapes.Polyline polyline)
                {
                    parts.AddRange(polyline);
                }
                else
                {
                    parts.Add(curve);
                }
            }

            return new Alrinor.Sprout.Geometry.Shapes.Polyline(parts, ((IShape)first).GetDimension());
        }
            /// <summary>
        /// Adds the item to the collection kept under the key, creating the collection first when
        /// the key has none.
        /// </summary>
        public static void Add<TKey, TCollection, TItem>(this IDictionary<TKey, TCollection> dictionary, TKey key, Func<TKey, TCollection> create, TItem item)
            where TCollection : ICollection<TItem>
        {
            if (!dictionary.TryGetValue(key, out var collection))
            {
                collection = create(key);
                dictionary.Add(key, collection);
            }

            collection.Add(item);
        }

        /// <summary>
        /// The points with the highest role value first.
        /// </summary>
        public static IEnumerable<T> OrderByHighestPointRole<T>(this IEnumerable<T> technicalPoints)
            where T : Alrinor.Sprout.Dom.ITechnicalPoint
        {
            return technicalPoints.OrderByDescending(technicalPoint => technicalPoint.PointRole);
        }
            /// <summary>
        /// Points along the curve every <paramref name="spacing"/>, starting half a spacing in; a
        /// curve shorter than the spacing gets one point at its middle.
        /// </summary>
        public static IEnumerable<IPoint3> GetPointsOnCurve(this ICurve curve, double spacing)
        {
            var length = curve.GetLength();
            if (double.IsNaN(length) || length <= 0.0)
            {
                yield break;
            }

            if (!(spacing > 0.0) || spacing >= length)
            {
                yield return curve.GetPointAtLength(length / 2.0);
                yield break;
            }

            for (var at = spacing / 2.0; at < length; at += spacing)
            {
                yield return curve.GetPointAtLength(at);
            }
        }
            /// <summary>The data source the measurement was recorded in.</summary>
        public static Alrinor.Sprout.Dom.IDataSource SourceDataSource(this Alrinor.Sprout.Dom.IMeasurement measurement)
        {
            return Alrinor.Sprout.Dom.MetadataProviderExtensions.DataSource(measurement);
        }

        /// <summary>The data source the setup was recorded in.</summary>
        public static Alrinor.Sprout.Dom.IDataSource SourceDataSource(this Alrinor.Sprout.Dom.ISetup setup)
        {
            return Alrinor.Sprout.Dom.MetadataProviderExtensions.DataSource(setup);
        }

        /// <summary>The display style of the measurement's source setup.</summary>
        public static Alrinor.Sprout.Dom.ISetupStyle SourceStyle(this Alrinor.Sprout.Dom.IMeasurement measurement)
        {
            return measurement.Source?.SetupStyle;
        }

        /// <summary>The TPS instrument setup a measurement was taken from, if any.</summary>
        public static Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup TPSInstrumentSetup(this Alrinor.Sprout.Dom.MeasurementEntity measurement)
        {
            return measurement?.Source as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
        }
            /// <summary>
        /// The feature's own style when it has one, else the given layer style.
        /// </summary>
        public static Alrinor.Sprout.Dom.Features.IFeatureStyle GetExplicitFeatureStyle(this Alrinor.Sprout.Dom.Features.IFeature feature, Alrinor.Sprout.Dom.Features.IFeatureStyle layerStyle, Alrinor.Sprout.Dom.Features.FeatureStyleSource source)
        {
            return feature.Style ?? layerStyle;
        }

        /// <summary>The style set on the layer itself.</summary>
        public static Alrinor.Sprout.Dom.Features.IFeatureStyle GetLocalStyle(this Alrinor.Sprout.Dom.Features.ILayer layer)
        {
            return layer.Style;
        }
            /// <summary>
        /// The value of a property named by "schema.PropertySet.Property" in the object's property
        /// sets; null when it has none.
        /// </summary>
        public static bool GetAttributeValue(this Alrinor.Sprout.Dom.Bim.IIfcObject ifcObject, string path, out string value)
        {
            value = null;
            var names = path.Split('.');
            if (names.Length < 2)
            {
                return false;
            }

            var setName = names[names.Length - 2];
            var propertyName = names[names.Length - 1];
            var property = (ifcObject.PropertySets ?? new List<Alrinor.Sprout.Dom.Bim.IIfcPropertySet>())
                .Where(set => set != null && set.Name == setName)
                .SelectMany(set => set.Properties ?? new List<Alrinor.Sprout.Dom.Bim.IIfcProperty>())
                .OfType<Alrinor.Sprout.Dom.Bim.IIfcPropertySingleValue>()
                .FirstOrDefault(p => p.Name == propertyName);
            value = property?.Value?.ToString();
            return value != null;
        }
            /// <summary>A reference to the map; null for a map that is not an entity.</summary>
        public static IObjectReference ToObjectReference(this Alrinor.Sprout.Dom.Features.ICutFillMap cutFillMap)
        {
            return cutFillMap is Identifyable entity ? ObjectReference.Create(entity) : null;
        }
    }
}
