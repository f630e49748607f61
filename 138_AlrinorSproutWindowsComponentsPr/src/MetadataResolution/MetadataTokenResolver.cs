/*
 * Turns integer metadata tokens into runtime type and field handles by resolving them against one
 * cached module handle. The static constructor fills that cache from the first module of the
 * assembly that contains this class, so every token passed in must come from that module's
 * metadata.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace MetadataResolution
{
	internal class MetadataTokenResolver
	{
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Runs before any static member is used, so both resolve methods read an already set
		/// handle. Index 0 takes the first module the assembly reports.
		/// </summary>
		static MetadataTokenResolver()
		{
			MetadataTokenResolver.CurrentModuleHandle = MetadataTokenResolver.GetModuleHandle(MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly)[0]);
		}

		internal static bool IsInstanceNull()
		{
			return MetadataTokenResolver.Instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return MetadataTokenResolver.Instance;
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static Module[] GetModules(Assembly assembly)
		{
			return assembly.GetModules();
		}

		internal static ModuleHandle GetModuleHandle(Module module)
		{
			return module.ModuleHandle;
		}

		internal static ModuleHandle CurrentModuleHandle;

		internal static MetadataTokenResolver Instance;
	}
}
