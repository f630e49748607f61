/*
 * Adapts LandXML files to the workspace import contracts. It classifies a file's version for
 * selection, imports a full data set into a DataContext, and reads code tables and transformation
 * sets. CheckFile relies on the static LandXmlFileImport helper to classify the file. The import
 * methods open a LandXmlFile, hand it the context or target, and dispose it afterwards. They catch
 * failures and return them in ImportResult.Exception, except for the argument checks in the code
 * table import and the two overloads that throw NotSupportedException.
 */
using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	[SproutDataImportAttribute("LandXml", 1)]
	internal sealed class LandXmlDataImport : IDataImport, IDataConnector, ITransformationSetImport, ICodeTableImport
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#region IDataImport

		/// <summary>
		/// Returning null means no companion files are listed for this format.
		/// </summary>
		public string[] DependentFileExtensions
		{
			get { return null; }
		}

		public string DisplayName
		{
			get { return Properties.Resources.DataFormat_LandXml; }
		}

		public string Name
		{
			get { return DataFormats.LandXml; }
		}

		public int OrderIndex
		{
			get { return 30; }
		}

		/// <summary>
		/// A new array is built on every read, so callers cannot change a shared instance.
		/// </summary>
		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				return new [] { new SupportedFileType(Properties.Resources.SupportedFileTypeImportLandxml, "*.xml")};
			}
		}
		
		public bool SupportsMultithreading
		{
			get { return false; }
		}


		/// <summary>
		/// Maps the detected version to a result carrying a localized format label and the file
		/// details for that label. Only Unknown and unlisted enum values pass false as the third
		/// argument, and they are the only results built without details.
		/// </summary>
		public CheckFileResult CheckFile(string fullPath)
		{
			switch (LandXmlFileImport.GetVersion(fullPath))
			{
				case LandXmlVersion.Unknown:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersionUnknown, false);
				case LandXmlVersion.V10:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion10)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion10)
					};
				case LandXmlVersion.V11:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion11)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion11)
					};
				// IsHexagonXml and HexagonXmlVersion take no path and are read right after
				// GetVersion has run on this file. Only V12 files are tested for the Hexagon
				// variant.
				case LandXmlVersion.V12:
                    if (LandXmlFileImport.IsHexagonXml)
                    {
                        switch (LandXmlFileImport.HexagonXmlVersion)
                        {
                            case HeXmlVersion.V11:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion11)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion11)
                                };
                            case HeXmlVersion.V12:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion12)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion12)
                                };
                            case HeXmlVersion.V13:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion13)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion13)
                                };
                            case HeXmlVersion.V15:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion15)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion15)
                                };
                            case HeXmlVersion.V16:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion16)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion16)
                                };
                            case HeXmlVersion.V17:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion17)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion17)
                                };
                            case HeXmlVersion.V18:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion18)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion18)
                                };
                            case HeXmlVersion.V19:
                                return new CheckFileResult(this, Properties.Resources.HeXMLFileVersion19)
                                {
                                    FileDetails = GetDetails(fullPath, Properties.Resources.HeXMLFileVersion19)
                                };
					}
                    }

		            // Reached by non-Hexagon 1.2 files and by Hexagon files whose version is not
		            // one of the cases above. Both get the plain LandXML 1.2 label.
		            return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
                    {
                        FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
                    }; 
                case LandXmlVersion.V20:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion20)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion20)
					};
				// Each Inframodel variant below is reported with the LandXML 1.2 label and
				// details.
				case LandXmlVersion.Inframodel300:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
					};
				case LandXmlVersion.Inframodel301:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
					};
				case LandXmlVersion.Inframodel400:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
					};
				case LandXmlVersion.Inframodel401:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
					};
				case LandXmlVersion.Inframodel402:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersion12)
					{
						FileDetails = GetDetails(fullPath, Properties.Resources.LandXMLFileVersion12)
					};
				default:
					return new CheckFileResult(this, Properties.Resources.LandXMLFileVersionUnknown, false);
			}
		}

		/// <summary>
		/// Opens the file, times the open and the import separately, and watches catalog operations
		/// to learn whether anything was actually stored. Exceptions are captured in the result,
		/// and the audit entry is written after cleanup.
		/// </summary>
		public ImportResult Import(string fileName, DataContext context)
		{
			var importResult = new ImportResult(); 
			LandXmlFile dom = null;

			try
			{
				var sw = Stopwatch.StartNew();
				dom = LandXmlFile.Open(fileName);
				sw.Stop();
				Logger.Info(Resources.LogDataModelClosed, Path.GetFileName(fileName), sw.ElapsedMilliseconds);
				sw.Restart();
				// The first Commit or Reset on a unit sets HasDataImported. The handler then
				// detaches itself from that unit so later operations on it are not seen. Reset
				// counts too, so a reset unit still marks the import as having data.
				context.Catalog.Gatherer = new Action<ICatalogOperationUnit, CatalogOperation, object>((unit, catalogOperation, obj) =>
				{
					if (catalogOperation == CatalogOperation.Commit || catalogOperation == CatalogOperation.Reset)
					{
						importResult.HasDataImported = true;
						unit.Gatherer = null;
					}
				});
				dom.Import(context);
				sw.Stop();
				Logger.Info(String.Format(CultureInfo.InvariantCulture, Resources.LogDataInserted, sw.ElapsedMilliseconds));
				// Only a run that gets through dom.Import without throwing takes the data source
				// from the opened file.
				importResult.DataSource = dom.DataSource;
			}
			catch (Exception ex)
			{
				importResult.Exception = ex;

				// The fallback source keeps the file name with its extension, so a failed import
				// still reports which file it concerned.
				if (importResult.DataSource == null)
				{
					importResult.DataSource = new DataSource
					{
						Name = Path.GetFileName(fileName),
						OriginalFilename = fileName,
						DataFormat = DataFormats.LandXml
					};
				}
			}
			finally
			{
				// The catalog-wide gatherer is cleared even on failure, so catalog work after this
				// import no longer reaches the handler and the captured result.
				context.Catalog.Gatherer = null;
				if (dom != null)
					dom.Dispose();
			}

			// The audit entry depends only on the flag, so an import that committed some data and
			// then threw is still logged.
			if (importResult.HasDataImported)
				ImportResult.CreateAuditLogEntry(context.Catalog, importResult);

			return importResult;
		}

		/// <summary>
		/// Code tables are only supported through the overload that takes the target ICodeTable.
		/// </summary>
		public ImportResult ImportCodeTable(string fileName, DataContext context)
		{
			throw new NotSupportedException();
		}
		#endregion IDataImport

		#region IDataConnector
		
		/// <summary>
		/// The argument checks throw before the try, so they reach the caller instead of being
		/// stored in the result.
		/// </summary>
		public ImportResult ImportCodeTable(string fileName, ICodeTable codeTable, DataContext context)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			if (codeTable == null)
				throw new ArgumentNullException("codeTable");
			if (context == null)
				throw new ArgumentNullException("context");

			// This default result names the source without the extension, unlike the fallback in
			// Import.
			ImportResult result = new ImportResult
			{
				DataSource = new DataSource
				{
					Name = Path.GetFileNameWithoutExtension(fileName),
					OriginalFilename = fileName,
					DataFormat = DataFormats.LandXml
				}
			};
            try
            {
                using (var lxml = LandXmlFile.Open(fileName))
                {
                    var codeTableResult = lxml.ImportCodeTable(codeTable, context);
                    // A non-null result from the file replaces the default entirely, including its
                    // DataSource.
                    if (codeTableResult != null)
                        result = codeTableResult;
                }
            }
            catch (Exception ex)
            {
	            // The exception is attached to whichever result is current, so a failure still
	            // carries the default DataSource built from the file name.
	            result.Exception = ex;
            }
            return result;
		}

		/// <summary>
		/// Fills the caller's list in place. The returned result carries only the flag or the
		/// exception and never a DataSource.
		/// </summary>
		public ImportResult ImportTransformationSet(string fileName, IList<ITransformationSet> transformationSets, DataContext context)
		{
			try
			{
				// The opened file is disposed once the sets are read. HasDataImported is true whenever the list
				// holds any entries after the call, including entries that were already there
				// before it.
				using (var lxml = LandXmlFile.Open(fileName))
					lxml.ImportTransformationSet(transformationSets, context.Catalog);
				return new ImportResult { HasDataImported = transformationSets.Any() };
			}
			catch (Exception ex)
			{
				// A null transformationSets or context also ends up here, because both are first
				// used inside the try.
				return new ImportResult { Exception = ex };
			}
		}

		/// <summary>
		/// Transformation sets need a caller-supplied list, so this overload is unsupported.
		/// </summary>
		public ImportResult ImportTransformationSet(string fileName, DataContext context)
		{
			throw new NotSupportedException();
		}

		private static Dictionary<string, string> GetDetails(string fullPath, string format)
		{
			return LandXmlFileImport.GetDetails(fullPath, format);
		}

		#endregion IDataConnector
	}
}
