namespace Alrinor.Sprout.Configuration
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;

    /// <summary>
    /// Reads and writes setting values through the storage providers, the one of highest
    /// priority first.
    /// </summary>
    internal sealed class SettingControllerSettingProvider
    {
        private readonly List<ISettingStorageProvider> providers;

        public SettingControllerSettingProvider(IEnumerable<ISettingStorageProvider> providers)
        {
            this.providers = providers.OrderByDescending(p => p.Priority).ToList();
        }

        /// <summary>
        /// One pair per requested setting, with the value of the first provider that has one,
        /// or null.
        /// </summary>
        public IEnumerable<ISettingValuePair> GetSettingsOrNull(List<ISettingStorageMetadata> settings, bool refresh)
        {
            var result = new List<ISettingValuePair>();
            foreach (var setting in settings)
            {
                string value = null;
                var context = CreateContext(setting.Group);
                foreach (var provider in this.providers)
                {
                    string[] values;
                    if (provider.TryLoadSettings(context, new[] { setting }, out values)[0])
                    {
                        value = values[0];
                        break;
                    }
                }

                result.Add(new SettingValuePair(new SettingMetadata(setting), value));
            }

            return result;
        }

        /// <summary>
        /// Writes each value (the pair's text, else the metadata's value as invariant text) to the
        /// first provider that can write.
        /// </summary>
        public void SetSettings(List<SettingValuePair> declaredSettings, List<ISettingValuePair> values, bool refresh)
        {
            var writer = this.providers.FirstOrDefault(p => p.Capabilities.HasFlag(ProviderCapabilities.ReadWrite));
            if (writer == null)
            {
                throw new SettingException("No setting storage provider can write settings.");
            }

            foreach (var pair in values)
            {
                string text = pair.Value;
                var withValue = pair.Setting as SettingMetadata;
                if (text == null && withValue != null && withValue.Value != null)
                {
                    text = Converter.ToString(withValue.Value, withValue.Value.GetType());
                }

                writer.SaveSettings(CreateContext(pair.Setting.Group), new SettingValuePair(new SettingMetadata(pair.Setting), text));
            }
        }

        private static SettingsContext CreateContext(string group)
        {
            var context = new SettingsContext();
            context[SettingsContextExtensions.GroupKey] = group;
            return context;
        }
    }
}
