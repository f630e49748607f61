// Stands in for Telerik.Windows.Controls.LocalizationManager: looks up the controls' display strings; this stand-in has no built-in strings.
using System.Globalization;
using System.Resources;

namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        private static LocalizationManager manager = new LocalizationManager();

        public static LocalizationManager Manager
        {
            get => manager;
            set => manager = value ?? new LocalizationManager();
        }

        public ResourceManager ResourceManager { get; set; }

        public CultureInfo Culture { get; set; }

        public static string GetString(string key)
        {
            return Manager.GetStringOverride(key);
        }

        public virtual string GetStringOverride(string key)
        {
            return this.ResourceManager?.GetString(key, this.Culture);
        }
    }
}
