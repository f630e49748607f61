/*
 * Resolves runtime type and field handles from integer metadata tokens against the module this
 * class itself lives in. The static constructor takes this type's assembly, picks the first entry
 * returned by GetModules and caches its ModuleHandle. GetTypeHandle and GetFieldHandle then look
 * tokens up in that cached handle. The small static helpers only cast their object argument and
 * forward to the matching reflection call, and RuntimeInitializer.Initialize has an empty body.
 */
using System;
namespace ModuleBootstrap{internal class RuntimeInitializer{static bool initialized=false;internal static void Initialize(){}}}
namespace ModuleMetadata{
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ModuleBootstrap;
internal class MetadataTokenResolver
{
    public MetadataTokenResolver()
    {
    }

    internal static ModuleHandle moduleHandle;

    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
        return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    internal static RuntimeFieldHandle GetFieldHandle(int token)
    {
        return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }
        static MetadataTokenResolver()
        {
            // Runs once before any static member is used, so moduleHandle is set before either
            // lookup; index 0 is the first module GetModules returns.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }
        private static MetadataTokenResolver instance;internal static bool IsInstanceNull() {
            return instance == null;
        }


internal static MetadataTokenResolver GetInstance()
{
    return instance;
}

internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
{
    return Type.GetTypeFromHandle(a);
}

internal static object GetModules(object a)
{
    return ((Assembly)a).GetModules();
}

internal static ModuleHandle GetModuleHandle(object a)
{
    return ((Module)a).ModuleHandle;
}
}
}
