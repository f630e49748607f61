using System;
using System.Globalization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Ascii
{
    internal sealed class Settings
    {
        #region Constructors

        /// <summary>
        /// Explicit static constructor to tell .NET compiler not to mark type as beforeFieldInit.
        /// </summary>
        static Settings()
        {
        }

        private Settings()
        {
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Lazy defaults to thread-safe creation, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        public static Settings Instance => InstanceField.Value;

        #endregion

        /// <summary>
        /// Each access builds a new CultureInfo object.
        /// </summary>
        public CultureInfo DefaultCulture => new CultureInfo(AsciiDataConstants.DefaultCulture);
    }
}
