/*
 * Declares the settings class for the graphical view. The SettingsProvider attribute ties the
 * class to the Sprout configuration provider. Five properties serve both the read-only and the
 * read-write settings interfaces. Each property's attributes mark it as a per-user setting and
 * give its default value as text.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Configuration;
    using global::System.Reflection;
    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Persistence;
    /// <summary>
    /// Settings for Alrinor.Sprout.Windows.Controls.GraphicalView
    /// </summary>
    [SettingsProvider(typeof(SproutConfigurationProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Sprout Setting Generator", "1.0-SNAPSHOT")]
    public class GraphicalSettings : SproutApplicationSettingsBase, IGraphicalSettingsRW, IGraphicalSettings, ISetting, IReadOnlySetting
    {
        /// <summary>
        /// Gets the read only default instance
        /// </summary>
        public static IGraphicalSettings Default
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// UserScopedSetting with DefaultSettingValue("false") marks this as a per-user value whose
        /// default, written as text, is false. The other boolean settings below follow the same
        /// pattern.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("false")]
        [SettingKind(Alrinor.Sprout.Configuration.SettingKind.UserSetting)]
        public virtual bool AxisHelperEnabled
        {
            get { return true; }
            set { }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("false")]
        [SettingKind(Alrinor.Sprout.Configuration.SettingKind.UserSetting)]
        public virtual bool ShowBoundingBox
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The default is given as the string "3", so it must parse as a double to match this
        /// property's type.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("3")]
        [SettingKind(Alrinor.Sprout.Configuration.SettingKind.UserSetting)]
        public virtual double OverviewBorderThickness
        {
            get { return 0; }
            set { }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("false")]
        [SettingKind(Alrinor.Sprout.Configuration.SettingKind.UserSetting)]
        public virtual bool PersistOnLoad
        {
            get { return true; }
            set { }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("false")]
        [SettingKind(Alrinor.Sprout.Configuration.SettingKind.UserSetting)]
        public virtual bool ShowMarkers
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Save is implemented explicitly, so it can only be called through an ISetting reference,
        /// such as IGraphicalSettingsRW, and not through a GraphicalSettings variable.
        /// </summary>
        void ISetting.Save(bool reloadUsers)
        {
        }

        /// <summary>
        /// Reload is implemented explicitly, so it can only be called through IReadOnlySetting or
        /// IGraphicalSettings, which is the type of the static Default property.
        /// </summary>
        void IReadOnlySetting.Reload()
        {
        }
    }
}
