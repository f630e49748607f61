/*
 * Provides one lazily created, shared settings object whose only setting is a path separator that
 * always returns a forward slash.
 */
using System;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    internal sealed class Settings
    {
        private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        private Settings()
        {
        }

        public static Settings Instance
        {
            get { return InstanceField.Value; }
        }

        public string PathSeparator
        {
            get { return "/"; }
        }
    }
}
