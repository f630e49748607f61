namespace MetadataResolution
{
    using System;
    using System.Reflection;
    
    
    internal class MetadataTokenResolver
    {
        
        internal static ModuleHandle moduleHandle;
        
        internal static MetadataTokenResolver instance;
        
        static MetadataTokenResolver()
        {
            // The first module of this assembly is assumed to be the one whose tokens callers pass
            // in; an assembly always has at least one module, so index zero exists.
            Module[] modules = (Module[])GetModules(typeof(MetadataTokenResolver).Assembly);
            MetadataTokenResolver.moduleHandle = GetModuleHandle(modules[0]);
        }
        
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // The token must belong to the module captured at type initialization; a token from
            // another module resolves wrongly or throws.
            return MetadataTokenResolver.moduleHandle.ResolveTypeHandle(token);
        }
        
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return MetadataTokenResolver.moduleHandle.ResolveFieldHandle(token);
        }

        internal static bool IsInstanceMissing()
        {
            // Nothing in this class assigns instance, so it stays null unless set elsewhere.
            return instance == null;
        }

        internal static MetadataTokenResolver GetInstance()
        {
            return instance;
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
