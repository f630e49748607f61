using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// Base view model for a view model dealing with importing files.
    /// </summary>
    internal abstract class ImporterBaseViewModel : PropertyChangedBase
    {
        #region Fields
        /// <summary>
        /// File extensions supported.
        /// </summary>
        private readonly HashSet<string> fileExtensions;

        /// <summary>
        /// Name of the importer to display.
        /// </summary>
        private readonly string importerDisplayName;

        /// <summary>
        /// Name of importer as defined by DOM.
        /// </summary>
        private readonly string importerName;

        /// <summary>
        /// Supported file types.
        /// </summary>
        private readonly List<SupportedFileType> supportedFileTypes; 
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterBaseViewModel"/> class.
        /// </summary>
        /// <param name="importerDisplayName">
        /// Name of the importer to display.
        /// </param>
        /// <param name="importerName">
        /// Name of importer as defined by DOM.
        /// </param>
        /// <param name="fileTypes">
        /// The file types.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="importerDisplayName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="importerName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="fileTypes"/> is null.
        /// </exception>
        protected ImporterBaseViewModel(string importerDisplayName, string importerName, IEnumerable<SupportedFileType> fileTypes)
        {
            if (string.IsNullOrEmpty(importerDisplayName))
            {
                throw new ArgumentNullException("importerDisplayName");
            }

            if (string.IsNullOrEmpty(importerName))
            {
                throw new ArgumentNullException("importerName");
            }

            if (fileTypes == null)
            {
                throw new ArgumentNullException("fileTypes");
            }

            this.importerDisplayName = importerDisplayName;
            this.importerName = importerName;
            // The file types are copied into a new list, so later changes to the caller's sequence
            // do not reach this instance; the list exposed by SupportedFileTypes can still be
            // changed by callers.
            this.supportedFileTypes = new List<SupportedFileType>(fileTypes);

            // Extensions are stored without a leading dot and compared case-insensitively, so
            // ".SHP" and "shp" count as one entry and duplicates across file types collapse. An
            // empty fileTypes sequence is accepted and leaves the set empty.
            this.fileExtensions =
                new HashSet<string>(
                    this.SupportedFileTypes.SelectMany(ft => ft.Extensions).Select(e => e.TrimStart('.')),
                    StringComparer.InvariantCultureIgnoreCase);
        } 
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the file extensions.
        /// </summary>
        /// <value>
        /// The file extensions.
        /// </value>
        public IEnumerable<string> FileExtensions
        {
            get
            {
                return this.fileExtensions;
            }
        }

        /// <summary>
        /// Gets the file filter.
        /// </summary>
        /// <value>
        /// The file filter.
        /// </value>
        public string FileFilter
        {
            get
            {
                // Builds one dialog filter entry, for example extensions "shp" and "gpx" give
                // "Name (*.shp;*.gpx)|*.shp;*.gpx". The order follows the hash set and is not
                // guaranteed.
                var extensions = string.Join(";", this.fileExtensions.Select(s => "*." + s));
                return this.ImporterDisplayName + " (" + extensions + ")|" + extensions;
            }
        }

        /// <summary>
        /// Gets the name of the importer to display.
        /// </summary>
        /// <value>
        /// The name of the importer to display.
        /// </value>
        public string ImporterDisplayName
        {
            get
            {
                return this.importerDisplayName;
            }
        }

        /// <summary>
        /// Gets the name of importer as defined by DOM.
        /// </summary>
        /// <value>
        /// The name of importer as defined by DOM.
        /// </value>
        public string ImporterName
        {
            get
            {
                return this.importerName;
            }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>
        /// The supported file types.
        /// </value>
        public List<SupportedFileType> SupportedFileTypes
        {
            get
            {
                return this.supportedFileTypes;
            }
        } 
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the combined file dialog filter for the specified importers.
        /// </summary>
        /// <param name="displayName">
        /// The display name.
        /// </param>
        /// <param name="importers">
        /// The importers.
        /// </param>
        /// <returns>
        /// File dialog filter.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="displayName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="importers"/> is null.
        /// </exception>
        public static string BuildFileDialogFilter(string displayName, IEnumerable<ImporterBaseViewModel> importers)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentNullException("displayName");
            }

            if (importers == null)
            {
                throw new ArgumentNullException("importers");
            }

            // Extensions shared by several importers are not merged here, so a pattern can repeat
            // in the combined entry.
            var allSupportedFileExtensions = string.Join(";", importers.SelectMany(i => i.FileExtensions).Select(s => "*." + s));

            StringBuilder sb = new StringBuilder();
            sb.Append(displayName);
            sb.Append(" (");
            sb.Append(allSupportedFileExtensions);
            sb.Append(")|");
            sb.Append(allSupportedFileExtensions);
            // The combined entry comes first, so the dialog shows all supported types by default;
            // each importer then adds its own description|pattern pair.
            sb.Append("|");

            // The importers sequence is enumerated twice here, so a lazily built sequence must
            // yield the same importers both times.
            foreach (ImporterBaseViewModel importer in importers)
            {
                sb.Append(importer.FileFilter);
                sb.Append("|");
            }

            // The all-files resource text is appended with no trailing separator, so the string
            // ends on a complete pair as the dialog filter format requires.
            sb.Append(Properties.Resources.ImporterViewModelBase_BuildFileFilter_AllFiles);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the file picker extension filters for the specified importers.
        /// </summary>
        /// <param name="displayName">
        /// The display name.
        /// </param>
        /// <param name="importers">
        /// The importers.
        /// </param>
        /// <returns>
        /// A collection of extension filters.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="displayName"/> is null or empty.
        /// 
        /// or
        /// 
        /// <paramref name="importers"/> is null.
        /// </exception>
        public static IList<ExtensionFilter> BuildFilePickerExtensionFilters(string displayName, IEnumerable<ImporterBaseViewModel> importers)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentNullException("displayName");
            }

            if (importers == null)
            {
                throw new ArgumentNullException("importers");
            }

            // Materialised once, because the same array supplies both the label text and the
            // patterns of the first filter.
            var allSupportedFileExtensions = importers.SelectMany(i => i.FileExtensions).Select(s => "*." + s).ToArray();

            var extensionFilters = new List<ExtensionFilter>
            {
                new ExtensionFilter(string.Format(CultureInfo.CurrentCulture, "{0} ({1})", displayName, string.Join(", ", allSupportedFileExtensions)), allSupportedFileExtensions)
            };

            // Labels list the patterns separated by a comma and a space, for example "Name (*.shp,
            // *.gpx)", whereas the dialog filter uses semicolons. No all-files entry is added
            // here.
            extensionFilters.AddRange(importers.Select(importer => new ExtensionFilter(string.Format(CultureInfo.CurrentCulture, "{0} ({1})", importer.ImporterDisplayName, string.Join(", ", importer.FileExtensions.Select(s => "*." + s).ToArray())), importer.FileExtensions.Select(s => "*." + s).ToArray())));

            return extensionFilters;
        }

        /// <summary>
        /// Determines whether the specified file extension is supported.
        /// </summary>
        /// <param name="fileExtension">
        /// The file extension.
        /// </param>
        /// <returns>
        /// a value indicating whether the specified file extension is supported.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="fileExtension"/> is null or empty.
        /// </exception>
        public bool SupportsFileExtension(string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new ArgumentNullException("fileExtension");
            }

            // Input with or without a leading dot matches, and the case is ignored. "." alone
            // trims to an empty string and is not rejected.
            return this.fileExtensions.Contains(fileExtension.TrimStart('.'));
        }
        #endregion
    }
}
