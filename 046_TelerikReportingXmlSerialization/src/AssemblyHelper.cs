/*
 * Returns all types of an assembly. When loading some of them throws ReflectionTypeLoadException,
 * it falls back to the exception's Types array, whose entries for failed types are null, and keeps
 * only the non-null ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telerik.Reporting.XmlSerialization
{
    /// <summary>
    /// Lists the types of an assembly, skipping those that cannot be loaded.
    /// </summary>
    static class AssemblyHelper
    {
        public static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                List<Type> loaded = new List<Type>();
                foreach (Type type in ex.Types)
                {
                    if (type != null)
                    {
                        loaded.Add(type);
                    }
                }

                return loaded;
            }
        }
    }
}
