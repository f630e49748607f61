/*
 * Turns integer metadata tokens into runtime type handles and field handles, resolving them
 * against the first module of this class's own assembly.
 */
namespace MetadataTokens
{
	internal class MetadataTokenResolver
	{
		internal static System.RuntimeTypeHandle GetTypeHandle(int token)
		{
			return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static System.RuntimeFieldHandle GetFieldHandle(int token)
		{
			return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// This is set once when the type initializes, so both lookups use the same module handle.
		/// </summary>
		internal static System.ModuleHandle CurrentModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
