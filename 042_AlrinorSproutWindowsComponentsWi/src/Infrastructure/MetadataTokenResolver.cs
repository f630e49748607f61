/*
 * Turns integer metadata tokens into runtime type and field handles. It resolves them against the
 * first module of the assembly that declares this class. The static constructor captures that
 * module's handle once, before any resolve call can run, and both resolvers read that shared
 * handle.
 */
using System;
using System.Reflection;

#pragma warning disable 1591
namespace Alrinor.Sprout.Windows.Components.Wizards.Infrastructure
{
    internal class MetadataTokenResolver
    {
        internal static ModuleHandle moduleHandle;
        private static MetadataTokenResolver instance = null;
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static MetadataTokenResolver()
        {
            // Takes index 0 of the assembly's module array, so a token from any other module is
            // looked up in this first module instead.
            moduleHandle = GetModuleHandle(((object[])GetModules(typeof(MetadataTokenResolver).Assembly))[0]);
        }

        public MetadataTokenResolver()
        {
        }
        internal static bool IsInstanceMissing()
        {
            return MetadataTokenResolver.instance == null;
        }
        internal static MetadataTokenResolver GetInstance()
        {
            return MetadataTokenResolver.instance;
        }

        internal static object GetModules(object assembly)
        {
            return ((System.Reflection.Assembly)assembly).GetModules();
        }

        internal static ModuleHandle GetModuleHandle(object module)
        {
            return ((System.Reflection.Module)module).ModuleHandle;
        }
    }
}

#pragma warning restore 1591
