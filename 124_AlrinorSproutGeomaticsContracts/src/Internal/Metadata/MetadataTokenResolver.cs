/*
 * Turns integer metadata tokens into runtime type and field handles for this assembly's module.
 * The static constructor stores that module's handle in CurrentModule once, and both resolve
 * methods read it.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Geomatics.Contracts.Internal.Metadata
{
	// Token: 0x02000004 RID: 4
	internal class MetadataTokenResolver
	{
		static MetadataTokenResolver()
		{
			// Walks type to assembly to modules to handle; index 0 takes the first module
			// GetModules returns, so tokens resolve only against that module.
			MetadataTokenResolver.CurrentModule = MetadataTokenResolver.GetModuleHandle(((object[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
		}

		// Token: 0x06000005 RID: 5 RVA: 0x00002DB0 File Offset: 0x00000FB0
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		// Token: 0x06000006 RID: 6 RVA: 0x00002DD0 File Offset: 0x00000FD0
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool IsInstanceMissing()
		{
			return MetadataTokenResolver.instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			// Casting null yields null, so this returns null whenever IsInstanceMissing is true.
			return (MetadataTokenResolver)MetadataTokenResolver.instance;
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}

		// Token: 0x04000004 RID: 4
		internal static ModuleHandle CurrentModule;

		// Token: 0x04000005 RID: 5
		private static object instance;
	}
}
