namespace Alrinor.Sprout.Configuration.Providers
{
    using System;
    using System.Configuration;

    using Microsoft.Win32;
    using Alrinor.Sprout.Core;
    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// This provider class is used to load settings from a named section in the registry of the computer.
    /// It is possible to store application settings as well as user settings.
    /// </summary>
    /// <remarks>
    /// With the <c>Priority</c> this provider class can be influenced which precedence it has regarding to other providers.
    /// </remarks>
    [SproutExport(typeof(ISettingStorageProvider))]
    public sealed class RegistryProvider : ISettingStorageProvider
    {
        /// <summary>
        /// Starts at the registry default priority; setters may change it to reorder this provider
        /// relative to others.
        /// </summary>
        private int priority = Constants.RegistryProviderPriority;

        #region Implementation of ISettingStorageProvider

        /// <summary>
        /// Gets the capabilities of the provider.
        /// </summary>
        public ProviderCapabilities Capabilities
        {
            get { return ProviderCapabilities.ReadWrite; }
        }

        /// <summary>
        /// Gets or sets the priority of the provider.
        /// </summary>
        public int Priority
        {
            get { return this.priority; }

            set { this.priority = value; }
        }

        /// <summary>
        /// Saves multiple settings with the specified context.
        /// </summary>
        /// <param name="context">The provider context.</param>
        /// <param name="settings">The setting value pairs.</param>
        public void SaveSettings(SettingsContext context, params ISettingValuePair[] settings)
        {
            // Open or create the key depending on the save or load operation
            using (RegistryKey settingsKey = this.GetSettings(context, true))
            {
                // A null key means the settings path does not exist; the save is skipped without
                // an error.
                if (settingsKey != null)
                {
                    // Note: The list property values is already normalized by the settings manager!
                    Array.ForEach(settings, s => settingsKey.SetValue(s.Setting.Name, s.Value, RegistryValueKind.String));
                }
            }
        }

        /// <summary>
        /// Tries load a specific setting with the specified context.
        /// </summary>
        /// <param name="setting">The setting which to load.</param>
        /// <param name="value">The string representation of the loaded setting.</param>
        /// <returns>
        /// Flag indicating whether the setting could be successfully loaded.
        /// </returns>
        public bool TryLoadSetting(ISettingStorageMetadata setting, out string value)
        {
            string[] values;
            // A fresh SettingsContext is used, so the key path comes from a default context, not
            // from the caller's.
            bool[] retVal = this.TryLoadSettings(new SettingsContext(), new[] { setting }, out values);

            // The arrays always have one slot because exactly one setting was passed in.
            value = values[0];

            return retVal[0];
        }

        /// <summary>
        /// Loads multiple settings with the specified context.
        /// </summary>
        /// <param name="context">The provider context.</param>
        /// <param name="setting">The setting which to load.</param>
        /// <param name="values">The string representations of the loaded settings.</param>
        /// <returns>
        /// Flags indicating whether the setting could be successfully loaded.
        /// </returns>
        public bool[] TryLoadSettings(SettingsContext context, ISettingStorageMetadata[] setting, out string[] values)
        {
            values = new String[setting.Length];
            bool[] retVal = new bool[setting.Length];

            // Try to open the key depending on the save or load operation
            using (RegistryKey settingsKey = this.GetSettings(context, false))
            {
                if (settingsKey != null)
                {
                    for (int index = 0, max = setting.Length; index < max; index++)
                    {
                        // Non-string registry values give null through the cast and count as not
                        // loaded.
                        string tmpValue = settingsKey.GetValue(setting[index].Name, null, RegistryValueOptions.None) as string;

                        // Note: Strings with length zero are turned to the default - this implements the desired behavior
                        if (!String.IsNullOrEmpty(tmpValue))
                        {
                            values[index] = tmpValue;
                            retVal[index] = true;
                        }
                    }
                }
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Gets the setting's section for subsequent operation from the registry. This function does not throw.
        /// </summary>
        /// <param name="context">The setting's context.</param>
        /// <param name="isWriteBack">
        /// Flag indicating whether the operation is a save operation which does involve
        /// creating a non existing settings path if the operation succeeds.
        /// </param>
        /// <returns>The setting's section or null if nothing could be found.</returns>
        private RegistryKey GetSettings(SettingsContext context, bool isWriteBack)
        {
            RegistryKey retVal = null;
            RegistryView view;

            // On x86 hosts only the default view is available; forcing a 32- or 64-bit view
            // applies only on other architectures.
            if (SystemBase.SystemHost.Architecture == TargetPlatformArchitecture.X86)
            {
                view = RegistryView.Default;
            }
            else
            {
                // Capabilities is always ReadWrite here, so unless that value includes the
                // Portable flag this always selects the 64-bit view.
                view = Capabilities.HasFlag(ProviderCapabilities.Portable) ? RegistryView.Registry32 : RegistryView.Registry64; 
            }

            using (RegistryKey hkey = RegistryKey.OpenBaseKey(Constants.SystemPersistenceLocation, view))
            {
                // When writing, the key is created if missing; when loading, a missing key gives null
                // and the load then quietly does nothing.
                retVal = isWriteBack
                    ? hkey.CreateSubKey(context.BuildConstrainedStorageId("&"))
                    : hkey.OpenSubKey(context.BuildConstrainedStorageId("&"), false);
            }

            return retVal;
        }
    }
}
