using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Import.SBG
{
    /// <summary>
    /// Class <see cref="SbgLocalizationDataImport" /> is able to import SBG localization file (*.LOK)
    /// </summary>
    [SproutDataImport("SBGLocalizationLOK", 1)]
    internal sealed class SbgLocalizationDataImport : IDataImport, ITransformationSetImport
    {
        #region IDataImport

        /// <summary>
        /// Gets an array of dependent file extensions.
        /// </summary>
        /// <value>An array of file extensions, that are required for the import of this file.</value>
        public string[] DependentFileExtensions
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the display name of this import (for example in the UI).
        /// <para>It is expected, that the name matches <see cref="SupportedFileTypes" />.</para>
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return Resources.DataFormat_SBGLocalization; }
        }

        /// <summary>
        /// Gets the name of the provider.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return "SBGLocalizationLOK"; }
        }

        /// <summary>
        /// Gets an order index, used to determine the order of ImportProviders in the UI.
        /// </summary>
        /// <value>The  order index.</value>
        public int OrderIndex
        {
            get { return 38; }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on every read, so callers may change it without affecting
                // later reads.
                return new[]
                {
                    new SupportedFileType(Resources.SupportedFileTypeSBGLocalization_Name, false, "*.LOK")
                };
            }
        }

        /// <summary>
        /// Gets a value indicating  whether this import supports a multithreading import.
        /// </summary>
        /// <value><c>true</c> if supporting multithreading; otherwise,<c>false</c>.</value>
        public bool SupportsMultithreading
        {
            get { return false; }
        }

        /// <summary>
        /// Checks, if this data import can import the specified file
        /// </summary>
        /// <param name="fullPath">The full path of the file.</param>
        /// <exception cref="System.ArgumentNullException"><i>fullPath</i> is <c>null</c> or empty</exception>
        /// <returns>Returns a <see cref="CheckFileResult"/> if the file exists, otherwise <c>null</c>.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentNullException("fullPath");
            }

            // A missing file gives null instead of a result, so callers have to tell this case
            // apart from a file that exists.
            if (!File.Exists(fullPath))
            {
                return null;
            }

            // No content check is done here; any existing file is reported as importable, and the
            // choice rests on the *.LOK extension alone.
            var fileInfo = new FileInfo(fullPath);

            var details = new Dictionary<string, string>
            {
                {"FileName", Path.GetFileName(fullPath)},
                {"FileSize", FileSizeConverter.ToDisplayString(fileInfo.Length)},
                {"DateModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)}
            };

            return new CheckFileResult(this, Resources.DataFormat_SBGLocalization) { FileDetails = details };
        }

        /// <summary>
        /// Imports the specified file into the sprout file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>Returns the created <see cref="ImportResult"/>.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            // Checked before the try block because the finally block dereferences context.Catalog;
            // a null context would otherwise fail inside the finally block.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            ImportResult result = new ImportResult();

            try
            {
                // If Open or Import throws, result is still the empty instance created above, so
                // the catch block writes the exception into an object the caller always receives.
                using (ILegacyFile legacyFile = SbgLocalizationFile.Open(fileName))
                {
                    result = legacyFile.Import(context);
                }
            }
            catch (Exception e)
            {
                result.Exception = e;

                // A DataSource is set only when none exists yet, so any source that was already
                // recorded is not overwritten by the file-name fallback.
                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource
                        {
                            Name = Path.GetFileName(fileName),
                            OriginalFilename = fileName,
                            DataFormat = "SBG Localization"
                        };
                }
            }
            finally
            {
                // The gatherer is cleared on success and on failure, so nothing stays attached to
                // the catalog after this import ends.
                context.Catalog.Gatherer = null;
            }

            // The audit entry is written only when data was actually imported, even if an
            // exception was recorded, so a failed open leaves no log entry.
            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        #endregion

        #region ITransformationSetImport Members

        /// <summary>
        /// Imports the transformation set file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="System.ArgumentNullException"><i>context</i> is <c>null</c></exception>
        /// <returns>Import result object.</returns>
        public ImportResult ImportTransformationSet(
          string fileName, IList<ITransformationSet> transformationSets, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            ImportResult result = new ImportResult();

            try
            {
                // This follows the same error, data source and audit handling as Import, but fills
                // the given transformation sets instead of importing into the catalog.
                using (ILegacyFile legacyFile = SbgLocalizationFile.Open(fileName))
                {
                    result = legacyFile.ImportTransformationSet(transformationSets, context);

                }
            }
            catch (Exception e)
            {
                result.Exception = e;

                // This fallback keeps the same "SBG Localization" format label that Import uses
                // for a failed open.
                if (result.DataSource == null)
                {
                    result.DataSource = new DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = "SBG Localization"
                    };
                }
            }
            finally
            {
                // This is cleared under the same rule as in Import, whatever the outcome of the
                // call.
                context.Catalog.Gatherer = null;
            }

            if (result.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, result);
            }

            return result;
        }

        /// <summary>
        /// Without the sets to fill, the localization has nothing to import into.
        /// </summary>
        public ImportResult ImportTransformationSet(string fileName, DataContext context)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
