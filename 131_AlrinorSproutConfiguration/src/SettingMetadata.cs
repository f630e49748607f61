namespace Alrinor.Sprout.Configuration
{
    /// <summary>
    /// A setting's description together with a value to be written.
    /// </summary>
    public class SettingMetadata : SettingStorageMetadata, ISettingMetadata
    {
        public SettingMetadata(string group, string settingName)
            : base(group, settingName)
        {
        }

        public SettingMetadata(ISettingStorageMetadata metadata)
            : base(metadata)
        {
            var full = metadata as ISettingMetadata;
            if (full != null)
            {
                this.Provider = full.Provider;
            }

            var withValue = metadata as SettingMetadata;
            if (withValue != null)
            {
                this.Value = withValue.Value;
            }
        }

        public string SettingName
        {
            get { return this.Name; }
        }

        /// <summary>The value to be written; null when only the description is meant.</summary>
        public object Value { get; set; }

        public ISettingStorageProvider Provider { get; set; }
    }
}
