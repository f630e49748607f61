/*
 * Resolves metadata tokens to runtime type and field handles within the first module of the
 * assembly that declares this class. The static constructor captures that module's handle once, so
 * every later resolve call works against the same module.
 */
using System;
using System.Reflection;

namespace Alrinor.Sprout.Dom.Internal
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle CurrentModule;

		private static object instance;

		static MetadataTokenResolver()
		{
			CurrentModule = GetModuleHandle(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly.GetModules()[0]);
		}

		/// <summary>
		/// The token is read against CurrentModule's metadata only, not against any other module.
		/// </summary>
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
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

		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}
	}
}
