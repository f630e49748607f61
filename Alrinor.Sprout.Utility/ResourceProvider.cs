/*
 * Looks up display strings by key and falls back to the key itself whenever no text can be found.
 * A string can come from an explicit ResourceManager or from the Properties.Resources resource of
 * the assembly that defines a type. The manager for each assembly is found once and cached for the
 * rest of the process.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// Display strings looked up by key, in a given resource manager or in the Properties.Resources
    /// of the assembly that defines a type; a key without an entry is returned as it is.
    /// </summary>
    public static class ResourceProvider
    {
        private const string ResourcesSuffix = ".Properties.Resources.resources";

        /// <summary>
        /// Shared by all threads. Assemblies without such a resource are cached with a null
        /// manager, so they are searched only once, and their keys come back unchanged.
        /// </summary>
        private static readonly ConcurrentDictionary<Assembly, ResourceManager> ResourceManagers = new ConcurrentDictionary<Assembly, ResourceManager>();

        public static string GetResourceStringByType(this string key, Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // A null key also comes back as null. GetOrAdd may run FindResources more than once
            // for an assembly under contention, but only one result is stored.
            return GetResourceString(key, ResourceManagers.GetOrAdd(type.Assembly, FindResources));
        }

        public static string GetResourceString(string key, ResourceManager resourceManager)
        {
            // An empty key, a null key or a null manager returns the key as it is, without a
            // lookup.
            if (string.IsNullOrEmpty(key) || resourceManager == null)
            {
                return key;
            }

            string text = null;
            try
            {
                // Looks up the text for the current UI culture. A missing resource file comes back
                // as the key through the catch below; other exceptions from GetString reach the
                // caller.
                text = resourceManager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
            }

            // Empty text counts as missing, so the key is returned then as well.
            return string.IsNullOrEmpty(text) ? key : text;
        }

        private static ResourceManager FindResources(Assembly assembly)
        {
            // Takes the first manifest resource name with this suffix, in the order the assembly
            // lists them.
            var resourceName = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(ResourcesSuffix, StringComparison.Ordinal));
            // ResourceManager wants the base name without the extension:
            // "Foo.Properties.Resources.resources" becomes "Foo.Properties.Resources".
            return resourceName == null
                       ? null
                       : new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly);
        }
    }
}
