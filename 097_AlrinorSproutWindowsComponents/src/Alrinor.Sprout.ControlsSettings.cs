using System.Configuration;
using System.Diagnostics;
using System.Windows;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Sprout Setting Generator", "1.0-SNAPSHOT")]
    [SettingsProvider(typeof(Alrinor.Sprout.Configuration.SproutConfigurationProvider))]
    public partial class ControlsSettings : global::Alrinor.Sprout.Configuration.SproutApplicationSettingsBase, IControlsSettingsRW {
        private static global::Alrinor.Sprout.Windows.Components.ControlsSettings defaultInstance = ((global::Alrinor.Sprout.Windows.Components.ControlsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new global::Alrinor.Sprout.Windows.Components.ControlsSettings(true))));

        /// <summary>
        /// Gets the one and only instance of <see cref="T:Alrinor.Sprout.Windows.Components.IControlsSettings"/>
        /// This instance can be used for read only, for write switch to application scope 
        /// (<--> Properties.Settings.Default assumes application scope)!!! 
        /// </summary>
        public static IControlsSettings Default {
            get => ControlsSettings.defaultInstance;
        }

        [System.Configuration.DefaultSettingValueAttribute("11")]
        [System.Configuration.UserScopedSetting()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [SettingKind(SettingKind.EnumerableEntries)]
        public virtual int ItemsPerPage {
            get => ((int)(this["ItemsPerPage"]));
            set => this["ItemsPerPage"] = value;
        }

        /// <summary> Save changes to persistent store </summary>
        void ISetting.Save(bool throwOnError) => base.Save();

        void IReadOnlySetting.Reload() => base.Reload();
    }
}
