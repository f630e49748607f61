/*
 * Builds a localized station label for the configured label kind and reads it from the
 * Properties.Resources table of the assembly that defines a given type. The object and no-argument
 * overloads both pass through the Type overload. Resource managers are cached per assembly in one
 * static dictionary that all callers and threads share.
 */
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Alrinor.Sprout.Dom.Persistence
{
    public static class InfrastructureSettingExtensions
    {
        /// <summary>
        /// Keyed by assembly full name, so each assembly's resource manager is built once and then
        /// reused.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ResourceManager> ResourceManagerDictionary = new ConcurrentDictionary<string, ResourceManager>();

        public static string StationLabel(this IInfrastructureSettings infrastructureSettings)
        {
            if(infrastructureSettings == null)
            {
                throw new ArgumentNullException(Resources.Common_ArgumentNull);
            }
            // This assembly's label texts and no base key, so this reads the plain kind key.
            return infrastructureSettings.StationLabel(typeof(InfrastructureSettingExtensions), string.Empty);
        }

        public static string StationLabel(this IInfrastructureSettings infrastructureSettings, object obj, string baseResourceKey)
        {
            if(infrastructureSettings == null)
            {
                throw new ArgumentNullException(Resources.Common_ArgumentNull);
            }
            if(obj == null)
            {
                throw new ArgumentNullException(Resources.Common_ObjectNull);
            }
            // The object's runtime type, not its declared type, chooses which assembly's resources
            // are read.
            return infrastructureSettings.StationLabel(obj.GetType(), baseResourceKey);
        }

        public static string StationLabel(this IInfrastructureSettings infrastructureSettings, Type type, string baseResourceKey)
        {
            if(infrastructureSettings == null)
            {
                throw new ArgumentNullException(Resources.Common_ArgumentNull);
            }
            if(type == null)
            {
                throw new ArgumentNullException(Resources.Common_TypeIsNull);
            }
            var stationLabelKind = infrastructureSettings.StationLabelKind;
            if(stationLabelKind == InfrastructureStationLabelKind.Undefined)
            {
                // Undefined is rejected here, before any key is built or any resource is looked
                // up.
                throw new InvalidEnumArgumentException("infrastructureSettings.StationLabelKind");
            }
            // The enum value's name is used in the key, so a kind named K with base key "Header"
            // gives "StationLabel_K" here and "Header_StationLabel_K" below.
            var stationLabelKindKey = string.Concat(nameof(StationLabel), "_", stationLabelKind);
            var stationLabelResourceKey = stationLabelKindKey;
            // A null or empty base key leaves the bare kind key.
            if(!string.IsNullOrEmpty(baseResourceKey))
            {
                stationLabelResourceKey = baseResourceKey + "_" + stationLabelKindKey;
            }
            var stationLabelResourceManager = GetResourceManager(type.Assembly);
            var stationLabel = ResourceProvider.GetResourceString(stationLabelResourceKey, stationLabelResourceManager);
            return stationLabel;
        }

        private static ResourceManager CreateResourceManager(Assembly assembly)
        {
            return new ResourceManager(assembly.GetName().Name + ".Properties.Resources", assembly);
        }

        private static ResourceManager GetResourceManager(Assembly assembly)
        {
            if(assembly == null)
            {
                throw new ArgumentNullException(Properties.Resources.Common_AssemblyIsNull);
            }
            // Under contention the factory may run more than once, but only one manager is stored
            // and returned.
            return ResourceManagerDictionary.GetOrAdd(assembly.FullName, _ => CreateResourceManager(assembly));
        }
    }
}
