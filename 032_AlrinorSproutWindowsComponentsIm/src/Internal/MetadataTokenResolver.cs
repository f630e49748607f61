/*
 * Turns integer metadata tokens into runtime type and field handles, resolved against the first
 * module of the assembly that declares this class. The static constructor stores that module's
 * handle once, before either resolver can run, and both resolvers read it. GetModules and
 * GetModuleHandle take plain object arguments and cast them to Assembly and Module.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Alrinor.Sprout.Windows.Components.Imaging.Internal
{
	internal class MetadataTokenResolver
	{
		internal static System.ModuleHandle Module;

		private static MetadataTokenResolver instance;

		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}
		internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		static MetadataTokenResolver()
		{
			// Index zero picks the first module that GetModules returns, so tokens passed to the
			// resolvers must come from that module.
			MetadataTokenResolver.Module = MetadataTokenResolver.GetModuleHandle(((object[])MetadataTokenResolver.GetModules(typeof(MetadataTokenResolver).Assembly))[0]);
		}
		internal static bool IsInstanceMissing()
		{
			return MetadataTokenResolver.instance == null;
		}

		internal static MetadataTokenResolver GetInstance()
		{
			return MetadataTokenResolver.instance;
		}

		internal static object GetModules(object a)
		{
			return ((System.Reflection.Assembly)a).GetModules();
		}
		internal static System.ModuleHandle GetModuleHandle(object a)
		{
			return ((System.Reflection.Module)a).ModuleHandle;
		}
	}
}
