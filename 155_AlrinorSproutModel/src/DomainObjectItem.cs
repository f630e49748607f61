namespace Alrinor.Sprout.Model
{
    using System.Collections;

    /// <summary>
    /// One metadata provider met while flattening a domain object: the property and owner it was
    /// read from and its index in a collection (-1 if none). A consumer may replace Value; the
    /// walk then goes on with the replacement.
    /// </summary>
    public sealed class DomainObjectItem<T>
        where T : class, IMetadataProvider
    {
        public DomainObjectItem(IPropertyMetadata property, IMetadataProvider instance, T value, int index)
        {
            this.Property = property;
            this.Instance = instance;
            this.Value = value;
            this.Index = index;
        }

        public IPropertyMetadata Property { get; }

        public IMetadataProvider Instance { get; }

        public T Value { get; set; }

        public int Index { get; }

        /// <summary>
        /// Puts the value in the slot this item was read from: the list element at Index, or else
        /// the property of Instance.
        /// </summary>
        public void SetValue(T value)
        {
            if (this.Index >= 0 && this.Property.Get(this.Instance) is IList list)
            {
                list[this.Index] = value;
            }
            else
            {
                this.Property.Set(this.Instance, value);
            }

            this.Value = value;
        }
    }
}
