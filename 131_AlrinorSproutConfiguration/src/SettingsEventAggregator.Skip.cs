namespace Alrinor.Sprout.Configuration
{
    using System.Collections.Concurrent;

    public sealed partial class SettingsEventAggregator
    {
        private readonly ConcurrentDictionary<string, bool> skippedMissingProperties = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Settings ("Interface" or "Interface.Property") whose missing stored value is not logged
        /// as an error.
        /// </summary>
        public void SkipPropertyMissingFor(string name)
        {
            this.skippedMissingProperties[name] = true;
        }

        public bool SkipPropertyMissing(string name)
        {
            return name != null && this.skippedMissingProperties.ContainsKey(name);
        }
    }
}
