namespace MetadataSupport
{
	using System;
	using System.Reflection;

	internal class MetadataTokenResolver
	{
		internal static ModuleHandle module;

		private static object instance;

		static MetadataTokenResolver()
		{
			// Tokens are resolved only against the first module of this class's own assembly,
			// captured once before any member runs.
			MetadataTokenResolver.module = MetadataTokenResolver.GetModuleHandle(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly.GetModules()[0]);
		}

		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token must come from that module's metadata; a token from elsewhere will not
			// resolve.
			return MetadataTokenResolver.module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		internal static bool IsInstanceMissing()
		{
			return MetadataTokenResolver.instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			// Returns null while IsInstanceMissing reports true.
			return (MetadataTokenResolver)MetadataTokenResolver.instance;
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		internal static ModuleHandle GetModuleHandle(object a)
		{
			return ((Module)a).ModuleHandle;
		}
	}
}
