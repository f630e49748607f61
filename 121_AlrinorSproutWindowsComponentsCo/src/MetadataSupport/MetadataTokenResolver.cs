/*
 * Resolves metadata tokens into runtime type and field handles against one module of this class's
 * assembly. The static constructor runs before any static member is used, fetches that assembly's
 * modules and caches the first one's handle in CurrentModule, which both resolve methods then
 * read.
 */
using System;

namespace MetadataSupport
{
    internal class MetadataTokenResolver
    {
        internal static System.ModuleHandle CurrentModule;

        private static MetadataTokenResolver instance;

        /// <summary>
        /// A token that does not resolve in CurrentModule makes the ModuleHandle call throw.
        /// </summary>
        internal static System.RuntimeTypeHandle ResolveTypeHandle(Int32 token)
        {
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static System.RuntimeFieldHandle ResolveFieldHandle(Int32 token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        public MetadataTokenResolver()
        {
        }

        static MetadataTokenResolver()
        {
            // Index 0 takes the first module GetModules returns, so tokens from any other module
            // of a multi-module assembly are not resolved here.
            CurrentModule = MetadataTokenResolver.GetModuleHandle(((Object[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        internal static Boolean IsInstanceMissing()
        {
            return instance == null;
        }

        internal static MetadataTokenResolver GetInstance()
        {
            return instance;
        }

        internal static Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static Object GetModules(Object assembly)
        {
            return ((System.Reflection.Assembly)assembly).GetModules();
        }

        internal static System.ModuleHandle GetModuleHandle(Object module)
        {
            return ((System.Reflection.Module)module).ModuleHandle;
        }
    }
}
