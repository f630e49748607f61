/*
 * Maps exporter and importer names to option view models and to saved import options, matching
 * names case-insensitively with ordinal comparison. Each lookup is a chain of name checks where
 * the first match wins, and it returns null when nothing matches. The two import methods try their
 * fixed names first. If none matches, the import is an IDataImportContainer and a file name is
 * given, they ask the container for the import that handles that file and recurse with it. Saved
 * options are read from the "load" settings record in the active session's global catalog inside a
 * read transaction, then converted from bytes.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Declared abstract and holds only static members, so it cannot be instantiated directly.
	/// </summary>
	internal abstract class OptionViewModelFactory
	{
		/// <summary>
		/// Gets the view model new export options
		/// </summary>
		public static DataOptionViewModelBase NewExportOptionsViewModel(string exporterName, DataContext context)
		{
			// StringComparer equality returns false when only one side is null, so a null
			// exporterName matches no check and falls through to the final null.
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "AsciiImport"))
				return new AsciiExportOptionsViewModel(context);

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "DEMExporter"))
				return new DEMExportOptionsViewModel(context);

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "EsriFileGeodatabaseExporter"))
				return new EsriFileGeodatabaseExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "GeomosNowExporter"))
				return new GeomosNowExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "GeoreferencedImagesExporter"))
				return new GeoreferencedImagesExportOptionsViewModel(context);

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "GsiImport"))
				return new GsiExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "OdaExporter"))
				return new OdaExportOptionsViewModel();

			// "OdaExporter2" reuses the same view model type as "OdaExporter", so both names
			// present identical export options.
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "OdaExporter2"))
				return new OdaExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "PclExporter"))
				return new PclExportOptionsViewModel();

			// Each of the four Pcl exporter names maps to the same PclExportOptionsViewModel.
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "PclExporter2"))
				return new PclExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "PclExporter3"))
				return new PclExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "PclExporter4"))
				return new PclExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "RinexImport"))
				return new RinexExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, @"SkiAsciiExporter"))
				return new SkiAsciiExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "ShapeFileExporter"))
				return new ShapeFileExportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "XsltExporter"))
				return new XsltStylesheetExportOptionsViewModel();
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "ImageExporter"))
				return new ImagesExportOptionsViewModel();
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "DbxExporter"))
				return new DbxExportOptionsViewModel("DbxExporter");
			// Both Dbx exporter names pass the same "DbxExporter" argument to the view model
			// constructor.
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "DbxExporter2"))
				return new DbxExportOptionsViewModel("DbxExporter");
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "LgoExporter"))
				return new AlrinorIconFieldExportOptionsViewModel();
			// Unlike the other checks, this tests membership in LandXmlExporters,
			// case-insensitively. For example, a name written entirely in lower case that matches
			// one of the six entries still selects the LandXml view model.
			if (LandXmlExporters.Contains(exporterName, StringComparer.OrdinalIgnoreCase))
				return new LandXmlExportOptionsViewModel();
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "NgsBlueBook"))
				return new NgsBlueBookExportOptionsViewModel();
			if (StringComparer.OrdinalIgnoreCase.Equals(exporterName, "TemplateExporter"))
				return new TemplateExportOptionsViewModel();

			return null;
		}

		/// <summary>
		/// Holds full type names rather than short names. As a static readonly field it is
		/// initialized before any static method of the class runs, even though it appears below the
		/// method that reads it.
		/// </summary>
		private static readonly string[] LandXmlExporters = { "Alrinor.Sprout.Operations.Survey.LandXml.BlocklandXmlExporter", "Alrinor.Sprout.Operations.Survey.LandXml.LandXmlBookLocationsExporter", "Alrinor.Sprout.Operations.Survey.LandXml.LandXmlBookMeasurementsExporter", "Alrinor.Sprout.Operations.Survey.LandXml.LandXmlQTreeExporter", "Alrinor.Sprout.Operations.Survey.LandXml.LandXmlTriangleModelExporter", "Alrinor.Sprout.Operations.Survey.LandXml.LandXmlOffsetExporter" };

		/// <summary>
		/// Returns the saved options object for the import, or null when the import is unknown, has
		/// no saved entry, or needs no options.
		/// </summary>
		public static IDataOptions NewImportDataOptions(IDataImport dataImport, string fileName)
		{
			var name = dataImport.Name;

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "LandXmlImport"))
			{
				// LandXmlImport returns null here, before the container fallback is ever reached.
				return null;
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "OdaImport"))
			{
				// "OdaImport" and "OdaImport2" both read the "OdaImportOptions" key, so they share
				// one stored set of options.
				return LoadOptions<OdaImportOptions>("OdaImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "OdaImport2"))
			{
				return LoadOptions<OdaImportOptions>("OdaImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "MdbImport"))
			{
				return LoadOptions<MdbImportOptions>("MdbImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "PclImport"))
			{
				return LoadOptions<PclImportOptions>("PclImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "AsciiImport"))
			{
				return LoadOptions<AsciiImportOptions>("AsciiImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "RinexImport"))
			{
				return LoadOptions<RinexImportOptions>("RinexImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "IfcImport"))
			{
				return LoadOptions<IfcImportOptions>("IfcImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "LgoImport"))
			{
				return LoadOptions<LgoImportOptions>("LgoImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "ImageImport"))
			{
				return LoadOptions<ImageImportOptions>("ImageImportOptions");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "DbxExporter"))
			{
				// The import name "DbxExporter" is read from the setting key "DbxImporter", not
				// from a key that matches its name.
				return LoadOptions<DbxImportOptions>("DbxImporter");
			}
			else if (StringComparer.OrdinalIgnoreCase.Equals(name, "AibotImport"))
			{
				return LoadOptions<AibotImportOptions>("AibotImporter");
			}

			// Reached only when no name above matched. Only a container can resolve a more
			// specific import for the given file.
			var container = dataImport as IDataImportContainer;
			if (container == null || string.IsNullOrEmpty(fileName))
			{
				return null;
			}

			// The resolved import then goes through the same name checks on recursion. If it is
			// itself a container, it is resolved again with the same file name.
			dataImport = container.GetDataImport(fileName);
			if (dataImport == null)
			{
				// nothing to do
				return null;
			}
			return NewImportDataOptions(dataImport, fileName);
		}

		/// <summary>
		/// Gets the view model new import options.
		/// </summary>
		public static DataOptionViewModelBase NewImportOptionsViewModel(IDataImport dataImport, string selectedFile, DataContext context)
		{
			// dataImport is dereferenced without a check, so a null import throws here instead of
			// returning null.
			var name = dataImport.Name;

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "AlrinorXmlImport"))
				return new AlrinorXmlImportOptionsViewModel();

			// Requires a non-null context. With a null context, "AsciiImport" skips this check and
			// continues to the container fallback below.
			if (StringComparer.OrdinalIgnoreCase.Equals(name, "AsciiImport") && context != null)
				return new AsciiImportOptionsViewModel(context, selectedFile);

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "OdaImport"))
				return new OdaImportOptionsViewModel();

			// Same view model type as "OdaImport", but constructed with an "Oda" argument.
			if (StringComparer.OrdinalIgnoreCase.Equals(name, "OdaImport2"))
				return new OdaImportOptionsViewModel("Oda");

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "PclImport"))
				return new PclImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "GsiImport"))
				return new GsiImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "TdsImport"))
				return new TdsImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "MdbImport"))
				return new MdbImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "RinexImport"))
				return new RinexImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "IfcImport"))
				return new IfcImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "LgoImport"))
				return new LgoImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "LandXmlImport"))
				return new LandXmlImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "ImageImport"))
				return new ImagesImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "DbxExporter"))
				return new DbxImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "AibotImport"))
				return new AibotImportOptionsViewModel();

			if (StringComparer.OrdinalIgnoreCase.Equals(name, "NGSDataSheetImport"))
				return new NGSDataSheetImportOptionsViewModel();

			var container = dataImport as IDataImportContainer;
			if (container == null || string.IsNullOrEmpty(selectedFile))
			{
				return null;
			}

			dataImport = container.GetDataImport(selectedFile);
			if (dataImport != null)
			{
				// The original context is passed into the recursive call, so the context
				// requirement for "AsciiImport" still applies.
				return NewImportOptionsViewModel(dataImport, selectedFile, context);
			}

			return null;
		}

		/// <summary>
		/// settingKey is typed as object but cast to string, so a non-string key throws
		/// InvalidCastException.
		/// </summary>
		private static T LoadOptions<T>(object settingKey)
		{
			var activeSession = SessionManager.Instance.ActiveSession;
			// Stored options cannot be read without a session, so this throws rather than
			// returning default.
			if (activeSession == null)
				throw new ActiveSessionRequiredException();
			// The "global" entry must be a Perspective<IGlobalCatalog>, otherwise the cast throws.
			var globalCatalog = (Perspective<IGlobalCatalog>)activeSession["global"];
			using (var tr = globalCatalog.Catalog.BeginRead())
			{
				// Fetches the single GenericSettings record stored under the key "load". When it
				// is absent, the method falls through to return default.
				var loadOptions = tr.Get<GenericSettings, string>("load");
				if (loadOptions != null)
				{
					// Checking ContainsKey first means a missing entry yields default(T) instead
					// of a lookup failure.
					if (loadOptions.Properties.ContainsKey((string)settingKey))
					{
						// The stored value must be a byte array, or the cast throws before
						// conversion.
						return Persistence.BinaryConverter.FromByteArray<T>((byte[])loadOptions.Properties[(string)settingKey]);
					}
				}
			}
			// default(T) is null for reference types, which callers treat the same as "no
			// options".
			return default(T);
		}
	}
}
