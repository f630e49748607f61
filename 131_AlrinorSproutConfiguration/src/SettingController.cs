namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// Creates setting objects and moves their values between them and the storage providers
    /// that the composition offers.
    /// </summary>
    internal sealed class SettingController
    {
        private static readonly SettingController current = new SettingController();

        private SettingController()
        {
        }

        public static SettingController Current
        {
            get { return current; }
        }

        /// <summary>
        /// Null while the composition offers no storage provider.
        /// </summary>
        public SettingControllerSettingProvider SettingControllerSettingProvider
        {
            get
            {
                var providers = ServiceProvider.Current.GetExports<ISettingStorageProvider>().Select(p => p.Value).ToList();
                return providers.Count == 0 ? null : new SettingControllerSettingProvider(providers);
            }
        }

        /// <summary>One loaded setting object per declaring class of the declarations.</summary>
        public IEnumerable<ISetting> GetSettings(IEnumerable<ISettingMetadata> declarations)
        {
            return declarations
                .Select(d => d.DeclaringType)
                .Where(t => t != null && typeof(ISetting).IsAssignableFrom(t))
                .Distinct()
                .Select(t => this.GetSetting((ISetting)Activator.CreateInstance(t)))
                .ToList();
        }

        /// <summary>Loads the stored values into the setting object.</summary>
        public T GetSetting<T>(T setting)
            where T : IReadOnlySetting
        {
            setting.Reload();
            return setting;
        }

        /// <summary>
        /// Writes the value the setting's metadata carries, or else saves the whole setting object.
        /// </summary>
        public void StoreSetting(ISetting setting)
        {
            var metadata = setting.Metadata as SettingMetadata;
            var provider = this.SettingControllerSettingProvider;
            if (metadata != null && metadata.Value != null && provider != null)
            {
                provider.SetSettings(new List<SettingValuePair>(), new List<ISettingValuePair> { new SettingValuePair(metadata, null) }, false);
                return;
            }

            setting.Save();
        }

        /// <summary>
        /// For each loaded value, a new object of its settings class with the value set on its
        /// property.
        /// </summary>
        public IEnumerable<ISetting> ProcessSettings(IEnumerable<SettingValuePair> declaredSettings, List<ISettingValuePair> values, bool refresh)
        {
            var result = new List<ISetting>();
            foreach (var pair in values.Where(v => v.Value != null))
            {
                var type = Type.GetType(pair.Setting.Group, false);
                var property = type == null ? null : type.GetProperty(pair.Setting.Name);
                if (property == null || !typeof(ISetting).IsAssignableFrom(type))
                {
                    continue;
                }

                var setting = (ISetting)Activator.CreateInstance(type);
                property.SetValue(setting, Converter.FromString(pair.Value, property.PropertyType), null);
                result.Add(setting);
            }

            return result;
        }
    }
}
