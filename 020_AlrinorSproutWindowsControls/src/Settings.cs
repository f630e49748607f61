/*
 * A lazily created singleton that supplies the localized text shown for NaN values, read from the
 * project resources.
 */
using System;

using Alrinor.Sprout.Windows.Controls.Properties;

namespace Alrinor.Sprout.Windows.Controls
{
    internal sealed class Settings
    {
        private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        private Settings() { }

        public static Settings Instance => InstanceField.Value;

        public string NaNText => Resources.NaNTextBoxString;
    }
}
