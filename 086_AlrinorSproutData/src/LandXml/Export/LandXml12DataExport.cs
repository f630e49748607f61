using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using l2vD8Fitdl8qSVEp19;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// <see cref="DataExport"/> for LandXml files.
	/// </summary>
	[SproutDataExport("LandXml12", 1)]
	internal sealed class LandXml12DataExport : LandXmlDataExport
	{
		/// <inheritdoc />
		public override string DisplayName => Properties.Resources.SupportedFileTypeExportLandXml12;

#if OTHER_DOMAIN_VERSION
		/// <inheritdoc />
		public override string Name => mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16092);
#endif
        /// <inheritdoc />
		public override int OrderIndex => 10;


        /// <inheritdoc />
        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			// Stopwatch for performance logging
			Stopwatch stopwatch = Stopwatch.StartNew();

			ExportResult result = new ExportResult(folder, FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension)))
			{
#if OTHER_DOMAIN_VERSION
				DataFormat = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6114)
#endif
			};

			try
			{
				using (var catalog = context.Catalog.BeginRead())
				{
					// With no exportable items the result is returned without creating a file; the
					// finally block still clears the gatherer, and no audit entry is written.
					if (!catalog.Any(ExportableTypes.Select(t => TypeMetadataProvider.Instance.GetMetadataForType(t)).Select(x => x.DomType).ToArray()))
					{
						return result;
					}
				}

				// Creating a LandXml file
				using (var landXmlFile = LandXmlFile.New(fileName, folder, HeXmlVersion.None))
				{
					stopwatch.Stop();
					// This first timing covers the item check and the creation of the file, not
					// the export itself.
#if OTHER_DOMAIN_VERSION
					Logger.Info(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15776), Path.GetFileName(fileName), stopwatch.ElapsedMilliseconds);
#endif

                    // Restarting here makes the second log entry measure only the export.
                    stopwatch.Restart();
					result.HasDataExported = landXmlFile.Export(context);
					stopwatch.Stop();

#if OTHER_DOMAIN_VERSION
					Logger.Info(System.Globalization.CultureInfo.InvariantCulture, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15818), stopwatch.ElapsedMilliseconds);
#endif
				}
			}
			catch (Exception e)
			{
				result.Exception = e;
			}
			finally
			{
				// This runs on every path, including the early return and a thrown exception.
				context.Catalog.Gatherer = null;
			}

			// An audit entry is written only when the export reported data and no exception was
			// recorded.
			if (result.HasDataExported != true)
			{
				return result;
			}

			if (result.Exception != null)
			{
				return result;
			}

			ExportResult.CreateAuditLogEntry(context, result);

			return result;
		}
	}
}
