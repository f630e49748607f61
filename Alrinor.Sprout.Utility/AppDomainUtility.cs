namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Looks at the assemblies loaded into the current application domain.
    /// </summary>
    public static class AppDomainUtility
    {
        /// <summary>
        /// The types of every loaded assembly; of an assembly whose types cannot all be loaded,
        /// those that can.
        /// </summary>
        public static IEnumerable<Type> GetAllTypesFromAllLoadedAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(GetLoadableTypes);
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
