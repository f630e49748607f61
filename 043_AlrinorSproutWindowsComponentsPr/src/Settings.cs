/*
 * Exposes one lazily created Settings instance and a fixed page size of 10 through static
 * properties.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    using System;

    internal sealed class Settings
    {
        /// <summary>
        /// Lazy with only a factory uses thread-safe creation, so the private constructor runs
        /// once, on the first read of Instance.
        /// </summary>
        private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        private Settings()
        {
        }

        public static Settings Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        public static int PageSize
        {
            get
            {
                return 10;
            }
        }
    }
}
