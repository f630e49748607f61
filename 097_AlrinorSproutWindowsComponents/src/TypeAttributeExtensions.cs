using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Reads marker attributes of view model types (e.g. ForceMultiContextMenuAttribute).
    /// </summary>
    internal static class TypeAttributeExtensions
    {
        /// <summary>
        /// The attributes of the type of kind T, inherited ones included.
        /// </summary>
        public static IEnumerable<T> GetAttributes<T>(this Type type) where T : Attribute
        {
            return type.GetCustomAttributes(typeof(T), true).Cast<T>();
        }
    }
}
