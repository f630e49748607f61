using System.Configuration;

namespace Alrinor.Sprout.Windows.Notifications.Properties
{
    /// <summary>
    /// Layout and effects of the toast windows drawn by the legacy toast manager.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("360")]
        public double Legacy_ToastWidth => (double)this["Legacy_ToastWidth"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("200")]
        public double Legacy_ToastMaxHeight => (double)this["Legacy_ToastMaxHeight"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("10")]
        public double Legacy_ToastMargin => (double)this["Legacy_ToastMargin"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool Legacy_UseRearrangeAnimation => (bool)this["Legacy_UseRearrangeAnimation"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool Legacy_FadeIn => (bool)this["Legacy_FadeIn"];
    }
}
