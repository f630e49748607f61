/*
 * Resolves integer metadata tokens into runtime type and field handles, looked up in the module
 * that declares this class. The static constructor finds that module once, as the first module of
 * the declaring assembly, and caches its handle in currentModule. Both resolve methods read that
 * cached handle.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Alrinor.Sprout.Reporting.Metadata
{
	internal class ModuleTokenResolver
	{
		internal static ModuleHandle currentModule;

		internal static ModuleTokenResolver instance;

		[SuppressMessage("Style", "IDE1006: Naming rule violation", Justification = "<Pending>")]
		[DebuggerStepThrough]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return currentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[DebuggerStepThrough]
		[SuppressMessage("Style", "IDE1006: Naming rule violation", Justification = "<Pending>")]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return currentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// The runtime runs this before any static member is used, so currentModule is always set
		/// before either resolve method reads it.
		/// </summary>
		static ModuleTokenResolver()
		{
			currentModule = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(ModuleTokenResolver).TypeHandle).Assembly))[0]);
		}

		internal static bool IsInstanceMissing()
		{
			return instance == null;
		}

		internal static ModuleTokenResolver GetInstance()
		{
			return instance;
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
	}
}
