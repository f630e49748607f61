namespace Alrinor.Sprout.Configuration
{
    using System.Configuration;

    /// <summary>
    /// Base of the generated settings classes: .NET application settings that are also Sprout
    /// settings.
    /// </summary>
    public abstract class SproutApplicationSettingsBase : ApplicationSettingsBase, ISetting
    {
        public ISettingMetadata Metadata { get; set; }

        /// <summary>The values are always written; the flag makes no difference.</summary>
        public void Save(bool forceSave)
        {
            this.Save();
        }
    }
}
