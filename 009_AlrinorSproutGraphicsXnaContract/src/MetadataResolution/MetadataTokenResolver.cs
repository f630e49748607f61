/*
 * Resolves integer metadata tokens to runtime type and field handles within the first module of
 * the assembly that contains this class. The static constructor stores that module's handle once,
 * before any resolve call runs, so every lookup uses the same module.
 */
namespace MetadataResolution {
  using System;
  using System.Reflection;

  internal class MetadataTokenResolver {
    internal static ModuleHandle moduleHandle;
    private static Object instance;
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
      // Takes index zero of the assembly's module array; the helper methods below do the casts
      // from Object.
      moduleHandle = GetModuleHandle(((Object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
    }

    internal static bool HasNoInstance()
    {
      return instance == null;
    }

    internal static MetadataTokenResolver GetInstance()
    {
      return (MetadataTokenResolver)instance;
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
      return Type.GetTypeFromHandle(handle);
    }

    internal static Object GetModules(Object assembly)
    {
      return ((Assembly)assembly).GetModules();
    }

    internal static ModuleHandle GetModuleHandle(Object module)
    {
      return ((Module)module).ModuleHandle;
    }
  }
}
