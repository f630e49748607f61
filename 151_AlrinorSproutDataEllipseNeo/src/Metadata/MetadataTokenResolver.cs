/*
 * Turns integer metadata tokens into runtime type and field handles, resolved against the first
 * module of the assembly that holds this class. The static constructor captures that module's
 * handle once, before any resolve call runs, so every lookup shares the same handle.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Data.EllipseNeo.Metadata
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		internal static MetadataTokenResolver instance;

		static MetadataTokenResolver()
		{
			// Metadata tokens are scoped to one module, so lookups only fit tokens taken from this
			// first module.
			moduleHandle = GetModuleHandle(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly.GetModules()[0]);
		}

		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool IsInstanceMissing()
		{
			return instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return instance;
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((System.Reflection.Module)module).ModuleHandle;
		}
	}
}
