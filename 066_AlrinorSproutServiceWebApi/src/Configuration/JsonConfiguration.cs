/*
 * Builds the shared Newtonsoft.Json settings for the web API. The pieces are a contract resolver
 * that serializes the fields of binary-encodable types, per-thread include and exclude filters on
 * property names, converters for string-keyed object dictionaries and for int and DateTime output,
 * and a binder that writes short schema-id type names. The set of known types is found lazily by
 * scanning several assemblies for concrete [Serializable] types that the RPC encoder accepts or
 * that implement IMetadataProvider. The same set drives subtype lookup, which the resolver uses to
 * force $type output and to replace an abstract type by its sole implementation.
 * SetupSerializerSettings copies the static settings onto another settings object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Cyvovan.Persistence.Serialization;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Alrinor.Sprout.Service.WebApi.Configuration
{
    public static class JsonConfiguration
    {
        /// <summary>
        /// The resolver keeps its filter in a ThreadLocal, so this returns the calling thread's
        /// filter, and changes made on one thread do not affect requests serialized on another.
        /// </summary>
        public static JsonContractFilter Filter
        {
            get { return ((ContractResolver)SerializerSettings.ContractResolver).Filter; }
        }

        /// <summary>
        /// Keys are schema ids from OpenApiSchemaIdSelector, or the empty string for a rule that
        /// applies to every type; values are the property names to keep. The setter replaces only
        /// the current thread's includes.
        /// </summary>
        public static Dictionary<string, HashSet<string>> PropertyIncludes
        {
            get { return ((ContractResolver)SerializerSettings.ContractResolver).Filter.Includes; }
            set { ((ContractResolver)SerializerSettings.ContractResolver).Filter.Includes = value; }
        }

        /// <summary>
        /// Created once in the static constructor; every caller of SetupSerializerSettings ends up
        /// sharing its resolver, converters and binder.
        /// </summary>
        public static Newtonsoft.Json.JsonSerializerSettings SerializerSettings { get; }

        /// <summary>
        /// The returned name is used as the filter key and as the $type value written and read by
        /// the binder, so changing it changes the JSON format. For example, a nested type Bar
        /// inside Foo yields "FooBar".
        /// </summary>
        public static Func<Type, string> OpenApiSchemaIdSelector { get; }

        /// <summary>
        /// Only interfaces and abstract types have subtypes here; any other type yields an empty
        /// sequence without touching the lazy type set.
        /// </summary>
        public static Func<Type, IEnumerable<Type>> SubTypesResolver { get; }

        public static ISet<Type> Types
        {
            get { return TypesField.Value; }
        }

        /// <summary>
        /// The resolver, the converter list and the binder are assigned by reference, not copied,
        /// so the target shares the resolver's caches and per-thread filter. Any settings not
        /// listed here keep the target's own values.
        /// </summary>
        public static void SetupSerializerSettings(Newtonsoft.Json.JsonSerializerSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            settings.ReferenceLoopHandling = SerializerSettings.ReferenceLoopHandling;
            settings.PreserveReferencesHandling = SerializerSettings.PreserveReferencesHandling;
            settings.TypeNameHandling = SerializerSettings.TypeNameHandling;
            settings.TypeNameAssemblyFormatHandling = SerializerSettings.TypeNameAssemblyFormatHandling;
            settings.ContractResolver = SerializerSettings.ContractResolver;
            settings.Converters = SerializerSettings.Converters;
            settings.SerializationBinder = SerializerSettings.SerializationBinder;
        }

        /// <summary>
        /// Lazy with default thread safety, so the assembly scan runs once on first use. The
        /// BinaryWriter over a MemoryStream is only a sink for TryWriteTypeCode probes; the bytes
        /// written are discarded.
        /// </summary>
        private static readonly Lazy<HashSet<Type>> TypesField = new Lazy<HashSet<Type>>(() =>
        {
            HashSet<Type> typeExceptions = new HashSet<Type>
            {
                typeof(PredefinedDataSource),
                typeof(VirtualDataSource),
                typeof(PredefinedLayer),
                typeof(VirtualLayer)
            };

            var formatter = new RpcMessageFormatter();
            HashSet<Type> hashSet = new HashSet<Type>();
            using (MemoryStream output = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(output))
                {
                    // If two of the marker types live in the same assembly, its types are
                    // enumerated twice; the HashSet keeps each once. Types whose full name starts
                    // with '<' or contains ".Xml." are dropped, as are the four listed exceptions.
                    foreach (var t in typeof(IEntity).Assembly.GetTypes().Concat(typeof(Groupable).Assembly.GetTypes())
                        .Concat(typeof(IShape).Assembly.GetTypes()).Concat(typeof(PointCloud).Assembly.GetTypes())
                        .Concat(typeof(ShapeStyle).Assembly.GetTypes()).Concat(typeof(Vector2D).Assembly.GetTypes())
                        .Concat(typeof(AdjustmentSettings).Assembly.GetTypes())
                        .Concat(typeof(JobInfo).Assembly.GetTypes()).Where(t => !t.IsAbstract && !t.IsInterface)
                        .Where(t => t.GetCustomAttributes(typeof(SerializableAttribute), true).Any())
                        .Where(t => !t.FullName.StartsWith("<") && !t.FullName.Contains(".Xml."))
                        .Where(t => !typeExceptions.Contains(t)))
                    {
                        // The || short-circuits, so IMetadataProvider types are accepted without
                        // probing the encoder.
                        if (typeof(IMetadataProvider).IsAssignableFrom(t) || Encoder.TryWriteTypeCode(writer, t, false))
                        {
                            hashSet.Add(t);
                        }
                    }
                }
            }

            return hashSet;
        });

        /// <summary>
        /// Single throws unless exactly one constructor takes two parameters; since this is a
        /// static field initializer, such a failure would surface as a TypeInitializationException
        /// on first use of the class.
        /// </summary>
        private static readonly ConstructorInfo GNSSSatelliteIdConstructorInfo = typeof(GNSSSatelliteId).GetConstructors().Single(e => e.GetParameters().Length == 2);

        static JsonConfiguration()
        {
            // Order of checks matters: the two enum names are special-cased first, then Shape
            // types other than IPoint2 get a "Shape" prefix, then MeasureBase types a "Measure"
            // prefix. Nested types skip all of these and use the declaring type's name plus their
            // own.
            OpenApiSchemaIdSelector = delegate(Type type)
            {
                if (type == null)
                {
                    return null;
                }

                return (!type.IsNested) ? ((type == typeof(FaceKind)) ? "FaceType"
                    : (type == typeof(InterpolationKind)) ? "InterpolationType"
                    : (typeof(Shape).IsAssignableFrom(type) && !typeof(IPoint2).IsAssignableFrom(type)) ? ("Shape" + type.Name)
                    : (typeof(MeasureBase).IsAssignableFrom(type)) ? ("Measure" + type.Name)
                    : type.Name) : (type.DeclaringType.Name + type.Name);
            };

            // PreserveReferencesHandling.Objects adds $id/$ref to objects, and
            // TypeNameHandling.Auto adds $type only where the runtime type differs from the
            // declared one; the binder then shortens those names.
            SerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                TypeNameHandling = TypeNameHandling.Auto,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                ContractResolver = new ContractResolver(), Converters = new JsonConverter[]
                {
                    new StringEnumConverter(),
                    new ObjectDictionaryConverter(),
                    new PrimitiveTypeConverter()
                },
                SerializationBinder = new SerializationBinder()
            };

            // Returns a deferred query over the known-type set, so each enumeration re-tests every
            // known type.
            SubTypesResolver = (Type type) => (type.IsInterface || type.IsAbstract) ? TypesField.Value.Where(type.IsAssignableFrom) : Enumerable.Empty<Type>();
        }
        
        /// <summary>
        /// The base class caches contracts per type; this class adds field-based members for
        /// encodable types and builds uncached filtered contracts when the current thread has a
        /// filter.
        /// </summary>
        private sealed class ContractResolver : DefaultContractResolver
        {
            private readonly ThreadLocal<JsonContractFilter> filter = new ThreadLocal<JsonContractFilter>(() => new JsonContractFilter());

            /// <summary>
            /// Avoids repeating the reflection walk per type. ConcurrentDictionary.GetOrAdd may run
            /// the factory more than once under contention, but only one result is kept.
            /// </summary>
            private readonly ConcurrentDictionary<Type, List<MemberInfo>> serializableMembersCache = new ConcurrentDictionary<Type, List<MemberInfo>>();

            public JsonContractFilter Filter
            {
                get { return filter.Value; }
            }

            /// <summary>
            /// With both flags false, [Serializable] types are serialized by their fields and
            /// ISerializable types through their ISerializable contract, as Newtonsoft.Json defines
            /// these options.
            /// </summary>
            public ContractResolver()
            {
                IgnoreSerializableInterface = false;
                IgnoreSerializableAttribute = false;
            }

            /// <summary>
            /// The base call returns the cached contract. A filtered contract is built on every
            /// call and is never cached, so filters can differ between calls; a null result means
            /// no rule touched the type and the cached contract is used.
            /// </summary>
            public override JsonContract ResolveContract(Type type)
            {
                JsonContract contract = base.ResolveContract(type);
                if (contract is JsonObjectContract)
                {
                    JsonContractFilter filter = Filter;
                    if (!filter.IsEmpty)
                    {
                        JsonObjectContract objectContract = CreateObjectContract(type, filter);
                        if (objectContract != null)
                        {
                            return objectContract;
                        }
                    }
                }
                return contract;
            }

            /// <summary>
            /// Known types, metadata providers and shapes always get an object contract, even if
            /// they implement a collection interface for which the base would choose a different
            /// contract kind.
            /// </summary>
            protected override JsonContract CreateContract(Type objectType)
            {
                if (!JsonConfiguration.TypesField.Value.Contains(objectType) && !typeof(IMetadataProvider).IsAssignableFrom(objectType) && !typeof(IShape).IsAssignableFrom(objectType))
                {
                    return base.CreateContract(objectType);
                }
                return CreateObjectContract(objectType);
            }

            /// <summary>
            /// GNSSSatelliteId is created through its two-parameter constructor, whose parameters
            /// are matched to contract properties by name. An abstract type with exactly one known
            /// subtype gets that subtype's contract, so deserializing into it creates the sole
            /// implementation; with zero or several subtypes the base contract stays and $type is
            /// needed.
            /// </summary>
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract objectContract = base.CreateObjectContract(objectType);
                if (objectType == typeof(GNSSSatelliteId))
                {
                    objectContract.OverrideCreator = (object[] args) => GNSSSatelliteIdConstructorInfo.Invoke(args);
                    var parameters = CreateConstructorParameters(GNSSSatelliteIdConstructorInfo, objectContract.Properties);

                    foreach (var parameter in parameters)
                    {
                        objectContract.CreatorParameters.Add(parameter);
                    }
                }
                else if (objectType.IsInterface || objectType.IsAbstract)
                {
                    List<Type> list = JsonConfiguration.SubTypesResolver(objectType).ToList();
                    if (list.Count == 1)
                    {
                        return CreateObjectContract(list[0]);
                    }
                }

                return objectContract;
            }

            /// <summary>
            /// Field names become JSON names: an auto-property backing field
            /// "&lt;Id&gt;k__BackingField" has IndexOf('&gt;') = 3, so Substring(1, 2) gives "Id";
            /// a plain field "count" becomes "Count".
            /// </summary>
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty jsonProperty = base.CreateProperty(member, memberSerialization);
                FieldInfo fieldInfo = member as FieldInfo;
                if (fieldInfo != null)
                {
                    jsonProperty.PropertyName = ((jsonProperty.PropertyName[0] != '<') ? (char.ToUpper(jsonProperty.PropertyName[0]) + jsonProperty.PropertyName.Substring(1)) : jsonProperty.PropertyName.Substring(1, jsonProperty.PropertyName.IndexOf('>') - 1));
                    // When the field's type has more than one known subtype, $type is written for
                    // it so the reader can choose among them.
                    if (JsonConfiguration.SubTypesResolver(fieldInfo.FieldType).Count() > 1)
                    {
                        jsonProperty.TypeNameHandling = TypeNameHandling.Objects;
                    }
                }
                else
                {
                    PropertyInfo propertyInfo = member as PropertyInfo;
                    if (propertyInfo != null && JsonConfiguration.SubTypesResolver(propertyInfo.PropertyType).Count() > 1)
                    {
                        jsonProperty.TypeNameHandling = TypeNameHandling.Objects;
                    }
                }
                return jsonProperty;
            }

            /// <summary>
            /// Cached per type. Abstract types and interfaces get no members.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return serializableMembersCache.GetOrAdd(objectType, type =>
                {
                    if (type.IsAbstract || type.IsInterface)
                    {
                        return new List<MemberInfo>();
                    }

                    // Probes the encoder with a throwaway stream; only types it accepts are
                    // serialized by their fields.
                    if (Encoder.TryWriteTypeCode(new BinaryWriter(new MemoryStream()), type, false))
                    {
                        HashSet<string> names = new HashSet<string>();
                        List<MemberInfo> list = new List<MemberInfo>();
                        // Walks from the type up to, but not including, object, taking public and
                        // non-public instance fields without [NonSerialized]. Derived classes are
                        // visited first, so a base field with the same name as a derived one is
                        // skipped.
                        for (Type type2 = type; type2 != null && type2 != typeof(object); type2 = type2.BaseType)
                        {
                            foreach (FieldInfo item in from f in type2.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                                                       where !f.GetCustomAttributes<NonSerializedAttribute>().Any()
                                                       select f)
                            {
                                if (names.Add(item.Name))
                                {
                                    list.Add(item);
                                }
                            }
                        }
                        // A type with no qualifying fields falls back to the base member selection
                        // rather than serializing as an empty object.
                        if (list.Count > 0)
                        {
                            return list;
                        }
                    }

                    return base.GetSerializableMembers(type);
                });
            }

            /// <summary>
            /// Applies the thread's rules to a fresh contract so the cached one is never changed.
            /// The fresh contract and the schema id are built only if a rule needs them. Includes
            /// run before excludes, and the global "" rule before the type's own. Example: includes
            /// {"": [Id, Name]} and excludes {"ShapeLine": [Name]} leave only Id on that type.
            /// </summary>
            private JsonObjectContract CreateObjectContract(Type objectType, JsonContractFilter f)
            {
                var includes = f.Includes;
                var excludes = f.Excludes;
                FastLazy<JsonObjectContract> objectContractLazy = new FastLazy<JsonObjectContract>(() => CreateObjectContract(objectType));
                FastLazy<string> lazy = new FastLazy<string>(() => JsonConfiguration.OpenApiSchemaIdSelector(objectType));
                if (includes != null)
                {
                    HashSet<string> names;
                    if (includes.TryGetValue(string.Empty, out names))
                    {
                        objectContractLazy.Value.Properties.RemoveWhere(p => !names.Contains(p.PropertyName));
                    }

                    if (!string.IsNullOrEmpty(lazy.Value) && includes.TryGetValue(lazy.Value, out names))
                    {
                        objectContractLazy.Value.Properties.RemoveWhere(p => !names.Contains(p.PropertyName));
                    }
                }

                if (excludes != null)
                {
                    HashSet<string> names;
                    if (excludes.TryGetValue(string.Empty, out names))
                    {
                        objectContractLazy.Value.Properties.RemoveWhere(p => names.Contains(p.PropertyName));
                    }

                    if (!string.IsNullOrEmpty(lazy.Value) && excludes.TryGetValue(lazy.Value, out names))
                    {
                        objectContractLazy.Value.Properties.RemoveWhere(p => names.Contains(p.PropertyName));
                    }
                }

                // IsValueCreated is true only if some rule matched, so null tells ResolveContract
                // to use the cached contract.
                if (objectContractLazy.IsValueCreated)
                {
                    return objectContractLazy.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Read-only; writing such dictionaries is left to the serializer's default handling.
        /// </summary>
        private sealed class ObjectDictionaryConverter : JsonConverter
        {
            public override bool CanRead
            {
                get { return true; }
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return typeof(IDictionary<string, object>).IsAssignableFrom(objectType);
            }

            /// <summary>
            /// Fills existingValue when given, otherwise a new Dictionary; a JSON null yields null.
            /// The first Read moves past StartObject, and the loop stops at EndObject.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
            {
                if (reader != null && serializer != null && reader.TokenType != JsonToken.Null)
                {
                    IDictionary<string, object> dictionary = (IDictionary<string, object>)existingValue ?? new Dictionary<string, object>();
                    reader.Read();

                    while (reader.TokenType == JsonToken.PropertyName)
                    {
                        string key = (string)reader.Value;
                        reader.Read();

                        object value = serializer.Deserialize(reader);
                        // Whole numbers come back as long; values in int range are narrowed, so 42
                        // becomes int 42 while 3000000000 stays long.
                        if (value is long)
                        {
                            long l = (long)value;
                            if (l >= int.MinValue && l <= int.MaxValue)
                            {
                                value = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                            }
                        }

                        // Keys beginning with '$' such as $id or $type are skipped, but their
                        // values have already been consumed. Dictionary.Add throws on a repeated
                        // key.
                        if (key[0] != '$')
                        {
                            dictionary.Add(key, value);
                        }

                        // Moves from the value's last token to the next property name or to
                        // EndObject.
                        reader.Read();
                    }

                    return dictionary;
                }

                return null;
            }

            public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Write-only; ints and DateTimes are read with the serializer's default handling. Ints are
        /// written as the text FastConvert.ToStringNoGroup returns, dates as FastConvert.ToISO8601
        /// output.
        /// </summary>
        private sealed class PrimitiveTypeConverter : JsonConverter
        {
            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(int) || objectType == typeof(DateTime);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
            {
                if (value is int)
                {
                    int integer = (int)value;
                    writer.WriteValue(FastConvert.ToStringNoGroup(integer, 0));
                }
                else if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    writer.WriteValue(FastConvert.ToISO8601(date, 7, true));
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Maps types to and from schema ids for $type, and limits which types a $type value may
        /// name.
        /// </summary>
        private sealed class SerializationBinder : ISerializationBinder
        {
            private readonly DefaultSerializationBinder defaultSerializationBinder = new DefaultSerializationBinder();

            /// <summary>
            /// If two known types share a schema id, TryAdd keeps whichever is enumerated first.
            /// </summary>
            private readonly Lazy<ConcurrentDictionary<string, Type>> names = new Lazy<ConcurrentDictionary<string, Type>>(() =>
            {
                ConcurrentDictionary<string, Type> dictionary = new ConcurrentDictionary<string, Type>();
                foreach (Type type in JsonConfiguration.Types)
                {
                    dictionary.TryAdd(JsonConfiguration.OpenApiSchemaIdSelector(type), type);
                }
                return dictionary;
            });

            private readonly Lazy<ConcurrentDictionary<Type, string>> types = new Lazy<ConcurrentDictionary<Type, string>>(() =>
            {
                ConcurrentDictionary<Type, string> dictionary = new ConcurrentDictionary<Type, string>();
                foreach (Type type in JsonConfiguration.Types)
                {
                    dictionary.TryAdd(type, JsonConfiguration.OpenApiSchemaIdSelector(type));
                }
                return dictionary;
            });

            /// <summary>
            /// Any type from an assembly that holds a known type may be bound, not just the known
            /// types themselves.
            /// </summary>
            private readonly Lazy<HashSet<Assembly>> assemblies = new Lazy<HashSet<Assembly>>(() => new HashSet<Assembly>(JsonConfiguration.Types.Select(t => t.Assembly)));

            /// <summary>
            /// Resolves through the default binder, then rejects anything IsBindable refuses with a
            /// JsonSerializationException.
            /// </summary>
            private Type ResolveType(string assemblyName, string typeName)
            {
                Type type = defaultSerializationBinder.BindToType(assemblyName, typeName);
                if (type == null || !IsBindable(type))
                {
                    throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' cannot be bound.", typeName));
                }
                return type;
            }

            /// <summary>
            /// Checks recursively: arrays by element type, and closed generics need both the
            /// definition and every argument bindable. For example, Dictionary&lt;ObservationKind,
            /// double&gt; passes if the generic definition and ObservationKind pass and double, a
            /// core value type, passes.
            /// </summary>
            private bool IsBindable(Type type)
            {
                if (type.IsArray)
                {
                    return IsBindable(type.GetElementType());
                }

                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    return IsBindable(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsBindable);
                }

                if (assemblies.Value.Contains(type.Assembly))
                {
                    return true;
                }

                // Generic collections are accepted only from the core library or from the assembly
                // that defines HashSet<>.
                if (type.Namespace == "System.Collections.Generic" && (type.Assembly == typeof(object).Assembly || type.Assembly == typeof(HashSet<>).Assembly))
                {
                    return true;
                }

                return type.Assembly == typeof(object).Assembly && (type.IsValueType || type == typeof(string) || type == typeof(object));
            }

            /// <summary>
            /// Known types are written as their schema id with no assembly; any other type gets the
            /// default full names.
            /// </summary>
            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                if (!types.Value.TryGetValue(serializedType, out typeName))
                {
                    defaultSerializationBinder.BindToName(serializedType, out assemblyName, out typeName);
                }
            }
            
            /// <summary>
            /// A name without an assembly is looked up in the schema-id map. On a miss, the listed
            /// names map to fixed dictionary types and anything else goes through ResolveType; a
            /// successful result is cached in that map, while a failure throws and caches nothing.
            /// A name with an assembly is resolved each time without caching.
            /// </summary>
            public Type BindToType(string assemblyName, string typeName)
            {
                if (string.IsNullOrEmpty(assemblyName))
                {
                    return names.Value.GetOrAdd(typeName, k =>
                    {
                        switch (k)
                        {
                            case "AdjustedPointResultResiduals":
                            case "AdjustedMeasurementResultResiduals":
                                return typeof(Dictionary<ObservationKind, IResidual>);
                            case "AdjustedPointResultWTests":
                            case "AdjustedMeasurementResultWTests":
                                return typeof(Dictionary<ObservationKind, IWTest>);
                            case "GNSSAmbiguityStatisticSatelliteAmbiguityStatus":
                                return typeof(Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>);
                            case "GNSSAmbiguityStatisticAmbiguityNumeration":
                                return typeof(Dictionary<SatelliteSystem, GNSSAmbiguityNumeration>);
                            case "GNSSAmbiguityStatisticAmbiguityFrequencyBandCoverage":
                                return typeof(Dictionary<FrequencyBand, GNSSAmbiguityCoverage>);
                            case "GNSSKernelResultCycleSlips":
                                return typeof(Dictionary<FrequencyBand, List<GNSSCycleSlip>>);
                            case "GNSSKernelResultTrackingStatus":
                                return typeof(Dictionary<FrequencyBand, List<GNSSTrackingStatus>>);
                            case "GNSSKernelResultObservationStatistic":
                                return typeof(Dictionary<FrequencyBand, GNSSObservationNumeration>);
                            case "LoopResultMisclosures":
                            case "LoopResultWTests":
                            case "PossibleIdenticalMeasurementReadings":
                                return typeof(Dictionary<ObservationKind, double>);
                        }

                        return ResolveType(assemblyName, typeName);
                    });
                }

                return ResolveType(assemblyName, typeName);
            }
        }
    }
}
