/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each token against
 * the first module of the assembly that holds this class, which the static constructor captures
 * once.
 */
using System;
using System.Reflection;

namespace RuntimeHandles
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;
		internal static MetadataTokenResolver instance;

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Runs before the first static member access, so both token lookups see the module handle
		/// already set.
		/// </summary>
		static MetadataTokenResolver()
		{
			moduleHandle = GetModuleHandle(typeof(MetadataTokenResolver).Assembly.GetModules()[0]);
		}

		internal static bool IsInstanceMissing()
		{
			return instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return instance;
		}

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}
	}
}
