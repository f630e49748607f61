/*
 * Describes one property of TOwner and reads, writes and validates it by reflection. Type checks
 * such as IsEnumerable and IsDictionaryMetadataProvider come from TProperty and its generic
 * interfaces. Get and Set first use the property found on TOwner, then fall back to the instance's
 * runtime type. Update chains the steps: it converts the incoming value to TProperty, enforces
 * constraints on it, checks it, and only then calls Set.
 */
namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    /// <summary>
    /// Metadata of the property of that name declared by TOwner (an interface or a class), with
    /// its measure and constraints. A property whose setter is protected is not writable through
    /// the metadata's users, and its value counts as immutable; Set still assigns it.
    /// </summary>
    public class PropertyMetadata<TOwner, TProperty> : IPropertyMetadata
    {
        /// <summary>
        /// DeclaredOnly makes each search see only members declared by that exact type; inherited
        /// members come from walking the types one by one.
        /// </summary>
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly ICheckedConstraints<TProperty> checkedConstraints;
        private readonly IEnforcedConstraints<TProperty> enforcedConstraints;
        private readonly bool setProtected;
        private readonly Lazy<PropertyInfo> property;

        public PropertyMetadata(
            string name,
            MeasureBase measure,
            ICheckedConstraints<TProperty> checkedConstraints,
            IEnforcedConstraints<TProperty> enforcedConstraints,
            bool setProtected = false)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            this.Name = name;
            this.Measure = measure;
            // Null constraint sets become the shared Empty instances, so Update can call them
            // without null checks.
            this.checkedConstraints = checkedConstraints ?? CheckedConstraints<TProperty>.Empty;
            this.enforcedConstraints = enforcedConstraints ?? EnforcedConstraints<TProperty>.Empty;
            this.setProtected = setProtected;
            // The lookup runs on first use and is cached, including a null result when TOwner has
            // no such property.
            this.property = new Lazy<PropertyInfo>(() => FindProperty(typeof(TOwner), name));
        }

        /// <summary>
        /// The form with the enforced constraints named as the generated metadata of data sources
        /// names them; whether the value is translatable is not kept.
        /// </summary>
        public PropertyMetadata(
            string name,
            MeasureBase measure,
            ICheckedConstraints<TProperty> checkedConstraints,
            IEnforcedConstraints<TProperty> readOnlyConstraintIfHasConstraintToBeChanged,
            bool? isTranslatable)
            : this(name, measure, checkedConstraints, readOnlyConstraintIfHasConstraintToBeChanged)
        {
        }

        public ICheckedConstraints CheckedConstraints => this.checkedConstraints;

        public IEnforcedConstraints EnforcedConstraints => this.enforcedConstraints;

        public Type InterfaceType => typeof(TOwner);

        public bool IsArray => typeof(TProperty).IsArray;

        /// <summary>
        /// For example, IDictionary&lt;string, X&gt; qualifies when X implements IMetadataProvider;
        /// the pattern fails when no IDictionary&lt;,&gt; is found.
        /// </summary>
        public bool IsDictionaryMetadataProvider => DictionaryValueType(typeof(TProperty)) is Type valueType && IsProvider(valueType);

        /// <summary>
        /// string is excluded even though it implements IEnumerable, so text is not treated as a
        /// collection of chars.
        /// </summary>
        public bool IsEnumerable => typeof(TProperty) != typeof(string) && typeof(IEnumerable).IsAssignableFrom(typeof(TProperty));

        /// <summary>
        /// Dictionaries are excluded first, because their element type would be a KeyValuePair
        /// rather than the value.
        /// </summary>
        public bool IsEnumerableMetadataProvider => DictionaryValueType(typeof(TProperty)) == null
            && ElementType(typeof(TProperty)) is Type elementType && IsProvider(elementType);

        public bool IsImmutable => this.setProtected;

        public bool IsMetadataProvider => IsProvider(typeof(TProperty));

        /// <summary>
        /// Unknown (null) for an interface or abstract type, whose runtime values may differ.
        /// </summary>
        public bool? IsSerializable => typeof(TProperty).IsInterface || typeof(TProperty).IsAbstract ? (bool?)null : typeof(TProperty).IsSerializable;

        public bool IsWritable => !this.setProtected;

        public MeasureBase Measure { get; }

        public string Name { get; }

        public Type PropertyType => typeof(TProperty);

        public object Get(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            // When TOwner does not declare the property, the instance's runtime type is searched
            // on each call.
            var info = this.property.Value ?? FindProperty(instance.GetType(), this.Name);
            if (info == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} has no property {1}", instance.GetType(), this.Name));
            }

            // FindProperty skips indexers, so passing no index arguments is valid.
            return info.GetValue(instance, null);
        }

        /// <summary>
        /// Assigns through the declared setter, or else through a setter of the instance's own
        /// type, public or not.
        /// </summary>
        public void Set(object instance, object value)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            var info = this.property.Value;
            // GetSetMethod(true) also returns a non-public setter, which is how protected setters
            // still get assigned.
            var setter = info?.GetSetMethod(true);
            if (setter == null)
            {
                // The fallback helps, for example, when TOwner is an interface with a get-only
                // property and the implementing class supplies a setter.
                setter = FindSetter(instance.GetType(), this.Name);
            }

            if (setter == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Property {0} of {1} cannot be set", this.Name, instance.GetType()));
            }

            setter.Invoke(instance, new[] { value });
        }

        /// <summary>
        /// Converts the value to the property type, brings it into the range of the enforced
        /// constraints and sets it; a value that then fails the checked constraints is refused
        /// with an ArgumentException and the property keeps its value.
        /// </summary>
        public void Update(object instance, object value)
        {
            // The order matters. Conversion must come first, because enforcement only acts on a
            // value that already is a TProperty. Checking must come after enforcement, so the
            // checked constraints judge the value that would actually be stored.
            var converted = Convert(value);
            this.enforcedConstraints.EnforceAll(ref converted);
            if (!this.checkedConstraints.AreSatisfied(converted))
            {
                // The message uses the current culture, unlike the other messages here, which use
                // the invariant one.
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, "{0}: {1}", this.Name, this.checkedConstraints.Message),
                    nameof(value));
            }

            this.Set(instance, converted);
        }

        public override string ToString()
        {
            return typeof(TOwner).Name + "." + this.Name;
        }

        private static object Convert(object value)
        {
            // A null value and a value already of the property type pass through unchanged.
            if (value == null || value is TProperty)
            {
                return value;
            }

            // For a nullable property type, the value is converted to the underlying type; for
            // example, int? converts to int.
            var target = Nullable.GetUnderlyingType(typeof(TProperty)) ?? typeof(TProperty);
            if (target.IsEnum)
            {
                // A string is parsed as an enum name, while a number is turned into the enum value
                // with that number.
                return value is string text ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            }

            // ChangeType uses the invariant culture, so "1.5" becomes 1.5 for a double property
            // whatever the current culture. A value that is not IConvertible is returned as it is.
            return value is IConvertible ? System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture) : value;
        }

        private static bool IsProvider(Type type)
        {
            return typeof(IMetadataProvider).IsAssignableFrom(type);
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            // For example, List<string> gives string through IEnumerable<string>; string itself
            // gives char.
            return GenericArguments(type, typeof(IEnumerable<>))?[0];
        }

        private static Type DictionaryValueType(Type type)
        {
            return GenericArguments(type, typeof(IDictionary<,>))?[1];
        }

        private static Type[] GenericArguments(Type type, Type genericInterface)
        {
            // The type itself is included because GetInterfaces on an interface type such as
            // IEnumerable<int> does not list that type. The first match wins, and the order of
            // GetInterfaces is not fixed.
            return new[] { type }.Concat(type.GetInterfaces())
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == genericInterface)
                .Select(t => t.GetGenericArguments())
                .FirstOrDefault();
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            // Interfaces have no base type, so their inherited properties come from the interfaces
            // they extend. Classes are walked from the type up through their base types.
            var types = type.IsInterface
                ? new[] { type }.Concat(type.GetInterfaces())
                : Hierarchy(type);
            // The first type in the walk that declares a non-indexer property of that name wins,
            // so a derived declaration hides a base one.
            return types
                .Select(t => t.GetProperties(AnyInstance).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0))
                .FirstOrDefault(p => p != null);
        }

        private static MethodInfo FindSetter(Type type, string name)
        {
            // The first type in the chain whose property of that name has a setter wins, so a
            // get-only override in a derived class falls back to the base setter.
            return Hierarchy(type)
                .Select(t => t.GetProperty(name, AnyInstance)?.GetSetMethod(true))
                .FirstOrDefault(m => m != null);
        }

        private static IEnumerable<Type> Hierarchy(Type type)
        {
            // Yields the type itself first, then each base type up to object, lazily.
            for (var t = type; t != null; t = t.BaseType)
            {
                yield return t;
            }
        }
    }
}
