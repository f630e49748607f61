namespace Alrinor.Sprout.Model
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Helpers called on domain object items.
    /// </summary>
    public static class DomainObjectItemExtensions
    {
        /// <summary>
        /// Sets the value through the property's setter, a non-public one included, as for an
        /// immutable property; returns false when the property cannot be set.
        /// </summary>
        public static bool TryForceSetValue<T>(this DomainObjectItem<T> item, T value) where T : class, IMetadataProvider
        {
            try
            {
                item.SetValue(value);
                return true;
            }
            catch (Exception e) when (e is InvalidOperationException || e is TargetInvocationException || e is ArgumentException)
            {
                return false;
            }
        }
    }
}
