/*
 * Shows and edits image-processing preferences: the remote MVS host (name, port, user, password)
 * and whether structure-from-motion uses the CUDA or the C++ multi-view device. Each setter
 * returns early when the value is unchanged. Otherwise it writes into the userSettings object and
 * calls SaveAndNotify. That method stores the settings through the governor, mirrors the host data
 * into one delimited registry value, and then calls Refresh. OnInitialize probes the GPU to set
 * HasCudaDevice. SetDefaultValues restores the defaults and then reloads the writable settings.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels
{
    using System;
    using System.Linq;
    using System.Security;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.Math.Cuda;
    using Alrinor.Sprout.Geomatics.Math.Cuda;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using Alrinor.Sprout.Windows.Components.Imaging;
    using Alrinor.Sprout.Workspace;
    using Resources = Properties.Resources;

    public sealed class ImageProcessingPreferencesViewModel : SettingGroupBase
    {
        /// <summary>
        /// Static and lazy, so all instances share one device query object, and it is built the
        /// first time any instance initializes.
        /// </summary>
        private static readonly Lazy<IQueryCudaDeviceInfo> QueryCudaDeviceInfo = new Lazy<IQueryCudaDeviceInfo>(() => new QueryCudaDeviceInfo());

        private readonly ISettingGovernor<UserSettings> settingsGovernor;

        private UserSettings userSettings;

        private bool hasCudaDevice;

        /// <summary>
        /// True when either the host settings or the SFM device differs from UserSettings.Default,
        /// so restoring defaults would change something.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                return !this.MvsHostSettings.Equals(UserSettings.Default.MvsHostSettings)
                       || this.userSettings != null && this.userSettings.SFMDevice != UserSettings.Default.SFMDevice;
            }
        }

        public bool HasCudaDevice
        {
            get
            {
                return this.hasCudaDevice;
            }

            private set
            {
                this.hasCudaDevice = value;
            }
        }

        public bool HasPassword
        {
            get
            {
                // A null password and an empty one both count as no password.
                return (this.Password?.Length ?? 0) > 0;
            }
        }

        public string HostName
        {
            get
            {
                return this.MvsHostSettings.HostName;
            }

            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so clearing an
                // already null host name causes no save.
                if (string.Equals(this.MvsHostSettings.HostName, value))
                {
                    return;
                }

                this.MvsHostSettings.HostName = value;

                this.SaveAndNotify();
            }
        }

        public int HostPort
        {
            get
            {
                return this.MvsHostSettings.HostPort;
            }

            set
            {
                if (this.MvsHostSettings.HostPort.Equals(value))
                {
                    return;
                }

                this.MvsHostSettings.HostPort = value;

                this.SaveAndNotify();
            }
        }

        public IMvsHostSettings MvsHostSettings
        {
            get
            {
                return this.userSettings.MvsHostSettings;
            }
        }

        /// <summary>
        /// Returns null when there are no credentials or they yield no network credential.
        /// </summary>
        public SecureString Password
        {
            get
            {
                if (this.MvsHostSettings.Credentials == null)
                {
                    return null;
                }

                var networkCredential = this.MvsHostSettings.Credentials.GetNetworkCredential();
                if (networkCredential == null)
                {
                    return null;
                }

                return networkCredential.SecurePassword;
            }

            set
            {
                if (object.Equals(this.Password, value))
                {
                    return;
                }

                // Credentials are created on first use, so setting a password or user name on a
                // host without credentials adds them.
                if (this.MvsHostSettings.Credentials == null)
                {
                    this.MvsHostSettings.Credentials = new NetworkCredentialInfo();
                }

                this.MvsHostSettings.Credentials.SetPassword(value);

                this.SaveAndNotify();
            }
        }

        public bool UseCudaSFMDevice
        {
            get
            {
                return this.userSettings.SFMDevice == DeviceKind.CudaMultiView;
            }

            set
            {
                // Only CudaMultiView reads as true, and false always writes CppMultiView, so any
                // other stored device kind reads false and is replaced by CppMultiView when the
                // box is cleared.
                var newValue = value ? DeviceKind.CudaMultiView : DeviceKind.CppMultiView;

                if (this.userSettings.SFMDevice == newValue)
                {
                    return;
                }

                this.userSettings.SFMDevice = newValue;

                this.SaveAndNotify();
            }
        }

        public string UserName
        {
            get
            {
                return this.MvsHostSettings.Credentials?.User;
            }

            set
            {
                if (object.Equals(this.MvsHostSettings.Credentials?.User, value))
                {
                    return;
                }

                if (this.MvsHostSettings.Credentials == null)
                {
                    this.MvsHostSettings.Credentials = new NetworkCredentialInfo();
                }

                this.MvsHostSettings.Credentials.User = value;

                this.SaveAndNotify();
            }
        }

        public void SetDefaultValues()
        {
            // Both defaults are copied from UserSettings.Default, which CanSetDefaultValues
            // compares against.
            this.userSettings.MvsHostSettings = UserSettings.Default.MvsHostSettings;
            this.userSettings.SFMDevice = UserSettings.Default.SFMDevice;

            this.Save();

            // After saving, userSettings is re-read from the governor, so later edits go to the
            // governor's writable settings rather than to the instance just filled with defaults.
            this.userSettings = this.settingsGovernor.GetWritableSettings();
            this.Refresh();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.DisplayName = Resources.MvsHostSettings_GroupHeader;

            // A device qualifies if its major compute capability is 3 with a non-negative minor,
            // or is above 3. For example, 3.5 and 5.0 qualify but 2.1 does not. A failed query
            // leaves HasCudaDevice false.
            this.HasCudaDevice = QueryCudaDeviceInfo.Value.TryGetDeviceInfos(out var deviceInfos)
                                 && deviceInfos.Any(di => di.ComputeCapabilityMajor >= 3 && di.ComputeCapabilityMinor >= 0 ||
                                                          di.ComputeCapabilityMajor > 3);
        }

        private void Save()
        {
            // The governor is updated first. The registry mirror below is written only if its
            // string has changed.
            this.settingsGovernor.Update(this.userSettings);

            var mvsHostSettings = this.userSettings.MvsHostSettings;
            var hostName = mvsHostSettings?.HostName;

            // When the host name is null or empty, the port, user and encrypted password fields
            // are all blanked. The value then holds only empty fields joined by the delimiter.
            var newSettings = string.Join(Constants.SettingDelimiter,
                                          (hostName ?? string.Empty),
                                          string.IsNullOrEmpty(hostName) ? string.Empty : mvsHostSettings.HostPort.ToString(),
                                          string.IsNullOrEmpty(hostName) ? string.Empty : mvsHostSettings.Credentials?.User ?? string.Empty,
                                          string.IsNullOrEmpty(hostName) ? string.Empty : mvsHostSettings.Credentials?.EncryptedPassword ?? string.Empty);

            // Trimming '|' characters turns a string made only of those characters into an empty
            // one. For example, four empty fields joined by '|' become "", so a host that is not
            // set is stored as empty.
            if (string.IsNullOrEmpty(newSettings.Trim(new[] { '|' })))
            {
                newSettings = string.Empty;
            }

            var oldSettings = (string)RegistryUtils.GetValue(Constants.MvsSettingsKey, Constants.RegistryBase, string.Empty);

            // An unchanged string causes no registry write.
            if (string.Equals(newSettings, oldSettings))
            {
                return;
            }

            RegistryUtils.SaveValue(Constants.MvsSettingsKey, Constants.RegistryBase, newSettings);
        }

        /// <summary>
        /// Refresh comes after Save so that bound views read the values that were just stored.
        /// </summary>
        private void SaveAndNotify()
        {
            this.Save();

            this.Refresh();
        }
    }
}
