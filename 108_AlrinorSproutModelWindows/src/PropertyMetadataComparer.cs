namespace Alrinor.Sprout.Model.Windows
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Takes two property metadata for the same when they describe the property of one name and type
    /// on the same interface, whichever metadata instance describes it.
    /// </summary>
    public sealed class PropertyMetadataComparer : IEqualityComparer<IPropertyMetadata>
    {
        public static readonly PropertyMetadataComparer Instance = new PropertyMetadataComparer();

        private PropertyMetadataComparer()
        {
        }

        public bool Equals(IPropertyMetadata x, IPropertyMetadata y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            return x.InterfaceType == y.InterfaceType && x.PropertyType == y.PropertyType && string.Equals(x.Name, y.Name, StringComparison.Ordinal);
        }

        public int GetHashCode(IPropertyMetadata obj)
        {
            return obj is null ? 0 : (obj.InterfaceType?.GetHashCode() ?? 0) ^ StringComparer.Ordinal.GetHashCode(obj.Name ?? string.Empty);
        }
    }
}
