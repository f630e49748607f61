namespace Alrinor.Sprout.Data
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Persistence;
    using NLog;

    /// <summary>
    /// Provides access to the DataImports.
    /// </summary>
    public class ImporterSource : IImporterSource
    {
        /// <summary>
        /// Never assigned in the shown code, so it stays null; IsExcludedFromAllFilesImporter then
        /// throws on Contains, logs a warning and returns false, so the all-files importer is never
        /// excluded.
        /// </summary>
        private static readonly string[] ExcludedFromAllFilesImporter;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly List<IDataImport> dataImporters;
        private readonly IDataImport archiveDataImport;
        private readonly IDataImport allFilesImporter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImporterSource"/> class.
        /// </summary>
        /// <param name="importers">The data importer.</param>
        public ImporterSource(IEnumerable<IDataImport> importers)
        {
            // Created before the null check so the field is assigned on every path; a null
            // argument still throws before any importer is registered.
            this.dataImporters = new List<IDataImport>();

            if (importers is null)
            {
                throw new ArgumentNullException(nameof(importers));
            }

            foreach (var importer in importers)
            {
                // A faulty importer is logged and skipped rather than failing the whole registry,
                // including a second all-files importer, which is dropped while the first is kept.
                try
                {
                    if (importer.SupportedFileTypes.Any(s => s.IsAllFilesFilter))
                    {
                        if (this.AllFilesImporter != null)
                        {
                            throw new NotSupportedException("System cannot handle multiple all files data importers");
                        }

                        this.allFilesImporter = importer;
                    }
                    else
                    {
                        this.dataImporters.Add(importer);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            // Built after the loop so the archive importer sees every specific importer
            // registered; it is added last, so it is not in its own list.
            this.archiveDataImport = new ArchiveDataImport(this.dataImporters);
            this.dataImporters.Add(this.archiveDataImport);
        }

        /// <summary>
        /// Gets a value for the all files importer
        /// </summary>
        public IDataImport AllFilesImporter
        {
            get => this.allFilesImporter;
        }

        /// <summary>
        /// Gets the data importes, excluding all files importers
        /// </summary>
        public IEnumerable<IDataImport> DataImporters
        {
            get => this.dataImporters;
        }

        /// <summary>
        /// Gets the <see cref="IDataImport"/> by name
        /// </summary>
        /// <param name="name">The name</param>
        /// <returns>The data importer</returns>
        public IDataImport this[string name]
        {
            get => this.TryGetImporterByName(name, out var importer) ? importer : null;
        }

        /// <summary>
        /// Gets a collection of applicable <see cref="IDataImport"/>
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>Collection of data importers.</returns>
        public IEnumerable<IDataImport> GetImporter(string filename)
        {
            // The all-files importer is always appended after the specific matches, so callers
            // trying the results in order reach it last.
            var importer = GetImporter(filename, this.dataImporters);

            // Include the all files importer, but exclude it for certain files
            if (this.AllFilesImporter != null && !IsExcludedFromAllFilesImporter(filename))
            {
                importer = importer.Concat(new[] { this.AllFilesImporter });
            }

            return importer;
        }

        /// <summary>
        /// Try get the data importer by name
        /// </summary>
        /// <param name="name">Importer name</param>
        /// <param name="dataImport">Populated importer or null</param>
        /// <returns>True if successful</returns>
        public bool TryGetImporterByName(string name, out IDataImport dataImport)
        {
            // The all-files importer is searched after the specific ones, so on a duplicate name
            // the specific importer wins; WhereNotNull drops it when none was registered.
            dataImport = this.dataImporters.Concat(new[] { this.AllFilesImporter })
                                           .WhereNotNull()
                                           .FirstOrDefault(i => string.Equals(name, i.Name, StringComparison.OrdinalIgnoreCase));

            return dataImport != null;
        }

        private static IEnumerable<IDataImport> GetImporter(object filename, IEnumerable<IDataImport> importers)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (importers == null)
            {
                throw new ArgumentNullException(nameof(importers));
            }

            // Filters marked as all-files are skipped here so a catch-all entry inside a specific
            // importer does not make it match every file.
            return importers.Where(i => i.SupportedFileTypes.Any(ft => !ft.IsAllFilesFilter && ft.IsMatch((string)filename)));
        }

        private static bool IsExcludedFromAllFilesImporter(object fileName)
        {
            try
            {
                // Path.GetExtension returns the extension with its leading dot, for example ".zip"
                // for "data.zip", so excluded entries must include the dot.
                var extension = Path.GetExtension((string)fileName);
                if (ExcludedFromAllFilesImporter.Contains(extension, StringComparer.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Warn(e);
                return false;
            }

            return false;
        }
    }
}
