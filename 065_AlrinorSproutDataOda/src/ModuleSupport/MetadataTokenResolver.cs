/*
 * Resolves integer metadata tokens into runtime type and field handles through one shared module
 * handle.
 */
using System;

namespace ModuleSupport
{
	internal class MetadataTokenResolver
	{
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Both resolvers read this handle, so a token must belong to the first module of this
		/// assembly.
		/// </summary>
		internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
