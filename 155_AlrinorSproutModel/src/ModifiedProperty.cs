namespace Alrinor.Sprout.Model
{
    using System;

    /// <summary>
    /// One property whose value differs between an old and a new object. Stored (in an operation's
    /// audit log entry) by its owner type and name; the metadata is found again when read back.
    /// </summary>
    public sealed class ModifiedProperty
    {
        public ModifiedProperty(IPropertyMetadata property, object oldValue, object newValue)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            this.property = property;
            this.owner = property.InterfaceType.AssemblyQualifiedName;
            this.name = property.Name;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        [NonSerialized]
        private IPropertyMetadata property;
        private readonly string owner;
        private readonly string name;

        public IPropertyMetadata Property => this.property
            ?? (this.property = TypeMetadataProvider.Instance.GetMetadataForType(Type.GetType(this.owner, true)).Properties[this.name]);

        public object OldValue { get; }

        public object NewValue { get; set; }

        public override string ToString()
        {
            return this.Property.InterfaceType?.Name + "." + this.Property.Name;
        }
    }
}
