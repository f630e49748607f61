using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Provides abstract remapping vendor specific settings between Application use and vendor specific instances.
    /// </summary>
    [GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
    [SettingsProvider(typeof(SproutConfigurationProvider))]
    public partial class UserPreferences : SproutApplicationSettingsBase, IUserPreferencesRW
    {
        private static readonly UserPreferences defaultInstance = (UserPreferences)Synchronized(new UserPreferences(true));

        /// <summary>
        /// Gets the default instance of the user preferences.
        /// </summary>
        public static IUserPreferences Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The defaultvalue for [ProjectFolderLocation].
        /// </summary>
        [DebuggerNonUserCode]
        [DefaultSettingValue("[MyDocuments]\\Sprout\\Projects")]
        [SettingKind(SettingKind.Default)]
        [UserScopedSetting]
        public virtual string ProjectFolderLocation
        {
            get
            {
                return (string)this["ProjectFolderLocation"];
            }

            set
            {
                this["ProjectFolderLocation"] = value;
            }
        }

        /// <summary>
        /// The defaultvalue for [CreateBackupOnImport].
        /// </summary>
        [SettingKind(SettingKind.Default)]
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        [DebuggerNonUserCode]
        public virtual bool CreateBackupOnImport
        {
            get
            {
                return (bool)this["CreateBackupOnImport"];
            }

            set
            {
                this["CreateBackupOnImport"] = value;
            }
        }

        /// <summary>
        /// The defaultvalue for [ArchiveLocation].
        /// </summary>
        [DebuggerNonUserCode]
        [SettingKind(SettingKind.Default)]
        [UserScopedSetting]
        [DefaultSettingValue("[MyDocuments]\\Sprout\\Project Archive")]
        public virtual string ArchiveLocation
        {
            get
            {
                return (string)this["ArchiveLocation"];
            }

            set
            {
                this["ArchiveLocation"] = value;
            }
        }

        void ISetting.Save(bool b)
        {
            this.Save(b);
        }

        void IReadOnlySetting.Reload()
        {
            this.Reload();
        }
    }
}
