/*
 * Turns integer metadata tokens into runtime type and field handles, resolving them against one
 * module of the assembly that declares this class. The static constructor stores that module's
 * handle once, before either resolve method can run, and both resolve methods read the same stored
 * handle.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Media.Metadata
{
    internal class MetadataTokenResolver
    {
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) { return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }

        internal static RuntimeFieldHandle ResolveFieldHandle(int token) { return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }

        internal static ModuleHandle moduleHandle;

        internal static MetadataTokenResolver instance;

        static MetadataTokenResolver()
        {
// Index 0 takes the first entry of the array that GetModules returns for this class's assembly.
MetadataTokenResolver.moduleHandle = ((Module[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0].ModuleHandle;
        return;

        }

        internal static bool IsInstanceNull() { return MetadataTokenResolver.instance == null; }

        internal static MetadataTokenResolver GetInstance() { return MetadataTokenResolver.instance; }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }

        internal static object GetModules(object a) { return ((Assembly)a).GetModules(); }
    }
}
