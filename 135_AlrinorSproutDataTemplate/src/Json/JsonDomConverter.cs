/*
 * Turns domain objects into pretty-printed JSON by running JavaScriptSerializer with a custom
 * converter. The static ToJson writes simple values directly. Otherwise it serializes with the
 * context's type resolver, can strip namespace and assembly names, and reformats the text through
 * JsonFormatter. During serialization, Serialize turns each matched object into a name/value map:
 * dictionaries by key text, GPS times and positions by fixed fields, structs by public fields, and
 * other objects by their mutable metadata properties. The shared JsonContext numbers each object
 * the first time it is written and answers later encounters with that number.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Template.Json
{
    public sealed class JsonDomConverter : JavaScriptConverter
    {
        /// <summary>
        /// Per enum type, the static ToString(int) found on Enum&lt;T&gt;, or null when there is
        /// none; null is cached too, so each type is looked up only once.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, MethodInfo> EnumToString =
            new ConcurrentDictionary<Type, MethodInfo>();

        /// <summary>
        /// Merged property metadata per concrete type, built on the first Serialize of that type
        /// and shared by every converter instance.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IDictionary<string, IPropertyMetadata>>
            PropertyMetadataForType = new ConcurrentDictionary<Type, IDictionary<string, IPropertyMetadata>>();

        private readonly JsonContext context;

        /// <summary>
        /// Serialize is used only for values the serializer matches against these types, and each
        /// dictionary shape needs its own entry.
        /// </summary>
        private readonly Type[] supportedTypes =
        {
            typeof (DomainObject),
            typeof (Position),
            typeof (GPSTime),
            typeof (Dictionary<int, string>),
            typeof (Dictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration>),
            typeof (Dictionary<GNSSFrequency, GNSSAmbiguityCoverage>),
            typeof (Dictionary<FrequencyBand, GNSSAmbiguityCoverage>),
            typeof (Dictionary<FrequencyBand, List<GNSSTrackingStatus>>),
            typeof (Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>),
            typeof (Dictionary<FrequencyBand, List<GNSSCycleSlip>>),
            typeof (Dictionary<FrequencyBand, GNSSObservationNumeration>),
            typeof (Dictionary<SatelliteSystem, GNSSAmbiguityNumeration>),
            typeof (Dictionary<Signal, double>),
            typeof (Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>>),
            typeof (Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>>),
            typeof (Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>),
            typeof (Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>),
            typeof (Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>),
            typeof (Dictionary<GNSSSatelliteId, List<GNSSResidual>>),
            typeof (Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>>),
            typeof (GNSSSatelliteId),
            typeof (GNSSAmbiguityCoverage),
            typeof (GNSSAmbiguityNumeration),
            typeof (GNSSAmbiguityStatus),
            typeof (GNSSTrackingStatus),
            typeof (GNSSCycleSlip),
            typeof (GNSSElevationAzimuth),
            typeof (GNSSObservationNumeration),
            typeof (GNSSResidual),
            typeof (CrossSectionPoint),
            typeof (CrossSectionConstructionPoint)
        };

        internal JsonDomConverter(JsonContext context)
        {
            this.context = context;
        }

        public override IEnumerable<Type> SupportedTypes => supportedTypes;

        public static string ToJson(JsonContext context, object value)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // Uses the context's own resolver; when IncludeType is false, no resolver and so no
            // type names are used.
            return ToJson(context, context.TypeResolver, value);
        }

        public static string ToJson(JsonContext context, JavaScriptTypeResolver typeResolver, object value)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            string json;
            // Null, enums, dates, numbers, strings and similar values come back as bare text
            // without the serializer or formatter, so a top-level string is not quoted and 2.5
            // gives 2.5.
            if (TryToJson(value, out json))
                return json;

            var serializer = new JavaScriptSerializer(context.IncludeType ? typeResolver : null)
            {
                MaxJsonLength = int.MaxValue
            };

            // A new converter is made on each call, but the ids live in the context, so a second
            // call with the same context emits __refid entries for objects it has already written.
            serializer.RegisterConverters(new JavaScriptConverter[] { new JsonDomConverter(context) });
            json = serializer.Serialize(value);
            // Stripping depends on a resolver being passed, not on IncludeType.
            if (typeResolver != null && context.StripTypeNames)
            {
                // The replacements act on the whole text, values included. The order makes the
                // longer System.Collections.Generic. prefix go before System.; a name such as
                // Alrinor.Sprout.Dom.Point, Dom ends as Dom.Point.
                json = json.Replace("Alrinor.Sprout.", string.Empty)
                    .Replace("System.Collections.Generic.", string.Empty)
                    .Replace("System.", string.Empty)
                    .Replace(", Dom", string.Empty)
                    .Replace(", Math", string.Empty)
                    .Replace(", mscorlib", string.Empty);
            }
            return JsonFormatter.PrettyPrint(json);
        }

        public override object Deserialize(IDictionary<string, object> dictionary, Type type,
            JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            var dictionary = new Dictionary<string, object>();
            // Dictionaries become objects keyed by text, and their values go back to the
            // serializer, which handles each one by its type.
            var d = obj as IDictionary;
            if (d != null)
            {
                foreach (var key in d.Keys)
                {
                    string s;
                    // Enum keys use their Enum<T> text when it exists, and any other key uses its
                    // ToString; two keys with the same text make Add throw.
                    if (!key.GetType().IsEnum || !TryEnumToJson(key, out s))
                        s = key.ToString();
                    dictionary.Add(s, d[key]);
                }
                return dictionary;
            }

            var time = obj as GPSTime;
            if (time != null)
            {
                dictionary.Add("GPSWeek", time.GPSWeek);
                dictionary.Add("TimeOfWeek", time.TimeOfWeek);
                return dictionary;
            }

            var position = obj as Position;
            if (position != null)
            {
                dictionary.Add("X", position.X);
                dictionary.Add("Y", position.Y);
                dictionary.Add("Z", position.Z);
                var crs = position.CRS;
                // The reference system is flattened into one string: datum, coordinate system and
                // height kind joined by commas.
                dictionary.Add("CRS", crs.GeodeticDatum + "," + crs.CoordinateSystem + "," + crs.HeightKind);
                dictionary.Add("Undulation", position.Undulation);
                dictionary.Add("Quality", position.Quality);
                return dictionary;
            }

            // Other structs are written by their public instance fields and never get an id;
            // fields TryToJson can render are stored as text, so they come out as JSON strings.
            if (obj.GetType().IsValueType)
            {
                foreach (var field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    dictionary.Add(field.Name, ToJson(field.GetValue(obj)));
                return dictionary;
            }

            int id;
            // An object met again, in this call or in an earlier call with the same context, is
            // written only as its id, which also keeps cycles from recursing.
            if (context.TryGetId(obj, out id))
            {
                dictionary.Add("__refid", id);
                return dictionary;
            }

            var type = obj.GetType();
            // Walks from the concrete type up to, but not including, DomainObject or object, and
            // keeps only types implementing IMetadataProvider. It then reverses the list so that
            // base types come first when the properties are merged.
            var properties = PropertyMetadataForType.GetOrAdd(type, t =>
            {
                var types = new List<Type>();
                while (t != null && t != typeof(object) && t != typeof(DomainObject))
                {
                    if (typeof (IMetadataProvider).IsAssignableFrom(t))
                        types.Add(t);
                    t = t.BaseType;
                }

                types.Reverse();

                return TypeMetadataProvider.Instance.GetMergedProperties(types.ToArray());
            });

            // The id is recorded before the property values are serialized, so a child that points
            // back to this object finds it already written.
            if (obj.GetType().IsClass)
            {
                context.Add(obj, out id);
                dictionary.Add("__id", id);
            }

            // Only properties whose metadata is not immutable are written; values TryToJson can
            // render are stored as text.
            foreach (var kv in properties.Where(kv => !kv.Value.IsImmutable))
                dictionary.Add(kv.Key, ToJson(kv.Value.Get(obj)));

            // Points add their coordinates after the metadata properties. Point3 is tested first,
            // so an object matching both types writes X, Y and Z only once.
            var point3 = obj as Point3;
            if (point3 != null)
            {
                dictionary.Add("X", point3.X);
                dictionary.Add("Y", point3.Y);
                dictionary.Add("Z", point3.Z);
            }
            else
            {
                var point2 = obj as Point2;
                if (point2 != null)
                {
                    dictionary.Add("X", point2.X);
                    dictionary.Add("Y", point2.Y);
                }
            }
            return dictionary;
        }

        private static object ToJson(object value)
        {
            string json;
            if (TryToJson(value, out json))
                return json;
            return value;
        }

        private static bool TryEnumToJson(object value, out string json)
        {
            var toString = EnumToString.GetOrAdd(value.GetType(), type =>
                typeof (Enum<>).MakeGenericType(type).GetMethod("ToString", BindingFlags.Public | BindingFlags.Static,
                    null, CallingConventions.Any, new[] {typeof (int)}, null));

            if (toString == null)
            {
                json = null;
                return false;
            }

            // The enum is passed as its int value, so the text comes from Enum<T> and not from the
            // enum's member names.
            json = (string) toString.Invoke(null, new object[] {((IConvertible) value).ToInt32(null)});
            return true;
        }

        private static bool TryToJson(object value, out string json)
        {
            if (value == null)
                json = "null";
            else
            {
                var type = value.GetType();

                // An enum with no usable Enum<T> ToString falls through to its own ToString,
                // because enums are let past the check below.
                if (type.IsEnum && TryEnumToJson(value, out json))
                    return true;

                if (type == typeof (DateTime))
                {
                    // Dates are written to the millisecond with no offset or zone mark.
                    json = ((DateTime) value).ToString("yyyy-MM-ddTHH:mm:ss.fff");
                    return true;
                }

                if (type == typeof (double))
                {
                    // Invariant culture keeps the decimal point a dot on any machine culture, so
                    // 1.5 stays 1.5 and never becomes 1,5.
                    json = ((double) value).ToString(CultureInfo.InvariantCulture);
                    return true;
                }

                // Anything that is not a primitive, enum, string, Uri, Guid, TimeSpan or GPSTime
                // is left to the serializer; decimal, for one, is not primitive and goes there.
                if (!type.IsPrimitive && !type.IsEnum &&
                    type != typeof (string) &&
                    type != typeof (Uri) &&
                    type != typeof (Guid) &&
                    type != typeof (TimeSpan) &&
                    type != typeof (GPSTime))
                {
                    json = null;
                    return false;
                }

                // Other primitives use their default ToString, so a bool gives True and a float
                // follows the current culture.
                json = value.ToString();
            }
            return true;
        }
    }
}
