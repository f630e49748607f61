namespace Alrinor.Sprout.Windows
{
    using Caliburn.Micro;
    using Configuration;
    using Media;
    using Microsoft.Win32;
    using System;
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using Alrinor.Sprout.Math;
    
    
    [System.Configuration.SettingsProviderAttribute(typeof(Alrinor.Sprout.Configuration.SproutConfigurationProvider))]
    [GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]    
    public partial class ProgramPreferences : SproutApplicationSettingsBase, IProgramPreferencesRW, IProgramPreferences, ISetting, IReadOnlySetting
    {        
        private static ProgramPreferences defaultInstance;

        public System.Windows.Media.Color HighlightColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                String value = ((string)(this["HighlightColorString"]));
                if (String.IsNullOrEmpty(value))
                {
                    System.Windows.Media.Color defaultHighlightColor = System.Windows.Media.Colors.Magenta;
                    return defaultHighlightColor;
                }
                else
                {
                    System.Windows.Media.Color highlightColor = ((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(value)));
                    return highlightColor;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["HighlightColorString"] = value.ToString();
            }
        }

        public static IProgramPreferences Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProgramPreferences()
        {
            defaultInstance = ((ProgramPreferences)(SettingsBase.Synchronized(new ProgramPreferences(true))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ISetting.Save(bool b)
        {
            defaultInstance.Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IReadOnlySetting.Reload()
        {
            defaultInstance.Reload();
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("1")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual int OnStartUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((int)(this["OnStartUp"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["OnStartUp"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("true")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool CheckForUpdatedOnStartUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((bool)(this["CheckForUpdatedOnStartUp"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["CheckForUpdatedOnStartUp"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("true")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool UseMouseOver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((bool)(this["UseMouseOver"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["UseMouseOver"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("true")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool UseFileMetadataCache
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((bool)(this["UseFileMetadataCache"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["UseFileMetadataCache"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("true")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool UseToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((bool)(this["UseToolTip"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["UseToolTip"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("0")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual int QuickAccessToolbar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((int)(this["QuickAccessToolbar"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["QuickAccessToolbar"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual string Theme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((string)(this["Theme"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["Theme"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual string Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((string)(this["Background"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["Background"] = value;
            }
        }

        [SettingKind(SettingKind.Default)]
        [DefaultSettingValue("")]
        [ApplicationScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public virtual string HighlightColorString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((string)(this["HighlightColorString"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["HighlightColorString"] = value;
            }
        }
    }
}
