namespace AssemblyResolution
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Resolves the assemblies that the runtime does not find from a given folder.
    /// </summary>
    internal static class AssemblyResolver
    {
        internal static void Register(string directory)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string path = Path.Combine(directory, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }
    }
}
