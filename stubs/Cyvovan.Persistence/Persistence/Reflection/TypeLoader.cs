// Stand-in for the Cyvovan.Persistence type loader: loads a type by its assembly-qualified name, also from
// the assemblies already loaded when the exact assembly version isn't found.
using System;
using System.Linq;

namespace Cyvovan.Persistence.Reflection
{
    public static class TypeLoader
    {
        /// <summary>The type, or null when no loaded assembly holds it.</summary>
        public static Type GetType(string assemblyQualifiedName)
        {
            var type = Type.GetType(assemblyQualifiedName, false);
            if (type != null)
            {
                return type;
            }

            int comma = assemblyQualifiedName.IndexOf(',');
            string typeName = comma < 0 ? assemblyQualifiedName : assemblyQualifiedName.Substring(0, comma).Trim();
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
        }
    }
}
