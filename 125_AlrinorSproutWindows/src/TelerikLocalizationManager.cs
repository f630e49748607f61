using NLog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Overrides the key lookup to log possible fallback conditions.
    /// </summary>
    public class TelerikLocalizationManager : LocalizationManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets the string override.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        public override string GetStringOverride(string key)
        {
            // Application resources take precedence over Telerik's built-in strings. A warning is
            // logged only when the built-in lookup supplies the text. A key missing from both
            // returns null without a log.
            var value = Alrinor.Sprout.Windows.Properties.TelerikResources.ResourceManager.GetString(key);
            if (value != null)
            {
                return value;
            }

            value = base.GetStringOverride(key);
            if (value != null)
            {
                Logger.Warn("Key {key} not found on TelerikResources. Falling back to {value}.", key, value);
            }

            return value;
        }
    }

}
