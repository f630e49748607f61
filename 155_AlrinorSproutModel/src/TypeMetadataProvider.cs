namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Finds the metadata of model types: the MetadataObject named by the [MetadataType] attribute
    /// of the type, its base classes or its interfaces. Each metadata class is created once.
    /// </summary>
    public sealed class TypeMetadataProvider
    {
        private static readonly Lazy<TypeMetadataProvider> InstanceFactory = new Lazy<TypeMetadataProvider>(() => new TypeMetadataProvider());

        private readonly ConcurrentDictionary<Type, MetadataObject> metadataByType = new ConcurrentDictionary<Type, MetadataObject>();

        private readonly ConcurrentDictionary<Type, MetadataObject> metadataByMetadataType = new ConcurrentDictionary<Type, MetadataObject>();

        private readonly ConcurrentDictionary<Type, Tuple<int, Type>> boxingTypes = new ConcurrentDictionary<Type, Tuple<int, Type>>();

        public static TypeMetadataProvider Instance => InstanceFactory.Value;

        /// <summary>
        /// The metadata of the type; null when neither it nor its bases or interfaces name one.
        /// </summary>
        public MetadataObject GetMetadataForType(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return this.metadataByType.GetOrAdd(type, this.FindMetadata);
        }

        public MetadataObject GetMetadataForType(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            return this.GetMetadataForType(instance.GetType());
        }

        public MetadataObject GetMetadata(Type type)
        {
            return this.GetMetadataForType(type);
        }

        /// <summary>
        /// The properties of the metadata of all given types in one dictionary; where two name the
        /// same property, the later type's metadata wins.
        /// </summary>
        public IDictionary<string, IPropertyMetadata> GetMergedProperties(IEnumerable<Type> types)
        {
            return this.GetMergedProperties(types.ToArray());
        }

        public IDictionary<string, IPropertyMetadata> GetMergedProperties(params Type[] types)
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            foreach (var type in types ?? Type.EmptyTypes)
            {
                var metadata = this.GetMetadataForType(type);
                if (metadata == null)
                {
                    continue;
                }

                foreach (var pair in metadata.Properties)
                {
                    result[pair.Key] = pair.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// The metadata of the property the lambda reads, e.g. (IFeature f) => f.Shape; null when
        /// T has no metadata or it lacks the property.
        /// </summary>
        public IPropertyMetadata GetProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda)
        {
            var metadata = this.GetMetadataForType(typeof(T));
            IPropertyMetadata property = null;
            return metadata != null && metadata.TryGetProperty(propertyLambda, out property) ? property : null;
        }

        /// <summary>
        /// The metadata of the type and of every model type reachable through its metadata
        /// provider properties, each once.
        /// </summary>
        public IEnumerable<MetadataObject> GetFlattenMetadataForType(Type type)
        {
            var result = new List<MetadataObject>();
            var seen = new HashSet<Type>();
            var queue = new Queue<Type>();
            queue.Enqueue(type);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (!seen.Add(current))
                {
                    continue;
                }

                var metadata = this.GetMetadataForType(current);
                if (metadata == null)
                {
                    continue;
                }

                result.Add(metadata);
                foreach (var property in metadata.Properties.Values)
                {
                    var propertyType = property.IsMetadataProvider ? property.PropertyType : ElementType(property.PropertyType);
                    if (propertyType != null && typeof(IMetadataProvider).IsAssignableFrom(propertyType))
                    {
                        queue.Enqueue(propertyType);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The domain and interface types of the type's flattened metadata that are entities.
        /// </summary>
        public IEnumerable<Type> GetFlattenEntityTypesForType(Type type)
        {
            return this.GetFlattenMetadataForType(type)
                .SelectMany(m => new[] { m.InterfaceType, m.DomType })
                .Where(t => t != null && typeof(IEntity).IsAssignableFrom(t))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The view model type that boxes the type: a loaded class that names the same metadata and
        /// whose constructor takes the type (one taking exactly the type before one taking an interface of it); else the bare type the metadata names, or the type itself.
        /// A miss is looked up again once more assemblies are loaded.
        /// </summary>
        public Type GetBoxedType(Type type)
        {
            var metadata = this.GetMetadataForType(type);
            if (metadata == null)
            {
                return type;
            }

            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (!this.boxingTypes.TryGetValue(type, out var found) || (found.Item2 == null && found.Item1 != assemblies.Length))
            {
                found = Tuple.Create(assemblies.Length, assemblies.Where(a => !a.IsDynamic).SelectMany(LoadableTypes).Where(t => IsBoxingType(t, type, metadata.GetType())).OrderBy(t => !t.GetConstructors().Any(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType == type)).FirstOrDefault());
                this.boxingTypes[type] = found;
            }

            return found.Item2 ?? metadata.BareType ?? type;
        }

        private static bool IsBoxingType(Type candidate, Type type, Type metadataType)
        {
            try
            {
                return candidate.IsClass && !candidate.IsAbstract && MetadataTypeOf(candidate) == metadataType
                    && !candidate.IsAssignableFrom(type) && !type.IsAssignableFrom(candidate)
                    && candidate.GetConstructors().Any(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(type));
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException || e is FileLoadException)
            {
                // A type whose members need an assembly this runtime lacks boxes nothing here.
                return false;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            var enumerable = new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0];
        }

        /// <summary>
        /// The nearest declaration wins: the type's own attribute, else that of the most derived
        /// interface the type itself declares, else the same for its base class, and so on. A
        /// metadata class given in place of a model type is its own metadata.
        /// </summary>
        private MetadataObject FindMetadata(Type type)
        {
            Type metadataType = typeof(MetadataObject).IsAssignableFrom(type) && !type.IsAbstract ? type : null;
            for (var t = type; t != null && metadataType == null; t = t.BaseType)
            {
                metadataType = MetadataTypeOf(t);
                if (metadataType == null)
                {
                    var inherited = t.BaseType?.GetInterfaces() ?? Type.EmptyTypes;
                    var candidates = t.GetInterfaces().Except(inherited).Where(i => MetadataTypeOf(i) != null).ToList();
                    var nearest = candidates.FirstOrDefault(c => !candidates.Any(o => o != c && c.IsAssignableFrom(o)));
                    metadataType = nearest == null ? null : MetadataTypeOf(nearest);
                }
            }

            return metadataType == null
                ? null
                : this.metadataByMetadataType.GetOrAdd(metadataType, t => (MetadataObject)Activator.CreateInstance(t, true));
        }

        private static Type MetadataTypeOf(Type type)
        {
            var metadataType = type.GetCustomAttribute<MetadataTypeAttribute>(false)?.Type;
            return metadataType != null && typeof(MetadataObject).IsAssignableFrom(metadataType) ? metadataType : null;
        }
    }
}
