/*
 * Resolves metadata tokens to runtime type and field handles within the module that declares
 * ModuleResolver, whose handle the static constructor captures once, before any member runs;
 * StubHelper.Reset has an empty body.
 */
namespace Common.Placeholders
{
    internal class StubHelper
    {
        private static bool isReset;

        internal static void Reset()
        {
        }
    }
}
namespace Common.Runtime
{
    using System;

    internal class ModuleResolver
    {
        internal static System.ModuleHandle CurrentModuleHandle;
        private static object instance;

        internal static RuntimeTypeHandle TypeHandleFromToken(int token)
        {
            return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle FieldHandleFromToken(int token)
        {
            return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static ModuleResolver()
        {
            // Takes the first module that GetModules returns for this class's assembly, so both
            // token lookups read that module's metadata.
            CurrentModuleHandle = ((System.Reflection.Module[])GetAssemblyModules(TypeFromHandle(typeof(ModuleResolver).TypeHandle).Assembly))[0].ModuleHandle;
        }

        internal static bool HasNoInstance()
        {
            return instance == null;
        }

        internal static ModuleResolver GetInstance()
        {
            // Returns null while HasNoInstance is true, because casting a null reference succeeds.
            return (ModuleResolver)instance;
        }

        internal static Type TypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        internal static object GetAssemblyModules(object a)
        {
            return ((System.Reflection.Assembly)a).GetModules();
        }
    }
}
