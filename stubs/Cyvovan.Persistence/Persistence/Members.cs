// Stand-in helper of Cyvovan.Persistence: the stored fields of a type and instance creation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Cyvovan.Persistence
{
    internal static class Members
    {
        /// <summary>Instance fields of the type and its bases, most derived first; delegates and
        /// [NonSerialized] fields are not stored.</summary>
        internal static IList<FieldInfo> GetFields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType) && fields.All(g => g.Name != f.Name)));
            }

            return fields;
        }

        internal static object CreateInstance(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : FormatterServices.GetUninitializedObject(type);
        }
    }
}
