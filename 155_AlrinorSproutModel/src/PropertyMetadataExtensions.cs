/*
 * Answers whether a property's declared type is a list, a dictionary or a collection, by testing
 * both the non-generic and the generic form of that interface.
 */
namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// What kind of collection a property holds, by its declared type.
    /// </summary>
    public static class PropertyMetadataExtensions
    {
        public static bool IsList(this IPropertyMetadata property)
        {
            return Implements(property, typeof(IList), typeof(IList<>));
        }

        public static bool IsDictionary(this IPropertyMetadata property)
        {
            return Implements(property, typeof(IDictionary), typeof(IDictionary<,>));
        }

        public static bool IsCollection(this IPropertyMetadata property)
        {
            return Implements(property, typeof(ICollection), typeof(ICollection<>));
        }

        /// <summary>
        /// A non-generic match is found with IsAssignableFrom. For the generic form the type itself
        /// is tested too, because a property declared as IList&lt;int&gt; does not list
        /// IList&lt;int&gt; among its own GetInterfaces and does not implement IList. A null
        /// property throws ArgumentNullException.
        /// </summary>
        private static bool Implements(IPropertyMetadata property, Type plainInterface, Type genericInterface)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            var type = property.PropertyType;
            return plainInterface.IsAssignableFrom(type)
                || new[] { type }.Concat(type.GetInterfaces()).Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == genericInterface);
        }
    }
}
