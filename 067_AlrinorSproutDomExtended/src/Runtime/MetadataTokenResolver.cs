/*
 * Resolves metadata tokens to runtime type and field handles within the first module of this
 * assembly, which the static constructor captures once before any resolver method runs; Instance
 * is reached through two accessors.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Runtime
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle CurrentModule;

		internal static MetadataTokenResolver Instance;

		static MetadataTokenResolver()
		{
			// GetModules returns object, so its result is cast back to Module[] before taking
			// index 0.
			MetadataTokenResolver.CurrentModule = ((Module[])MetadataTokenResolver.GetModules(typeof(MetadataTokenResolver).Assembly))[0].ModuleHandle;
		}

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// The token is looked up in CurrentModule's metadata, so it must come from that
			// module.
			return MetadataTokenResolver.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataTokenResolver.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool IsInstanceMissing()
		{
			return MetadataTokenResolver.Instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return MetadataTokenResolver.Instance;
		}

		internal static object GetModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}
	}
}
