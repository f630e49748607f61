/*
 * Exports catalog data through a user-chosen XSLT stylesheet. ExportCatalog checks the stylesheet
 * options and writes an intermediate HeXml source file next to the target with the LandXml writer.
 * It then transforms that file into the final output and deletes the intermediate file.
 * GetStyleSheetFileName resolves the stylesheet path, GetFileExtension takes the output extension
 * from the stylesheet, and GuessStyleSheetHexmlVersion picks the HeXml version when the options
 * name none. Errors are stored on the returned ExportResult rather than thrown, except those
 * raised outside its try blocks.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	[SproutDataExport("HeXmlXslt", 1)]
	internal sealed class HeXmlStylesheetDataExport : LandXmlDataExport, IHasRuntimeFileExtension
	{
		public override string DisplayName => Resources.SupportedFileTypeExportHeXml15Xslt;
		public override string Name => "HeXmlXslt";
		public override int OrderIndex => 26;

		/// <summary>
		/// Reports success through HasDataExported and failure through Exception; errors from the
		/// write phase and the transform phase are caught separately, so a transform error can
		/// follow a successful write.
		/// </summary>
		public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			// provide additional options
			var xsltOptions = context.Options as XsltStylesheetExportOptions;

			// check if stylesheet options are provided
			if (xsltOptions == null)
			{
				return new ExportResult(fileName, folder)
				{
					HasDataExported = false,
					Exception = new ArgumentException(Resources.ErrorNoStylesheetSelected)
				};
			}

			// get info about stylesheet
			string xslt = GetStyleSheetFileName(xsltOptions.StylesheetFilename);
			if (!File.Exists(xslt))
				return new ExportResult(fileName, folder) { HasDataExported = false, Exception = new ArgumentException(Resources.ErrorNoStylesheetSelected) };

			// GetFileExtension loads the stylesheet as XML outside any try block, so a malformed
			// stylesheet throws to the caller here instead of being stored on the result.
			string fileExtension = GetFileExtension(context);

			// Example: fileName "roads.xml" in folder "C:\out" gives the intermediate file
			// "C:\out\roads.HeXmlSource.xml".
			string sourceFile = Path.Combine(folder, string.Concat(Path.GetFileNameWithoutExtension(fileName), ".HeXmlSource.xml"));

			var stopWatch = Stopwatch.StartNew();

			var result = new ExportResult(folder, Path.ChangeExtension(fileName, string.Concat(Resources.SupportedFileTypeExportHeXmlHeXmlExtension, fileExtension)));
			result.DataFormat = "HeXmlXslt";

			try
			{
				// If the catalog holds none of the exportable types, the early return leaves
				// HasDataExported false, so no source file is written and no transform runs.
				using (var catalog = (ICatalogOperationUnit)context.Catalog.BeginRead())
				{
					// Check if accepted export types are also exportable in case of requested export type
					if (!catalog.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(x => x.DomType).ToArray()))
					{
						return result;
					}
				}

				// Known option strings map to versions case-insensitively; any other value,
				// including null, falls back to inspecting the stylesheet content.
				HeXmlVersion hexagonXmlVersion = "HeXmlV1.5_HxObjects".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
					? HeXmlVersion.V15
					: "HeXmlV1.6_HxObjects".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
						? HeXmlVersion.V16
						: "HeXmlV1.7_HxObjects".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
							? HeXmlVersion.V17
							: "HeXmlV1.8_HxObjects".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
								? HeXmlVersion.V18
								: "HeXmlV1.9_HxObjects".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
									? HeXmlVersion.V19
									: "None".Equals(xsltOptions.HeXmlVersion, StringComparison.OrdinalIgnoreCase)
										? HeXmlVersion.None
										: GuessStyleSheetHexmlVersion(xslt);

				Logger.Info("Using Hexagon-XML version {0} for export", hexagonXmlVersion);

				// The first stopwatch span covers everything from the method start to the creation
				// of the source file; the restart then times only Export.
				using (var sourceFileStream = LandXmlFile.New(Path.GetFileName(sourceFile), Path.GetDirectoryName(sourceFile), hexagonXmlVersion))
				{
					stopWatch.Stop();

					// log time
					Logger.Info(Resources.InfoDataExportTime, Path.GetFileName(sourceFile), stopWatch.ElapsedMilliseconds);

					stopWatch.Restart();

					result.HasDataExported = sourceFileStream.Export(context);

					stopWatch.Stop();

					Logger.Info(string.Format(CultureInfo.InvariantCulture, Resources.InfoTransformationTime, stopWatch.ElapsedMilliseconds));
				}
			}
			catch (Exception exception)
			{
				// store exception which occurred during export
				result.Exception = exception;
			}
			finally
			{
				// Runs on every path through the try, including the early return.
				context.Catalog.Gatherer = null;
			}

			if (result.HasDataExported && result.Exception == null)
			{
				// XslCompiledTransform is fast and sufficient
				// https://msdn.microsoft.com/en-us/library/ms163871.aspx

				var xsltTransform = new XslCompiledTransform();

				// allow loading external resources
				var resolver = new XmlUrlResolver();

				try
				{
					// generate target filename
					var targetFile = Path.ChangeExtension(Path.Combine(folder, fileName), string.Concat(Resources.SupportedFileTypeExportHeXmlHeXmlExtension, fileExtension));

					// load our transformation stylesheet
					xsltTransform.Load(xslt, new XsltSettings(true, false), resolver);

					// transform xml to output document
					xsltTransform.Transform(sourceFile, targetFile);

					// The audit entry is written only after the transform has completed without
					// throwing.
					ExportResult.CreateAuditLogEntry(context, result); // create audit log entry
				}
				catch (Exception exception)
				{
					// store exception which occurred during export
					result.Exception = exception;
				}
			}

			// intermediate temporary file
			if (File.Exists(sourceFile))
				File.Delete(sourceFile);

			return result;
		}

		/// <summary>
		/// Falls back to ".cs" when there are no XSLT options or no qualifying xsl:output element.
		/// Only elements with method "text" and a file-extension attribute count, and the last one
		/// wins; surrounding single quotes are trimmed, so "'.txt'" becomes ".txt".
		/// </summary>
		public string GetFileExtension(DataContext context)
		{
			string extension = ".cs";

			var option = context.Options as XsltStylesheetExportOptions;

			if (option != null)
			{
				XDocument stylesheet = XDocument.Load(GetStyleSheetFileName(option.StylesheetFilename));

				if (stylesheet.Root != null)
				{
					var ns = (XNamespace)"http://www.w3.org/1999/XSL/Transform";

					foreach (XElement element in stylesheet.Root.Descendants(ns + "output"))
					{
						XAttribute method = element.Attribute(XName.Get("method"));
						XAttribute fileExt = element.Attribute(XName.Get("file-extension"));

						if (method == null || fileExt == null)
						{
							continue;
						}

						if (string.Equals(method.Value, "text"))
						{
							extension = fileExt.Value.Trim(new[] { '\'' });
						}
					}
				}
			}

			return extension;
		}

		/// <summary>
		/// Cleans up the given value if it is a hardcoded path. When path does not exist returns the passed fileName.
		/// </summary>
		private static string GetStyleSheetFileName(object fileName)
		{
			string path;

			if (fileName == null)
			{
				return (string)fileName;
			}

			// CHECK IF STRING IS NULL
			if (string.IsNullOrEmpty(fileName as string))
			{
				return (string)fileName;
			}

			// STYLESHEET IS FILENAME
			if (File.Exists((string)fileName))
			{
				return (string)fileName;
			}

			// Example: for "styles\report", where only "styles\report.xsl" exists, the .xsl path
			// is returned. If neither exists, the input comes back unchanged and the caller's
			// File.Exists check rejects it.
			path = string.Concat((string)fileName, ".xsl");

			if (File.Exists(path))
			{
				return path;
			}

			return (string)fileName;
		}

		#region private helper methods

		/// <summary>
		/// Automatically guesses the hexagon xml version. Default is HexagonXml15 if heuristic failed to determine the version.
		/// </summary>
		private static HeXmlVersion GuessStyleSheetHexmlVersion(object stylesheetFilename)
		{
			FileStream stylesheetFileStream = File.OpenRead((string)stylesheetFilename);

			try
			{
				using (var reader = new XmlTextReader(stylesheetFileStream))
				{
					// Clearing the resolver keeps external DTDs and entities from being fetched
					// while the stylesheet is scanned.
					reader.XmlResolver = null;

					while (reader.Read())
					{
						// `name` works in all cases, don't have to use `LocalName`
						if (reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("", StringComparison.OrdinalIgnoreCase))
							continue;

						if (!reader.HasAttributes)
							continue;

						for (int i = 0; i < reader.AttributeCount; i++)
						{
							reader.MoveToAttribute(i);

							// Only attributes whose names start with "hexagon", in any case, are
							// checked. Their values are upper-cased so the markers match in any
							// case, and the markers are tested in order from V15 to V19, so the
							// first match wins.
							if (!reader.Name.StartsWith("hexagon", StringComparison.OrdinalIgnoreCase))
								continue;

							// `Value` works in all cases, no need to use `reader.ReadString()` or `reader.ReadAttributeValue()`
							string value = reader.Value.ToUpperInvariant();

							if (value.Contains("XSLT10_ALRINOR_V"))
								return HeXmlVersion.V15;

							if (value.Contains("HX2"))
								return HeXmlVersion.V16;

							if (value.Contains("HTTP://SCHEMAS.EXAMPLE/2016/HXML/V17"))
								return HeXmlVersion.V17;

							if (value.Contains("HEXAGONWEBPORTAL"))
								return HeXmlVersion.V18;

							if (value.Contains("HTTP://SCHEMAS.EXAMPLE/2016/HXML/V19"))
								return HeXmlVersion.V19;
						}

						// The first element that passes the filter and has attributes decides the
						// result: if none of its matching attributes carries a marker, V15 is
						// returned.
						return HeXmlVersion.V15;
					}
				}
			}
			finally
			{
				if (stylesheetFileStream != null)
				{
					stylesheetFileStream.Dispose();
				}
			}

			// Reached when no element in the file passes the filter with attributes.
			return HeXmlVersion.V15;
		}
		#endregion
	}
}
