namespace Alrinor.Sprout.Dom
{
    using System;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Metadata of a TOwner property of that name, without measure or constraints, whose value is
    /// read through the given getter.
    /// </summary>
    public sealed class PropertyDescriptor<TProperty, TOwner> : PropertyMetadata<TOwner, TProperty>, IPropertyMetadata
    {
        private readonly Func<TOwner, TProperty> getter;

        public PropertyDescriptor(string name, Func<TOwner, TProperty> getter)
            : base(name, null, null, null)
        {
            this.getter = getter ?? throw new ArgumentNullException(nameof(getter));
        }

        public new object Get(object instance)
        {
            return this.getter((TOwner)instance);
        }
    }
}
