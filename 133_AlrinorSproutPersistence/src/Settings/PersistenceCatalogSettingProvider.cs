/*
 * Exports a setting storage provider whose public calls hold no state: SaveSettings returns
 * without storing, and TryLoadSettings returns empty arrays. Two private helpers map settings to
 * and from a string dictionary. ResolveValues looks up each requested setting by its fully
 * qualified relative path and returns a value and a success flag at the same index. StoreValues
 * writes value pairs under keys that have the first pair's shared path prefix removed.
 */
namespace Alrinor.Sprout.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Configuration;
    using global::System.IO;
    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Core.Modularity;
    [SproutExport(typeof(ISettingStorageProvider))]
    [SuppressMessage("Minor Code Smell", "S2365")]
    public sealed class PersistenceCatalogSettingProvider : ISettingStorageProvider
    {
        /// <summary>
        /// With no setter or initializer, this always stays at the enum's default value.
        /// </summary>
        public ProviderCapabilities Capabilities { get; }
        public int Priority { get; set; } = 0;

        public void SaveSettings(SettingsContext context, params ISettingValuePair[] settings)
        {
        }

        /// <summary>
        /// The result is empty whatever is requested, so callers get zero entries rather than one
        /// per setting.
        /// </summary>
        public bool[] TryLoadSettings(SettingsContext? context, ISettingStorageMetadata[] settings, out string[] values)
        {
            bool[] array = new bool[0];
            values = new string[0];
            return array;
        }

        private bool[] ResolveValues(
          IDictionary<string, string?> dictionary,
          ISettingStorageMetadata[] settings,
          out string[] values)
        {
            // Both arrays line up with settings by index; a path missing from the dictionary
            // leaves a null value and a false flag.
            var strArray = new string[settings.Length];
            var flagArray = new bool[settings.Length];
            for (var index = 0; index < settings.Length; ++index)
            {
                if (dictionary.TryGetValue(settings[index].FullyQualifiedRelativePath, out var str))
                {
                    strArray[index] = str;
                    if (!string.IsNullOrEmpty(strArray[index]))
                    {
                        // A non-empty value counts as loaded except for Device settings, whose
                        // flag stays false although the value is still returned.
                        if (settings[index].SettingKind != SettingKind.Device)
                        {
                            flagArray[index] = true;
                        }
                    }
                    else if (File.Exists(settings[index].SettingFilePath))
                    {
                        // For an empty or null value whose setting file exists, the flag stays
                        // false and null becomes an empty string; without the file, a null value
                        // stays null.
                        flagArray[index] = false;
                        strArray[index] = string.Empty;
                    }
                }
            }

            values = strArray;
            return flagArray;
        }

        private void StoreValues(
          IDictionary<string, string?> dictionary,
          ISettingValuePair[] settings)
        {
            try
            {
                // The first pair fixes the prefix; a null first pair, a null path or an empty
                // array throws, and the catch below swallows it, so the dictionary is left
                // unchanged.
                var fullyQualifiedRelativePath = settings[0]?.FullyQualifiedRelativePath
                  ?? throw new ArgumentException("Not a valid settings file path");
                // The prefix is the first pair's path without its last segment.
                var parts = fullyQualifiedRelativePath.Split('.');
                // For example, "App.Ui.Theme" splits into three parts and gives the prefix
                // "App.Ui"; a path without dots gives an empty prefix.
                var str = string.Join(".", parts, 0, parts.Length - 1);
                foreach (var keyValuePair in settings)
                {
                    var name = keyValuePair?.FullyQualifiedRelativePath;
                    if (name is null)
                    {
                        continue;
                    }

                    // Only Static and User pairs are written; pairs of any other kind fall through
                    // the switch and are ignored.
                    switch (keyValuePair!.Kind)
                    {
                        case SettingKind.Static:
                            var fullName = name;
                            if (str.Length > 0)
                            {
                                // The prefix and its dot are cut off, so "App.Ui.Theme" becomes
                                // "Theme"; a path shorter than that throws, and the catch ends the
                                // loop with earlier pairs already written.
                                fullName = name.Substring(str.Length + 1);
                            }

                            // An existing key is overwritten, otherwise it is added, so for
                            // duplicate keys the last pair's value wins.
                            if (dictionary.Count > 0 &&
                                dictionary.ContainsKey(fullName))
                            {
                                dictionary[fullName] = keyValuePair.Value;
                                continue;
                            }

                            dictionary.Add(fullName, keyValuePair.Value);
                            continue;

                        case SettingKind.User:
                            var relativePath = name;
                            if (str.Length > 0)
                            {
                                // The same prefix stripping as for Static, so "App.Ui.Size" is
                                // stored as "Size".
                                relativePath = name.Substring(str.Length + 1);
                            }

                            if (dictionary.Count > 0 &&
                                dictionary.ContainsKey(relativePath))
                            {
                                dictionary[relativePath] = keyValuePair.Value;
                                continue;
                            }

                            dictionary.Add(relativePath, keyValuePair.Value);
                            continue;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
