/*
 * Primitive is checked before collection, so a type that passes both tests is read as a primitive;
 * everything else is content, filled property by property.
 */
using System;

namespace Telerik.Reporting.Xml
{
    internal static class TypeMapper
    {
        public static TypeMapping GetTypeMapping(Type type)
        {
            if (TypeHelper.IsPrimitiveType(type))
            {
                return TypeMapping.Primitive;
            }
            if (TypeHelper.IsCollection(type))
            {
                return TypeMapping.Collection;
            }

            return TypeMapping.Content;
        }
    }
}
