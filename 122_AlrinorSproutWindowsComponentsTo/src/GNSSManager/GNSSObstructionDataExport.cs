/*
 * Writes GNSS obstruction profiles to text files, one file per obstruction. The public export
 * filters the input, picks a file name for each obstruction and hands it to the private writer. It
 * then merges the per-file outcomes into one ExportResult. The writer takes the angular unit from
 * the project settings, writes a header with the obstruction name and unit, and then one line per
 * azimuth/elevation pair. Exceptions are caught and stored on the result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    /// <summary>
    /// Data export service for exports of GNSS obstructions data
    /// </summary>
    internal class GNSSObstructionDataExport : IDataExport, IDataConnector, IGNSSObstructionExport
    {
        #region Implementation of IDataExport

        public string[] DependentFileExtensions => null;
        public virtual string DisplayName => Properties.Resources.Export_GNSSObstructions_Format_Obstruct;
        public bool IsFixFilename => false;
        public virtual string Name => "ObstructionData";
        public virtual int OrderIndex => 50;

        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        public string PredefinedFilename => null;

        public virtual SupportedFileType[] SupportedFileTypes =>
            new[] { new SupportedFileType(Properties.Resources.Export_GNSSObstructions_Format_Obstruct, "obs") };

        public bool SupportsMultithreading => false;

        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // Catalog export is not offered; only ExportGNSSObstruction writes files.
            throw new NotSupportedException();
        }

        #endregion Implementation of IDataExport

        #region Implementation of IGNSSObstructionExport

        public ExportResult ExportGNSSObstruction(string fileName, string path, DataContext context,
            IEnumerable<IGNSSObstruction> gnssObstructions)
        {
            // The extension comes from SupportedFileTypes, so a subclass that overrides it gets
            // its own extension here too.
            fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(s => s.PrimaryFileExtension));

            var result = new ExportResult(path, fileName) { DataFormat = "ObstructionData" };

            try
            {
                // Skips null, unnamed and profile-less obstructions; a null input leaves obs null,
                // and the initial result is returned with nothing exported.
                var obs = gnssObstructions?.Where(o => (o != null) && !string.IsNullOrEmpty(o.Name) && (o.ElevationAzimuth != null)).ToList();
                if (obs != null)
                {
                    var results = new List<ExportResult>();
                    foreach (var gnssObstruction in obs)
                    {
                        // One obstruction keeps the caller's name; with several, each file is
                        // named after its obstruction, e.g. "Tree" becomes "Tree.obs", and
                        // obstructions with the same name write to the same file.
                        fileName = (obs.Count == 1) ? fileName : FileUtils.TryAddFileExtension(gnssObstruction.Name, SupportedFileTypes.Select(s => s.PrimaryFileExtension));
                        // The private overload takes path before fileName.
                        results.Add(ExportGNSSObstruction(path, fileName, context, gnssObstruction));
                    }

                    // A single result replaces the wrapper; otherwise the wrapper collects every
                    // per-file result and counts as exported if any of them did, while an empty
                    // filtered list leaves it unexported.
                    if (results.Count == 1) result = results[0];
                    else
                    {
                        result.AggregatedExportResults = results;
                        result.HasDataExported = results.Any(r => r.HasDataExported);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Exception = ex;
            }

            return result;
        }

        private static ExportResult ExportGNSSObstruction(string path, string fileName, DataContext context,
            IGNSSObstruction gnssObstruction)
        {
            var result = new ExportResult(path, fileName) { DataFormat = "ObstructionData" };

            // Degrees are used unless the project settings supply a unit.
            var unit = AngularUnit.Degree;
            if (context.ProjectSettings?.UnitSettings is IUnitSettings units)
            {
                unit = units.AngularUnit;
            }

            try
            {
                // A null, missing or empty profile creates no file but is still reported as
                // exported.
                if (gnssObstruction == null)
                {
                    result.HasDataExported = true;
                    return result;
                }

                if (gnssObstruction.ElevationAzimuth == null) { result.HasDataExported = true; return result; }
                if (gnssObstruction.ElevationAzimuth.Count <= 0) { result.HasDataExported = true; return result; }

                var fullPath = Path.Combine(path, fileName);
                // FileMode.Create replaces any existing file of that name.
                using (var stream = File.Open(fullPath, FileMode.Create))
                using (var sw = new StreamWriter(stream))
                {
                    sw.WriteLine("FILENAME:" + gnssObstruction.Name);

                    if (unit == AngularUnit.Gon)
                    {
                        sw.WriteLine("ANGLE GON");
                    }
                    else
                    {
                        // Any unit other than gon is written as degrees, and resetting unit keeps
                        // the values below consistent with this header.
                        unit = AngularUnit.Degree;
                        sw.WriteLine("ANGLE DEG");
                    }

                    sw.WriteLine("ANGLE ELEVATION AZIMUTH");
                    sw.WriteLine("BEGINDOC");

                    foreach (var item in gnssObstruction.ElevationAzimuth)
                    {
                        // The invariant culture keeps a dot as the decimal separator whatever the
                        // machine's locale.
                        sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "AYYY{0} {1}", item.Azimuth.ToAngleInUnit(unit), item.Elevation.ToAngleInUnit(unit)));
                    }
                }
                result.HasDataExported = true;
            }
            catch (Exception ex)
            {
                // IO or formatting failures end up here, after the using blocks have closed the
                // file.
                result.Exception = ex;
            }

            return result;
        }

        #endregion Implementation of IGNSSObstructionExport
    }
}
