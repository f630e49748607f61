namespace Alrinor.Sprout.Configuration.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Static class encapsulates common tasks that are required by file based setting storage providers.
    /// </summary>
    internal static class FileProviderHelper
    {
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here.")]
        private static readonly List<char> InvalidCharacters = new List<char>(Path.GetInvalidFileNameChars());

        /// <summary>
        /// Returns an (empty) data set representing the settings for the provider
        /// </summary>
        /// <returns>The data table representing the settings for the provider</returns>
        internal static DataTable GetEmptyDataTable()
        {
            // We represent the settings as a data table for serialization
            using (DataTable dataTable = new DataTable(Constants.FileProviderDataTable))
            {
                // The invariant culture keeps key and value comparisons and formatting independent
                // of the user's locale, so a table written on one machine reads the same on
                // another.
                dataTable.Locale = CultureInfo.InvariantCulture;
                dataTable.Columns.Add(Constants.FileProviderDataTableKeyColumn, typeof(string));
                dataTable.Columns.Add(Constants.FileProviderDataTableValueColumn, typeof(string));

                // Leaving the using block disposes the table before it is returned; callers get a
                // disposed DataTable and depend on it staying usable after Dispose.
                return dataTable;
            }
        }

        /// <summary>
        /// Generates (normalized) file name for a setting.
        /// </summary>
        /// <param name="setting">
        /// The setting for which to construct the file name from.
        /// </param>
        /// <param name="fileSuffix">
        /// The suffix which is appended to the file name.
        /// </param>
        /// <returns>
        /// The file name without path.
        /// </returns>
        internal static string GetFileName(ISettingStorageMetadata setting, string fileSuffix)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(setting.Group);
            sb.Append(Constants.DashSeparator);
            sb.Append(setting.Name);

            // If we store application settings, we append version as well (major.minor only)
            if (setting.SettingKind == SettingKind.ApplicationSetting)
            {
                sb.Append(Constants.DashSeparator);

                // Only major and minor are used, so builds 1.2.3 and 1.2.9 share a file such as
                // "Owner-Name-1.2" while 1.3 starts a new one.
                Version v = Assembly.GetEntryAssembly().GetName().Version;
                sb.Append(v.Major);
                sb.Append(Constants.DotSeparator);
                sb.Append(v.Minor);
            }

            sb.Append(fileSuffix);

            // At last, we exclude all illegal file name characters
            InvalidCharacters.ForEach(invalidChar => sb.Replace(invalidChar.ToString(), Constants.UnderscoreSeparator, 0, sb.Length));

            return sb.ToString();
        }
    }
}
