namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Deep-clones object graphs. A registered rule decides for the types it matches (the first
    /// registered match wins); otherwise strings, value types, types and delegates are kept as they
    /// are, arrays and hashed collections get cloned contents, and any other object is created by
    /// its parameterless constructor and gets clones of the source's instance fields. Fields marked
    /// [NonSerialized] and delegate fields keep the value the constructor gave them.
    /// </summary>
    public class CloneFactory
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Lazy<CloneFactory> DefaultInstance = new Lazy<CloneFactory>(() => new CloneFactory());

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> FieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();

        private static readonly ConcurrentDictionary<Type, bool> ReferenceHolders = new ConcurrentDictionary<Type, bool>();

        private readonly List<KeyValuePair<Func<Type, bool>, Func<CloningContext, object, object>>> rules =
            new List<KeyValuePair<Func<Type, bool>, Func<CloningContext, object, object>>>();

        private static readonly ConcurrentDictionary<FieldInfo, bool> IncludedFields = new ConcurrentDictionary<FieldInfo, bool>();

        public static CloneFactory Default => DefaultInstance.Value;

        /// <summary>
        /// A [NonSerialized] field that is cloned all the same; no field (null) changes nothing.
        /// </summary>
        public void IncludeField(FieldInfo field)
        {
            if (field != null)
            {
                IncludedFields[field] = true;
                FieldCache.Clear();
            }
        }

        /// <summary>
        /// Objects whose type the selector accepts are cloned by the clone function, which gets the
        /// current context and the source object.
        /// </summary>
        public void RegisterCloneRule(Func<Type, bool> typeSelector, Func<CloningContext, object, object> cloneFunction)
        {
            if (typeSelector == null)
            {
                throw new ArgumentNullException(nameof(typeSelector));
            }

            if (cloneFunction == null)
            {
                throw new ArgumentNullException(nameof(cloneFunction));
            }

            lock (this.rules)
            {
                this.rules.Add(new KeyValuePair<Func<Type, bool>, Func<CloningContext, object, object>>(typeSelector, cloneFunction));
            }
        }

        public T Clone<T>(CloningContext context, T obj)
        {
            return (T)this.Clone(context, (object)obj);
        }

        /// <summary>
        /// The form for a source typed as one of T's interfaces; the clone is cast to T.
        /// </summary>
        public T Clone<T>(CloningContext context, object obj)
        {
            return (T)this.Clone(context, obj);
        }

        public object Clone(CloningContext context, object obj)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (obj == null)
            {
                return null;
            }

            if (context.ClonePredicate != null && !context.ClonePredicate(context, obj))
            {
                return obj;
            }

            var type = obj.GetType();
            var rule = this.FindRule(type);
            if (rule != null)
            {
                return rule(context, obj);
            }

            if (IsKeptAsItIs(type))
            {
                return obj;
            }

            if (context.CloneMap.TryGetValue(obj, out var clone))
            {
                return clone;
            }

            if (type.IsValueType)
            {
                // The boxed copy gets clones of the references its fields hold.
                var copy = RuntimeHelpers.GetObjectValue(obj);
                this.CopyFields(context, copy, obj);
                return copy;
            }

            if (obj is Array array)
            {
                var arrayClone = (Array)array.Clone();
                context.CloneMap.TryAdd(obj, arrayClone);
                if (!IsKeptAsItIs(type.GetElementType()) || type.GetElementType() == typeof(object))
                {
                    context.CloneStack?.Push(obj);
                    CloneArrayElements(context, array, arrayClone);
                    context.CloneStack?.Pop();
                }

                return arrayClone;
            }

            clone = IsHashedCollection(type) ? this.CreateHashedCollection(type, obj) : this.CreateInstance(type);
            context.CloneMap.TryAdd(obj, clone);
            this.CopyFields(context, clone, obj);
            return clone;
        }

        /// <summary>
        /// Makes target a deep copy of source: target gets clones of source's instance fields, and
        /// references to source within the copied graph point to target.
        /// </summary>
        public void CloneFrom(CloningContext context, object target, object source)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            context.CloneMap.TryAdd(source, target);
            this.CopyFields(context, target, source);
        }

        /// <summary>
        /// Like CloneFrom, but target gets clones of only those instance fields of source that T itself
        /// declares (the members of a base type such as the entity's identity).
        /// </summary>
        public void PartialCloneFrom<T>(CloningContext context, object target, object source)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            context.CloneMap.TryAdd(source, target);
            foreach (var field in GetFields(source.GetType()).Where(f => f.DeclaringType == typeof(T)))
            {
                field.SetValue(target, this.Clone(context, field.GetValue(source)));
            }
        }

        /// <summary>
        /// Makes target a shallow copy of source: target gets source's instance fields as they are.
        /// </summary>
        public void CopyFrom<T>(T target, T source)
        {
            this.PartialCopyFrom<T>(target, source, f => true);
        }

        /// <summary>
        /// Like CopyFrom, but only the instance fields that T itself declares (e.g. an entity's identity).
        /// </summary>
        public void PartialCopyFrom<T>(T target, T source)
        {
            this.PartialCopyFrom<T>(target, source, f => f.DeclaringType == typeof(T));
        }

        private void PartialCopyFrom<T>(T target, T source, Func<FieldInfo, bool> predicate)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            foreach (var field in GetFields(source.GetType()).Where(predicate))
            {
                field.SetValue(target, field.GetValue(source));
            }
        }

        /// <summary>
        /// Reads the fields that cloning an object of the type copies, so that its first clone finds them cached.
        /// </summary>
        public void Prepare(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            GetFields(type);
        }

        /// <summary>
        /// A new instance made by the type's parameterless constructor, public or not, or an
        /// uninitialized one when it has none.
        /// </summary>
        public object CreateInstance(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return constructor != null && !type.IsAbstract
                ? constructor.Invoke(null)
                : FormatterServices.GetUninitializedObject(type);
        }

        /// <summary>
        /// A plain dictionary or set gets the source's comparer; a derived one is made by its own
        /// parameterless constructor, which sets its comparer itself.
        /// </summary>
        private object CreateHashedCollection(Type type, object source)
        {
            var comparerProperty = type.GetProperty("Comparer");
            var constructor = comparerProperty == null ? null : type.GetConstructor(new[] { comparerProperty.PropertyType });
            return constructor != null
                ? constructor.Invoke(new[] { comparerProperty.GetValue(source, null) })
                : this.CreateInstance(type);
        }

        /// <summary>
        /// Strings, types, delegates and members are shared; so are value types whose fields hold
        /// no references, which are copied by value anyway.
        /// </summary>
        private static bool IsKeptAsItIs(Type type)
        {
            return (type.IsValueType && !HoldsReferences(type))
                || type == typeof(string)
                || typeof(Type).IsAssignableFrom(type)
                || typeof(Delegate).IsAssignableFrom(type)
                || typeof(MemberInfo).IsAssignableFrom(type);
        }

        private static bool HoldsReferences(Type valueType)
        {
            return ReferenceHolders.GetOrAdd(valueType, t => !t.IsPrimitive && !t.IsEnum && !t.IsPointer && GetFields(t).Any(f =>
                !f.FieldType.IsValueType || (f.FieldType != t && HoldsReferences(f.FieldType))));
        }

        private static bool IsHashedCollection(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t.IsGenericType)
                {
                    var definition = t.GetGenericTypeDefinition();
                    if (definition == typeof(Dictionary<,>) || definition == typeof(HashSet<>) || definition == typeof(SortedDictionary<,>)
                        || definition == typeof(SortedSet<>) || definition == typeof(ConcurrentDictionary<,>))
                    {
                        return true;
                    }
                }
            }

            return type == typeof(Hashtable);
        }

        private static FieldInfo[] GetFields(Type type)
        {
            return FieldCache.GetOrAdd(type, t =>
            {
                var fields = new List<FieldInfo>();
                for (var current = t; current != null && current != typeof(object); current = current.BaseType)
                {
                    fields.AddRange(current.GetFields(InstanceFields)
                        .Where(f => (!f.IsNotSerialized || IncludedFields.ContainsKey(f)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
                }

                return fields.ToArray();
            });
        }

        private void CloneArrayElements(CloningContext context, Array source, Array clone)
        {
            var indices = new int[source.Rank];
            foreach (var element in source)
            {
                clone.SetValue(this.Clone(context, element), indices);
                for (var dimension = source.Rank - 1; dimension >= 0; dimension--)
                {
                    if (++indices[dimension] <= source.GetUpperBound(dimension) || dimension == 0)
                    {
                        break;
                    }

                    indices[dimension] = source.GetLowerBound(dimension);
                }
            }
        }

        private Func<CloningContext, object, object> FindRule(Type type)
        {
            lock (this.rules)
            {
                return this.rules.FirstOrDefault(r => r.Key(type)).Value;
            }
        }

        private void CopyFields(CloningContext context, object target, object source)
        {
            context.CloneStack?.Push(source);
            try
            {
                this.CopyFieldsOf(context, target, source);
            }
            finally
            {
                context.CloneStack?.Pop();
            }
        }

        private void CopyFieldsOf(CloningContext context, object target, object source)
        {
            var sourceType = source.GetType();
            if (IsHashedCollection(sourceType))
            {
                // Stored hash codes would not fit cloned keys, so the clone is filled anew.
                this.CopyHashedCollection(context, target, source);
                return;
            }

            foreach (var field in GetFields(sourceType))
            {
                if (field.DeclaringType.IsInstanceOfType(target))
                {
                    field.SetValue(target, this.Clone(context, field.GetValue(source)));
                }
            }
        }

        private void CopyHashedCollection(CloningContext context, object target, object source)
        {
            if (source is IDictionary dictionary && target is IDictionary targetDictionary)
            {
                targetDictionary.Clear();
                foreach (DictionaryEntry entry in dictionary)
                {
                    targetDictionary[this.Clone(context, entry.Key)] = this.Clone(context, entry.Value);
                }

                return;
            }

            Action<object, object> add = null;
            Action<object> clear = null;
            DelegateFactory.GetCollectionAddAndClearMethods(source.GetType(), ref add, ref clear);
            clear?.Invoke(target);
            foreach (var item in ((IEnumerable)source).Cast<object>().ToList())
            {
                add(target, this.Clone(context, item));
            }
        }
    }
}
