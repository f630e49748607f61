/*
 * Turns metadata tokens of this assembly into runtime type and field handles, using one module
 * handle that the static constructor takes on first use of the provider. Both lookups read tokens
 * against that single module, and the initializer beside it does nothing when called.
 */
using System;
using System.Runtime;
using System.Reflection;
using System.Runtime.Remoting;
using ModuleMetadata;

namespace ModuleStartup
{
    class ModuleInitializer
    {
        volatile static bool initialized;
        static internal void Initialize()
        {
        }
    }
}
namespace ModuleMetadata
{
    internal class ModuleHandleProvider
    {
        internal static System.ModuleHandle moduleHandle;
        internal static global::ModuleMetadata.ModuleHandleProvider instance;

        /// <summary>
        /// The token is resolved only within the captured module, so a token that is not valid
        /// there makes the call throw.
        /// </summary>
        internal static System.RuntimeTypeHandle GetTypeHandle (int token)
        {
        return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static System.RuntimeFieldHandle GetFieldHandle (int token)
        {
        return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static ModuleHandleProvider ()
        {
            // Static constructors run before any static member is used, so moduleHandle is set
            // before either lookup runs; index 0 takes the first module that GetModules returns.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(global::ModuleMetadata.ModuleHandleProvider).TypeHandle).Assembly))[0]);
        }

        internal static bool IsInstanceNull(){return instance==null;}
        internal static global::ModuleMetadata.ModuleHandleProvider GetInstance(){return instance;}
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle a){return System.Type.GetTypeFromHandle(a);}
        /// <summary>
        /// The object arguments are cast back, so passing anything but an Assembly here, or a
        /// Module to GetModuleHandle, throws InvalidCastException.
        /// </summary>
        internal static object GetModules(object a){return ((System.Reflection.Assembly)a).GetModules();}
        internal static System.ModuleHandle GetModuleHandle(object a){return ((System.Reflection.Module)a).ModuleHandle;}
    }
}
