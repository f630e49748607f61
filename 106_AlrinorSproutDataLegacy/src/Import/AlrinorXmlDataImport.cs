/*
 * Imports files through AlrinorXmlFile into a DataContext, following the same steps as the GSI
 * import but with a fixed version label. CheckFile reports the same version label for every file
 * and leaves the details to AlrinorXmlFileImport.GetDetails. Import times the open and import
 * steps separately and stores any exception on the result together with a placeholder data source.
 * It clears the catalog's Gatherer on every path and writes an audit entry only when data was
 * imported.
 */
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Alrinor.Sprout.Data.Legacy.Import
{
	/// <summary>
	/// Registered as "AlrinorXml"; its order index of 11 is one lower than the GSI import's 12.
	/// </summary>
	[SproutDataImportAttribute("AlrinorXml", 1)]
	internal sealed class AlrinorXmlDataImport : IDataImport, IDataConnector
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public string[] DependentFileExtensions
		{
			get
			{
				return null;
			}
		}

		public string DisplayName
		{
			get
			{
				return Resources.DataFormat_AlrinorXml;
			}
		}

		public string Name
		{
			get
			{
				// A literal that matches the key in the class attribute, while the GSI import
				// reads its name from resources.
				return "AlrinorXml";
			}
		}

		public int OrderIndex
		{
			get
			{
				return 11;
			}
		}

		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				return new SupportedFileType[]
				{
					new SupportedFileType(Resources.SupportedFileTypeAlrinorXml_Name, Resources.SupportedFileTypeAlrinorXml_Filter)
				};
			}
		}

		public bool SupportsMultithreading
		{
			get
			{
				return false;
			}
		}

		public CheckFileResult CheckFile(string fullPath)
		{
			// No file content is read to find a version, so every file gets the version-10 label.
			return new CheckFileResult(this, Resources.AlrinorXmlFileVersion10)
			{
				FileDetails = AlrinorXmlDataImport.GetDetails(fullPath)
			};
		}

		public ImportResult Import(string fileName, DataContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			// Created before the try block so the catch block can record an exception even when
			// Open fails.
			ImportResult importResult = new ImportResult();

			try
			{
				var stopwatch = Stopwatch.StartNew();
				using (AlrinorXmlFile alrinorXmlFile = AlrinorXmlFile.Open(fileName))
				{
					stopwatch.Stop();
					Logger.Info("Import of '{0}' successful: {1}ms", Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
					stopwatch.Restart();
					importResult = alrinorXmlFile.Import(context, null);
					stopwatch.Stop();
					// The message is formatted with the invariant culture before it is passed to
					// the logger.
					Logger.Info(string.Format(CultureInfo.InvariantCulture, "Import took {0}ms", stopwatch.ElapsedMilliseconds));
					importResult.DataSource = alrinorXmlFile.DataSource;
				}
			}
			catch (Exception exception)
			{
				importResult.Exception = exception;
				if (importResult.DataSource == null)
				{
					// Placeholder used when the failure came before the data source was copied;
					// its DataFormat is a string literal, not a resource value as in the GSI
					// import.
					importResult.DataSource = new DataSource
					{
						Name = Path.GetFileName(fileName),
						OriginalFilename = fileName,
						DataFormat = "LEICAXML"
					};
				}
			}
			finally
			{
				((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
			}

			if (importResult.HasDataImported)
			{
				ImportResult.CreateAuditLogEntry(context.Catalog, importResult);
			}

			return importResult;
		}

		/// <summary>
		/// Thin wrapper, so the handling of a null or missing path is left to
		/// AlrinorXmlFileImport.GetDetails.
		/// </summary>
		private static Dictionary<string, string> GetDetails(string fullPath)
		{
			return AlrinorXmlFileImport.GetDetails(fullPath);
		}
	}
}
