using System;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Containing the license settings (floating license server and CLM server).
    /// <para>Also provides utility methods for transferring the settings to the local machine profile.</para>
    /// </summary>
    public sealed class LicenseSettings
    {
        private static readonly string DefaultCustomActWizArguments = string.Empty;
        private static readonly string DefaultFloatingServer = string.Empty;
        private static readonly Lazy<LicenseSettings> InstanceField = new Lazy<LicenseSettings>(() => new LicenseSettings());
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private LicenseSettings()
        {
        }

        /// <summary>
        /// Gets the singleton instance of the license settings.
        /// </summary>
        public static LicenseSettings Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets or sets the absolute path to branding settings XML file to be used as an argument to msi run.
        /// </summary>
        public string CustomActWizArguments
        {
            get { return (string)RegistryUtils.GetValue32(LicenseConstants.CustomActWizArgumnets, LicenseConstants.SproutHklmRegPath, DefaultCustomActWizArguments); }
            set { RegistryUtils.SaveValue32(LicenseConstants.CustomActWizArgumnets, LicenseConstants.SproutHklmRegPath, value); }
        }

        /// <summary>
        /// Gets or sets floating license server.
        /// </summary>
        /// <value>
        /// The value of FloatingServer.
        /// </value>
        public string FloatingServer
        {
            get { return (string)RegistryUtils.GetValue32(LicenseConstants.SproutHkcmFloatingServerRegKey, LicenseConstants.SproutHklmRegPath, DefaultFloatingServer); }
            set { RegistryUtils.SaveValue32(LicenseConstants.SproutHkcmFloatingServerRegKey, LicenseConstants.SproutHklmRegPath, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use productive CLM to acquire a license
        /// </summary>
        /// <value>
        /// The one to set.
        /// </value>
        public bool UseProductiveClm
        {
            get
            {
                bool value;
                // A value that cannot be parsed as a boolean counts as true, so only a stored
                // "False" (any case) turns the productive service off.
                return !bool.TryParse((string)RegistryUtils.GetValue32(LicenseConstants.UseProductiveClm, LicenseConstants.SproutHklmRegPath, bool.TrueString), out value) || value;
            }

            // The bool is handed to SaveValue32 as is; the getter relies on its stored text
            // parsing back with bool.TryParse.
            set { RegistryUtils.SaveValue32(LicenseConstants.UseProductiveClm, LicenseConstants.SproutHklmRegPath, value); }
        }

        /// <summary>
        /// Copies the license settings to local machine from current user profile.
        /// </summary>
        public void TryCopyToLocalMachine()
        {
            // Reading and writing back each value stores it through the same 32-bit registry path;
            // if no value is present yet, the default returned by the getter is what gets written.
            FloatingServer = FloatingServer;

            UseProductiveClm = UseProductiveClm;

            CustomActWizArguments = CustomActWizArguments;
        }

        /// <summary>
        /// Setup the default settings.
        /// </summary>
        public void LoadDefaultSettings()
        {
            FloatingServer = DefaultFloatingServer;

            CustomActWizArguments = DefaultCustomActWizArguments;

            UseProductiveClm = true;
        }

        /// <summary>
        /// Normalizes the license settings.
        /// </summary>
        public void NormalizeSettings()
        {
            // The untrimmed value is kept so that a change from trimming alone still counts as a
            // difference and is written back.
            var floatingServer = FloatingServer;
            var server = floatingServer.Trim();
            // An empty or whitespace-only address is left exactly as stored, surrounding
            // whitespace included.
            if (string.IsNullOrEmpty(server))
            {
                return;
            }

            // An address equal to the prefix alone is replaced by the complete default server
            // string.
            if (string.Equals(server, LicenseConstants.NV_DEFAULT_PORT_STRING))
            {
                server = LicenseConstants.NV_DEFAULT_SERVER_STRING;
            }
            else if (!server.StartsWith(LicenseConstants.NV_DEFAULT_PORT_STRING))
            {
                server = LicenseConstants.NV_DEFAULT_PORT_STRING + server;
            }

            // The registry is written only when the normalized form differs from what was read.
            if (!string.Equals(floatingServer, server))
            {
                FloatingServer = server;
            }
        }
    }
}
