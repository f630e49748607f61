/*
 * Resolves metadata tokens to runtime type and field handles against the module of the assembly
 * that contains this class. The static constructor stores that module's handle once, before any
 * static member runs, so both resolver methods can use it. The helper methods wrap reflection
 * calls that take object-typed arguments.
 */
using System;
using System.Reflection;

namespace TokenResolution
{
	internal class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		private static MetadataTokenResolver instance;

		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		static MetadataTokenResolver()
		{
			// The loop runs case 1 exactly once: it takes the first module returned for this
			// assembly and stores its handle, then case 0 leaves the loop.
			int num = 1;
			while (true)
			{
				switch (num)
				{
				case 0:
					break;
				case 1:
					moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
					num = 0;
					continue;
				default:
					return;
				}
				break;
			}
		}

		/// <summary>
		/// Reports whether the static instance field is still null.
		/// </summary>
		internal static bool HasNoInstance()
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
