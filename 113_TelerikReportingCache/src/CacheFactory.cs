/*
 * Creates caches from configuration by looking up a provider name in the reporting configuration's
 * cache section and then its session-state section. That name is resolved to a type either through
 * providers declared in those sections or through a fixed map of built-in names, and the provider
 * is created by reflection and asked for a cache. When no section names a provider, the "Auto"
 * entry is used. Every path starts from a case-insensitive dictionary holding the session key, and
 * configured provider parameters are added to that same dictionary before the provider sees it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

using Telerik.Reporting.Cache.Interfaces;
using Telerik.Reporting.Configuration;

namespace Telerik.Reporting.Cache
{
    static class CacheFactory
    {
        /// <summary>
        /// Maps built-in provider names to assembly-qualified type names; it is filled once in the
        /// static constructor and is also listed in the error message.
        /// </summary>
        private static readonly IDictionary<string, string> providerMap;

        static CacheFactory()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Auto", typeof(SmartCacheProvider).AssemblyQualifiedName);
            dictionary.Add("Memory", typeof(Memory.MemoryCacheProvider).AssemblyQualifiedName);
            dictionary.Add("File", typeof(File.FileCacheProvider).AssemblyQualifiedName);
            dictionary.Add("IsolatedStorage", typeof(IsolatedStorage.IsolatedStorageCacheProvider).AssemblyQualifiedName);
            dictionary.Add("ADO.NET", typeof(AdoNet.AdoNetCacheProvider).AssemblyQualifiedName);
            dictionary.Add("Database", "Telerik.Reporting.Cache.Database.DatabaseCacheProvider, Telerik.Reporting.Cache.Database, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b");

            providerMap = dictionary;
        }

        #region Default Cache

        public static ICache CreateDefaultCache()
        {
            IDictionary cacheInfo = CreateCacheInfo();

            return CacheFactory.CreateDefaultCache(cacheInfo);
        }

        private static ICache CreateDefaultCache(IDictionary cacheInfo)
        {
            // The "Auto" entry maps to SmartCacheProvider, and this path reads no configuration at
            // all.
            string defaultTypeName = CacheFactory.providerMap["Auto"];
            return CacheFactory.CreateCacheProvider(defaultTypeName).CreateCache(cacheInfo);
        }

        #endregion

        #region Reporting Cache

        public static ICache CreateConfigCache()
        {
            IDictionary cacheInfo = CreateCacheInfo();

            return CacheFactory.CreateConfigCache(cacheInfo);
        }

        public static ICache CreateConfigCache(string sessionKey)
        {
            IDictionary cacheInfo = CreateCacheInfo(sessionKey);

            return CacheFactory.CreateConfigCache(cacheInfo);
        }

        /// <summary>
        /// Order matters here: the cache section is yielded before the session-state section, so
        /// its provider name and its provider declarations are tried first.
        /// </summary>
        static IEnumerable<CacheSection> GetCacheSections()
        {
            yield return ReportingConfiguration.Current.Cache;
            yield return ReportingConfiguration.Current.SessionState;
        }

        static IEnumerable<ProviderElement> GetCacheProviders()
        {
            foreach (CacheSection section in GetCacheSections()) 
            {
                foreach (ProviderElement providerName in section.Providers)
                {
                    yield return providerName;
                }    
            }
        }

        /// <summary>
        /// Returns the first non-empty provider name, so the session-state provider is used only
        /// when the cache section names none; returns null when neither does.
        /// </summary>
        static string GetProviderName()
        {
            foreach (CacheSection cacheSettings in GetCacheSections()) 
            {
                if (!string.IsNullOrEmpty(cacheSettings.Provider))
                {
                    return cacheSettings.Provider;
                }
            }

            return null;
        }


        public static ICache CreateConfigCache(IDictionary configParameters)
        {
            string providerName = GetProviderName();
            if (!string.IsNullOrEmpty(providerName))
            {
                string providerTypeName = "";
                // Pick a provider from the specified 
                try
                {
                    // A declared provider matches by name, ignoring case. If its type is empty,
                    // CreateCacheProvider returns null and the search goes on with later
                    // declarations and then the built-in map.
                    foreach (ProviderElement providerConfig in GetCacheProviders())
                    {
                        if (string.Equals(providerConfig.Name, providerName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            foreach (ParameterElement parameter in providerConfig.Parameters)
                            {
                                // Hashtable.Add throws on a key already present, and this
                                // dictionary ignores case. A configured parameter named like an
                                // existing key such as sessionKey, or a second matching
                                // declaration repeating names, therefore ends in the exception
                                // below.
                                configParameters.Add(parameter.Name, parameter.Value);
                            }

                            providerTypeName = providerConfig.Type;
                            ICacheProvider cacheProvider = CreateCacheProvider(providerTypeName);
                            if (cacheProvider != null)
                            {
                                return cacheProvider.CreateCache(configParameters);
                            }
                        }
                    }

                    // Check the build-in providers
                    if (providerMap.TryGetValue(providerName, out providerTypeName))
                    {
                        // Reached only when no declared provider produced a cache. Built-in names
                        // are looked up with the map's case-sensitive comparer, unlike declared
                        // ones, so "memory" does not find "Memory".
                        ICacheProvider cacheProvider = CreateCacheProvider(providerTypeName);
                        return cacheProvider.CreateCache(configParameters);
                    }
                }
                catch
                {
                    // Any failure inside the block is replaced by this exception, carrying the
                    // provider name and the last type name tried. That includes an unloadable
                    // type, a failing constructor, or an exception from the provider's own
                    // CreateCache.
                    throw new InvalidCacheProviderException(providerName, providerTypeName);
                }

                // Reached when a name was configured but neither a declaration nor the built-in
                // map yielded a cache; a failed TryGetValue leaves the type name null here.
                throw new InvalidCacheProviderException(providerName, providerTypeName);
            }

            // No section names a provider, so the given parameters go to the "Auto" provider.
            return CreateDefaultCache(configParameters);
        }
        #endregion

        private class InvalidCacheProviderException : Exception
        {
            private readonly string providerName;
            private readonly string providerTypeName;

            public InvalidCacheProviderException(string providerName, string providerTypeName)
            {
                this.providerName = providerName;
                this.providerTypeName = providerTypeName;
            }

            /// <summary>
            /// Built on each read; it lists the built-in names so a user can pick one.
            /// </summary>
            public override string Message
            {
                get
                {
                    return new StringBuilder()
                        .Append("Unable to create a cache provider with the specified name: ")
                        .Append(providerName)
                        .Append(" and type: ")
                        .Append(providerTypeName)
                        .Append(". ")
                        .Append("Please, specify a valid assembly qualified name for the provider or use one of the build-in ones: ")
                        .Append(string.Join(", ", new List<string>(CacheFactory.providerMap.Keys).ToArray()))
                        .Append(".")
                        .ToString();
                }
            }
        }

		#region Utility

		private static ICacheProvider CreateCacheProvider(string providerTypeName)
		{
			if (string.IsNullOrEmpty(providerTypeName))
				return null;
				
			// The true argument makes GetType throw when the type cannot be loaded, instead of
			// returning null; CreateInstance then needs a parameterless constructor.
			Type providerType = Type.GetType(providerTypeName, true);
			return (ICacheProvider)Activator.CreateInstance(providerType);
		}

        private static IDictionary CreateCacheInfo()
        {
            Guid id = Guid.NewGuid();
            string sessionKey = id.ToString("N");

            return CreateCacheInfo(sessionKey);
        }

        private static IDictionary CreateCacheInfo(string sessionKey)
        {
            // Case-insensitive keys let providers find "sessionKey" whatever casing configuration
            // uses for added parameters.
            Hashtable ht = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            ht.Add("sessionKey", sessionKey);
            return ht;
        }

        #endregion
    }
}
