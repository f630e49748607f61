/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each against the
 * first module of the assembly holding this class.
 */
namespace MetadataSupport
{
	internal class ModuleTokenResolver
	{
		internal static global::System.ModuleHandle moduleHandle;

		internal static object instance;

		internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static global::System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Runs before any static member is used, so moduleHandle is set from index 0 of GetModules
		/// before any token is resolved.
		/// </summary>
		static ModuleTokenResolver()
		{
			moduleHandle = GetModuleHandle(((object[])GetModules(typeof(ModuleTokenResolver).Assembly))[0]);
		}

		internal static bool HasNoInstance()
		{
			return instance == null;
		}

		/// <summary>
		/// Casts the shared instance field, so it returns null while HasNoInstance is true.
		/// </summary>
		internal static ModuleTokenResolver GetInstance()
		{
			return (ModuleTokenResolver)instance;
		}

		internal static object GetModules(object assembly)
		{
			return ((global::System.Reflection.Assembly)assembly).GetModules();
		}

		internal static global::System.ModuleHandle GetModuleHandle(object module)
		{
			return ((global::System.Reflection.Module)module).ModuleHandle;
		}
	}
}
