namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// Display texts of enum values, read from the Properties.Resources of the assembly that
    /// defines the enum under the key EnumTypeName_Value; a value without an entry shows its
    /// name.
    /// </summary>
    public static class EnumTranslationProvider
    {
        private const string ResourcesSuffix = ".Properties.Resources.resources";

        private static readonly ConcurrentDictionary<Assembly, ResourceManager> ResourceManagers = new ConcurrentDictionary<Assembly, ResourceManager>();

        public static string GetTranslation(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var name = value.ToString();
            var resources = ResourceManagers.GetOrAdd(value.GetType().Assembly, FindResources);
            string text = null;
            try
            {
                text = resources?.GetString(value.GetType().Name + "_" + name);
            }
            catch (MissingManifestResourceException)
            {
            }

            return string.IsNullOrEmpty(text) ? name : text;
        }

        /// <summary>
        /// The translation of an enum value; any other value shows its text, null none.
        /// </summary>
        public static string GetTranslation(object value)
        {
            return value is Enum enumValue ? enumValue.GetTranslation() : value?.ToString() ?? string.Empty;
        }

        public static FastLazy<string> GetLazyTranslation(this Enum value)
        {
            return new FastLazy<string>(() => value.GetTranslation());
        }

        /// <summary>
        /// The translations of each defined flag that is set, joined by ", "; a value without
        /// flags set is translated as a whole.
        /// </summary>
        public static string GetFlagsTranslation(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var bits = Convert.ToUInt64(value);
            var flags = Enum.GetValues(value.GetType())
                .Cast<Enum>()
                .Where(flag =>
                {
                    var flagBits = Convert.ToUInt64(flag);
                    return flagBits != 0 && (flagBits & (flagBits - 1)) == 0 && (bits & flagBits) == flagBits;
                })
                .ToList();
            return flags.Count == 0 ? value.GetTranslation() : string.Join(", ", flags.Select(GetTranslation));
        }

        public static FastLazy<string> GetLazyFlagsTranslation(this Enum value)
        {
            return new FastLazy<string>(() => value.GetFlagsTranslation());
        }

        private static ResourceManager FindResources(Assembly assembly)
        {
            var resourceName = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(ResourcesSuffix, StringComparison.Ordinal));
            return resourceName == null
                ? null
                : new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly);
        }
    }
}
