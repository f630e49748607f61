/*
 * Describes one property from values set on it: Get calls the MakeGetter delegate, while Set and
 * Update find a property of the same Name on the instance's runtime type and write it through
 * reflection. Every derived answer comes from ValueType, Flags and ItemTypes, and with ValueType
 * null, IsArray and IsSerializable throw.
 */
namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    /// <summary>
    /// Property metadata given by its settings: the value is read through <see cref="MakeGetter"/>
    /// and written through the instance's property of that name. It has no measure and no
    /// constraints.
    /// </summary>
    public sealed class SproutPropertyMetadata : IPropertyMetadata
    {
        public bool IsBindable { get; set; }

        public bool IsEnum { get; set; }

        public bool IsReference { get; set; }

        public string Name { get; set; }

        public Type OwnerType { get; set; }

        public Func<DomainObject, object> MakeGetter { get; set; }

        public Type ValueType { get; set; }

        public PropertyFlags Flags { get; set; }

        public Type[] ItemTypes { get; set; }

        public ICheckedConstraints CheckedConstraints => CheckedConstraints<object>.Empty;

        public IEnforcedConstraints EnforcedConstraints => EnforcedConstraints<object>.Empty;

        public Type InterfaceType => this.OwnerType;

        public bool IsArray => this.ValueType.IsArray;

        public bool IsDictionaryMetadataProvider => false;

        /// <summary>
        /// A string counts as enumerable, since it implements IEnumerable, unless Flags includes
        /// Scalar.
        /// </summary>
        public bool IsEnumerable => (this.Flags & PropertyFlags.Scalar) == 0 && typeof(IEnumerable).IsAssignableFrom(this.ValueType);

        /// <summary>
        /// A null ItemTypes counts as empty and so gives false.
        /// </summary>
        public bool IsEnumerableMetadataProvider => this.IsEnumerable && (this.ItemTypes ?? new Type[0]).Any(IsProvider);

        public bool IsImmutable => false;

        public bool IsMetadataProvider => IsProvider(this.ValueType);

        /// <summary>
        /// Null for interfaces and abstract types, whose serializability the declared type cannot
        /// settle.
        /// </summary>
        public bool? IsSerializable => this.ValueType.IsInterface || this.ValueType.IsAbstract ? (bool?)null : this.ValueType.IsSerializable;

        public bool IsWritable => true;

        public MeasureBase Measure => null;

        public Type PropertyType => this.ValueType;

        public object Get(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            // The cast requires a DomainObject; any other instance throws InvalidCastException
            // before the getter runs.
            return this.MakeGetter((DomainObject)instance);
        }

        public void Set(object instance, object value)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            // Looked up on the runtime type, not OwnerType, so a subclass property of that name is
            // found too; a missing or read-only one throws InvalidOperationException.
            var property = instance.GetType().GetProperty(this.Name);
            if (property == null || !property.CanWrite)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Property {0} of {1} cannot be set", this.Name, instance.GetType()));
            }

            property.SetValue(instance, value, null);
        }

        /// <summary>
        /// Writes exactly as Set does.
        /// </summary>
        public void Update(object instance, object value)
        {
            this.Set(instance, value);
        }

        private static bool IsProvider(Type type)
        {
            return typeof(IMetadataProvider).IsAssignableFrom(type);
        }
    }
}
