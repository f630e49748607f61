/*
 * Turns metadata tokens into runtime type and field handles, reading them against a module of this
 * class's own assembly. The static constructor stores that module's handle before any static
 * member runs, so each resolver call uses the same module.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace MetadataSupport
{
	internal class TokenResolver
	{
		internal static ModuleHandle moduleHandle;
		private static object instance;
		public TokenResolver()
		{
		}
		internal static bool IsInstanceNull()
		{
			return TokenResolver.instance == null;
		}
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return TokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return TokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}
		internal static TokenResolver GetInstance()
		{
			return (TokenResolver)TokenResolver.instance;
		}
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}
		internal static object GetModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}
		static TokenResolver()
		{
			// Takes element zero of the assembly's modules array, so tokens given to the resolvers
			// are read against that module only.
			TokenResolver.moduleHandle = ((Module)((Array)TokenResolver.GetModules(TokenResolver.GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly)).GetValue(0L)).ModuleHandle;
		}
	}
}
