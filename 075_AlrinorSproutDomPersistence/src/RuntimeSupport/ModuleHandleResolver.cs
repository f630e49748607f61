namespace RuntimeSupport
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Class ModuleHandleResolver.
    /// Resolves runtime handles from metadata tokens of the containing module.
    /// </summary>
    internal class ModuleHandleResolver
    {
        /// <summary>
        /// The module handle
        /// </summary>
        internal static ModuleHandle moduleHandle;

        /// <summary>
        /// The shared instance
        /// </summary>
        internal static ModuleHandleResolver instance;

        /// <summary>
        /// Resolves a type handle from a metadata token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>The type handle.</returns>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Goes through the static module handle, which the static constructor sets before this
            // method first runs, so the token is read in that module's metadata.
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Resolves a field handle from a metadata token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>The field handle.</returns>
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Initializes the <see cref="ModuleHandleResolver" /> class.
        /// </summary>
        static ModuleHandleResolver()
        {
            // Resolves the handle from this class's own assembly, so tokens passed to the resolve
            // methods must come from that assembly's first module; index 0 assumes the assembly
            // has at least one module.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(ModuleHandleResolver).TypeHandle).Assembly))[0]);
        }

        /// <summary>
        /// Determines whether the shared instance is missing.
        /// </summary>
        /// <returns><c>true</c> if no instance is set, <c>false</c> otherwise.</returns>
        internal static bool IsInstanceMissing()
        {
            // True until some caller assigns the field; nothing in this class ever sets it.
            return (instance == null);
        }

        /// <summary>
        /// Gets the shared instance.
        /// </summary>
        /// <returns>The shared instance.</returns>
        internal static ModuleHandleResolver GetInstance()
        {
            // May return null, since this class never assigns the field; check IsInstanceMissing
            // first.
            return instance;
        }

        /// <summary>
        /// Gets the type from a type handle.
        /// </summary>
        /// <param name="handle">The type handle.</param>
        /// <returns>The type.</returns>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Gets the modules of an assembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>The modules of the assembly.</returns>
        internal static object GetModules(object assembly)
        {
            // Returns the array as object; the caller casts it back to object[] before indexing.
            return ((Assembly)assembly).GetModules();
        }

        /// <summary>
        /// Gets the handle of a module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns>The module handle.</returns>
        internal static ModuleHandle GetModuleHandle(object module)
        {
            return ((Module)module).ModuleHandle;
        }
    }
}
