/*
 * Wraps another property metadata object and forwards every member to it unchanged, so a derived
 * class can override just the members it needs to alter while the rest keep the wrapped object's
 * behaviour. The wrapped object is set once in the constructor and used for the wrapper's whole
 * lifetime.
 */
namespace Alrinor.Sprout.Model
{
    using Constraints;
    using Measures;
    using System;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class DelegatingPropertyMetadata : IPropertyMetadata
    {
        private readonly IPropertyMetadata inner;

        public DelegatingPropertyMetadata(IPropertyMetadata inner)
        {
            // Rejecting null here means none of the forwarding members below has to check the
            // wrapped object.
            if (inner == null)
            {
                throw new ArgumentNullException(nameof(inner));
            }

            this.inner = inner;
        }

        public virtual ICheckedConstraints CheckedConstraints => inner.CheckedConstraints;

        public virtual IEnforcedConstraints EnforcedConstraints => inner.EnforcedConstraints;

        public virtual Type InterfaceType => inner.InterfaceType;

        public virtual bool IsDictionaryMetadataProvider => inner.IsDictionaryMetadataProvider;

        public virtual bool IsEnumerable => inner.IsEnumerable;

        public virtual bool IsArray => inner.IsArray;

        public virtual bool IsEnumerableMetadataProvider => inner.IsEnumerableMetadataProvider;

        public virtual bool IsImmutable => inner.IsImmutable;

        public virtual bool IsMetadataProvider => inner.IsMetadataProvider;

        public virtual bool? IsSerializable => inner.IsSerializable;

        public virtual bool IsWritable => inner.IsWritable;

        public virtual MeasureBase Measure => inner.Measure;

        public virtual string Name => inner.Name;

        public virtual Type PropertyType => inner.PropertyType;

        /// <summary>
        /// Reads, writes and updates hand the instance and value straight through, so overriding
        /// Name or Measure in a subclass does not change which property is actually accessed.
        /// </summary>
        public virtual object Get(object instance)
        {
            return this.inner.Get(instance);
        }

        public virtual void Set(object instance, object value)
        {
            this.inner.Set(instance, value);
        }

        public virtual void Update(object instance, object value)
        {
            this.inner.Update(instance, value);
        }
    }
}
