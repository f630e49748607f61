/*
 * Turns metadata tokens into runtime type and field handles, resolved against the first module of
 * the assembly that holds this class.
 */
using System;
using System.Reflection;
namespace RuntimeSupport
{
    internal class MetadataTokenResolver
    {
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataTokenResolver.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return MetadataTokenResolver.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Set by the type initializer before either method can read it; index 0 takes the
        /// assembly's first module.
        /// </summary>
        internal static ModuleHandle CurrentModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
