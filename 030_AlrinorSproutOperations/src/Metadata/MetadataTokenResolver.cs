/*
 * Resolves metadata tokens to runtime type and field handles against the assembly that contains
 * this class. The static constructor captures a module handle once, and both resolve methods read
 * that shared handle, so tokens must belong to that module.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

namespace Alrinor.Sprout.Operations.Metadata
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class MetadataTokenResolver
	{
		static MetadataTokenResolver()
		{
			// Takes the first entry of GetModules, so tokens resolve only against that one module.
			moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
		}

		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[DebuggerHidden]
		internal static bool IsInstanceMissing()
		{
			// True until instance is assigned; nothing in this class assigns it.
			return MetadataTokenResolver.instance == null;
		}

		[DebuggerHidden]
		internal static MetadataTokenResolver GetInstance()
		{
			return MetadataTokenResolver.instance;
		}

		[DebuggerHidden]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[DebuggerHidden]
		internal static object GetModules(object assembly)
		{
			return ((System.Reflection.Assembly)assembly).GetModules();
		}

		[DebuggerHidden]
		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}

		internal static ModuleHandle moduleHandle;

		internal static MetadataTokenResolver instance;
	}
}
