/*
 * Resolves metadata tokens into runtime type and field handles using the first module of the
 * assembly that declares this class. The static constructor stores that module's handle once, and
 * both lookups reuse it.
 */
using System;
using System.Reflection;

namespace TokenResolution
{
	internal class ModuleTokenResolver
	{
		internal static ModuleHandle CurrentModuleHandle;

		internal static object CachedInstance;

		static ModuleTokenResolver()
		{
			// Index 0 is the first module GetModules returns. Every loaded assembly has at least
			// its manifest module.
			ModuleTokenResolver.CurrentModuleHandle = ModuleTokenResolver.GetModuleHandle(((object[])ModuleTokenResolver.GetAssemblyModules(typeof(ModuleTokenResolver).Assembly))[0]);
		}

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return ModuleTokenResolver.CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return ModuleTokenResolver.CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool IsInstanceMissing()
		{
			return ModuleTokenResolver.CachedInstance == null;
		}

		internal static ModuleTokenResolver GetCachedInstance()
		{
			// Returns null when nothing is stored. Throws InvalidCastException if the stored
			// object is of another type.
			return (ModuleTokenResolver)ModuleTokenResolver.CachedInstance;
		}

		internal static object GetAssemblyModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}
	}
}
