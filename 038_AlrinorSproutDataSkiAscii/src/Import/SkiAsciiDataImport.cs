/*
 * Recognises and imports ".ski" text files. CheckFile reads the first header lines through
 * IsSkiAsciiFile and returns file details for display. Import opens the file with SkiAsciiFile,
 * writes its data into the given DataContext and times both steps. While Import runs, a delegate
 * is attached to the catalog to note whether anything was modified. The delegate is removed again
 * in a finally block. An audit entry is written only when that flag is set.
 */
using Alrinor.Sprout.Data.SkiAscii.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Alrinor.Sprout.Data.SkiAscii.Import
{
	[SproutDataImport("SkiAscii", 1)]
	internal sealed class SkiAsciiDataImport : IDataImport, IDataConnector
	{

		private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

		public string[] DependentFileExtensions => null;

		public string DisplayName => Properties.Resources.ImporterName_SkiAscii;

		public string Name => "SkiAscii";

		public int OrderIndex => 57;

		/// <summary>
		/// A new one-element array is built on each read. The extension is given as "ski", without
		/// a leading dot.
		/// </summary>
		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				SupportedFileType[] array = new SupportedFileType[1];
				int num = 0;
				string resourceString = Properties.Resources.SupportedFileTypeImportSkiAscii;
				string[] array2 = new string[1];
				array2[0] = "ski";
				array[num] = new SupportedFileType(resourceString, array2);
				return array;
			}
		}

		public bool SupportsMultithreading => false;

		/// <summary>
		/// A null path throws. An empty path, a missing file or an unrecognised header all return
		/// the "version unknown" result flagged false, so callers can probe arbitrary files without
		/// catching exceptions.
		/// </summary>
		public CheckFileResult CheckFile(string fullPath)
		{
			if (fullPath == null)
			{
				throw new ArgumentNullException("fullPath");
			}
			// Only the empty string can reach here, since null was rejected above.
			if (string.IsNullOrEmpty(fullPath))
			{
				return new CheckFileResult(this, Alrinor.Sprout.Data.SkiAscii.Properties.Resources.SkiAsciiFileVersionUnknown, false);
			}
			if (!File.Exists(fullPath))
			{
				return new CheckFileResult(this, Alrinor.Sprout.Data.SkiAscii.Properties.Resources.SkiAsciiFileVersionUnknown, false);
			}
			FileInfo fileInfo = new FileInfo(fullPath);
			Dictionary<string, string> details;
			if (!IsSkiAsciiFile(fileInfo, out details))
			{
				return new CheckFileResult(this, Alrinor.Sprout.Data.SkiAscii.Properties.Resources.SkiAsciiFileVersionUnknown, false);
			}
			// The name, size and modification time come first. The header-derived entries from
			// IsSkiAsciiFile are then added to the same dictionary.
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(Alrinor.Sprout.Data.SkiAscii.Properties.Resources.CheckFileResult_DisplayName, fileInfo.Name);
			dictionary.Add(Alrinor.Sprout.Data.SkiAscii.Properties.Resources.CheckFileResult_FileSize, FileSizeConverter.ToDisplayString(fileInfo.Length));
			dictionary.Add(Alrinor.Sprout.Data.SkiAscii.Properties.Resources.CheckFileResult_DateModified, DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
			foreach (KeyValuePair<string, string> current in details)
			{
				dictionary.Add(current.Key, current.Value);
			}
			return new CheckFileResult(this, Alrinor.Sprout.Data.SkiAscii.Properties.Resources.SkiAsciiFileVersion1)
			{
				FileDetails = dictionary
			};
		}

		public ImportResult Import(string fileName, DataContext context)
		{
			ImportResult importResult = new ImportResult();
			SkiAsciiFile skiAsciiFile = null;
            try
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = delegate (ICatalogOperationUnit unit, CatalogOperation catalogOperation, object obj)
                {
                    if (catalogOperation == CatalogOperation.Modified)
                    {
                        importResult.HasDataImported = true;
                        unit.Gatherer = null;
                    }
                };
                // Opening and importing are timed separately, so the log shows parse cost and
                // data-context cost as two figures.
                skiAsciiFile = SkiAsciiFile.Open(fileName);
                stopwatch.Stop();
                Logger.Info("Loading {0} file duration {1} ms.", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();
                skiAsciiFile.Import(context);
                stopwatch.Stop();
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Importing file duration {0} ms.", stopwatch.ElapsedMilliseconds));
                // This is the last statement in the try block, so a failure at any earlier step
                // leaves DataSource null.
                importResult.DataSource = skiAsciiFile.DataSource;
            }
            catch(Exception e)
            {
                // On failure, a minimal DataSource is built from the file name so the result still
                // identifies the source. The exception is stored in the result instead of being
                // rethrown.
                if(importResult.DataSource == null)
                {
                    importResult.DataSource = new DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = "SkiAscii"
                    };
                }
                importResult.Exception = e;
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
				// The catalog hook and the open file are released here whether the import
				// succeeded or threw, so later catalog changes cannot set this result's flag.
				if(skiAsciiFile != null)
				{
					skiAsciiFile.Dispose();
				}
            }
            // This runs even after an exception, so data partially written before the failure is
            // still audited.
            if (importResult.HasDataImported)
            {
                ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
            }
            return importResult;
		}

		/// <summary>
		/// The object argument is cast to FileInfo, so any other type fails at the cast. The header
		/// is read line by line: the linear unit, then the coordinate type, then a reference
		/// ellipsoid line for non-Cartesian files only.
		/// </summary>
		private static bool IsSkiAsciiFile(object fileInfo, out Dictionary<string, string> details)
		{
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}
			details = new Dictionary<string, string>();
			if (!((FileInfo)fileInfo).Exists)
			{
				return false;
			}
			StreamReader streamReader = new StreamReader(((FileInfo)fileInfo).OpenRead());
            try
			{
				LinearUnit unit;
                if (!Conversion.TryParseUnitHeader(streamReader.ReadLine(), out unit))
				{
					return false;
				}
				details.Add(Alrinor.Sprout.Data.SkiAscii.Properties.Resources.CheckFileResult_LinearUnit, EnumTranslationProvider.GetTranslation<LinearUnit>(unit));
				CoordinateSystemKind kind;
                if (!Conversion.TryParseCoordinateTypeHeader(streamReader.ReadLine(), out kind))
				{
					return false;
				}
				details.Add(Properties.Resources.CheckFileResult_CoordinateType, EnumTranslationProvider.GetTranslation<CoordinateSystemKind>(kind));
				GeodeticDatumKind datum;
				// Cartesian files read no third line and are labelled with NAD83. For example, the
				// label is the NAD83 translation followed directly by the Cartesian translation,
				// since "{0}{1}" adds no separator.
				if (kind == CoordinateSystemKind.Cartesian)
				{
					// This overwrites the coordinate-type entry added just above, replacing the
					// bare kind with datum plus kind.
					details[Properties.Resources.CheckFileResult_CoordinateType] = string.Format(CultureInfo.CurrentUICulture, "{0}{1}", new object[]
					{
						EnumTranslationProvider.GetTranslation<GeodeticDatumKind>(GeodeticDatumKind.NAD83),
						EnumTranslationProvider.GetTranslation<CoordinateSystemKind>(kind)
					});
				}
				else if (!Conversion.TryParseReferenceEllipsoidHeader(streamReader.ReadLine(), out datum))
				{
					// An unparsable ellipsoid line does not reject the file. The datum falls back
					// to WGS84, and the third line has already been consumed.
					details[Properties.Resources.CheckFileResult_CoordinateType] = string.Format(CultureInfo.CurrentUICulture, "{0}{1}", new object[]
					{
						EnumTranslationProvider.GetTranslation<GeodeticDatumKind>(GeodeticDatumKind.WGS84),
						EnumTranslationProvider.GetTranslation<CoordinateSystemKind>(kind)
					});
				}
				else
				{
					details[Properties.Resources.CheckFileResult_CoordinateType] = string.Format(CultureInfo.CurrentUICulture, "{0}{1}", new object[]
					{
						EnumTranslationProvider.GetTranslation<GeodeticDatumKind>(datum),
						EnumTranslationProvider.GetTranslation<CoordinateSystemKind>(kind)
					});
				}
			}
			catch (IOException ex)
			{
				Logger.Error("Cannot parse unit header: {0}. Error: {1}", new object[]
				{
					((FileSystemInfo)fileInfo).FullName,
					ex.Message
				});
			}
            finally
			{
                // Disposing the reader also closes the stream opened by OpenRead.
                if (streamReader != null)
				{
					streamReader.Dispose();
				}
			}
			return true;
		}
	}
}
