namespace Alrinor.Sprout.Model
{
    using System;

    /// <summary>
    /// One property whose value differs between an old and a new object.
    /// </summary>
    public sealed class ModifiedProperty
    {
        public ModifiedProperty(IPropertyMetadata property, object oldValue, object newValue)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            this.Property = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public IPropertyMetadata Property { get; }

        public object OldValue { get; }

        public object NewValue { get; set; }

        public override string ToString()
        {
            return this.Property.InterfaceType?.Name + "." + this.Property.Name;
        }
    }
}
