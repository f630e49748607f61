/*
 * Classifies types for the XML reader into primitives and collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Reporting.Xml
{
    internal static class TypeHelper
    {
        public static bool IsPrimitiveType(Type type)
        {
            // Besides CLR primitives, enums, string, Guid and DateTime count as primitive here.
            return type.IsEnum || type.IsPrimitive || type == typeof(string) || type == typeof(Guid) || type == typeof(DateTime);
        }

        public static bool IsCollection(Type type)
        {
            // A type is a collection when it implements non-generic ICollection or any
            // ICollection<T>, such as List<int> or HashSet<string>.
            return typeof(ICollection).IsAssignableFrom(type) || IsTypeAGenericCollection(type);
        }

        private static bool IsTypeAGenericCollection(Type type)
        {
            bool isGeneric = type.IsGenericType;
            // Covers the case where the type itself is ICollection<T>, which GetInterfaces does
            // not list.
            if (isGeneric && type.GetGenericTypeDefinition() == typeof(ICollection<>))
            {
                return true;
            }

            foreach (Type interfaceType in type.GetInterfaces())
            {
                if (interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == typeof(ICollection<>))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
