/*
 * Writes the technical points of a data context to a comma-separated text file: a fixed header
 * block first, then one row per point. Points come from the library points whose raw data is not
 * deleted, narrowed either to the chosen role categories or to the highest role per point. Rows
 * are ordered by point time and give the point ID, easting, northing, orthometric height and a
 * timestamp. Missing coordinates are replaced by a placeholder value, and a point is dropped only
 * when all three are missing.
 */
namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace.Project;

    internal class GeomosNowExportModel
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the single shared instance on the first read of Instance; its
        /// default mode makes that creation thread-safe.
        /// </summary>
        private static readonly Lazy<GeomosNowExportModel> InstanceField = new Lazy<GeomosNowExportModel>(() => new GeomosNowExportModel());

        public static GeomosNowExportModel Instance => InstanceField.Value;

        /// <summary>
        /// File.Create truncates an existing file at the path. Both streams are disposed when the
        /// method returns, which flushes any buffered rows.
        /// </summary>
        public void ExportFile(DataContext context, FileInfo fi, GeomosNowExportOptions options)
        {
            // Used only for the unit name printed in the header; nothing in this method converts
            // the coordinates to this unit.
            const LinearUnit Unit = LinearUnit.UsSurveyFoot;
            ITechnicalPoint lastPoint;

            using (var f = File.Create(fi.FullName))
            using (var sWriter = new StreamWriter(f, Encoding.UTF8))
            {
                sWriter.WriteLine("Header Information Available within GEOMOS NOW");
                sWriter.WriteLine($"Program Version: {context.ApplicationInformation.ProductName}{Environment.NewLine}File Version: {context.ApplicationInformation.Version}");
                sWriter.WriteLine($"All coordinates are in {EnumTranslationProvider.GetTranslation(Unit)}");
                sWriter.WriteLine("Column Format: rec_num,station_id,foresight_x,foresight_y,elevation,time_stamp,time_index,PointCode");
                sWriter.WriteLine("Header Information Available within GEOMOS NOW");
                sWriter.WriteLine(" ");
                sWriter.WriteLine("Body of File");

                // Filter the library points of the current data context, skipping those whose raw data was deleted.
                var filtered = context.GetFiltered(context.QueryCache.LibraryTechnicalPoints.Where(tp => !tp.IsRawDataDeleted()));

                List<ITechnicalPoint> points;
                // A non-empty category set takes priority over the highest-role reduction, so only
                // one of the two selections is applied.
                if (options.PointRoleCategories.Count > 0)
                {
                    // Take only the points whose role belongs to one of the selected point code categories.
                    points = new List<ITechnicalPoint>();
                    foreach (var item in filtered)
                    {
                        if (options.PointRoleCategories.Contains(item.PointRole.Category()))
                        {
                            points.Add(item);
                        }
                    }
                }
                else
                {
                    // Get only the points with the highest point role. E.g. PointRole raw and surveyed. We will only take the surveyed.
                    points = TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(filtered).ToList();
                }

                // OrderBy sorts by ascending DateTime and is stable, so points with equal times
                // keep their selection order.
                foreach (var tp in points.OrderBy(t => t.DateTime))
                {
                    lastPoint = tp;
                    var position = new ExtendedPosition(lastPoint, context.OrdinateProvider, context.TransformationSetProvider);

                    double easting = position.Easting;
                    var northing = position.Northing;
                    var height = position.OrthometricHeight;

                    // A point is skipped only when easting, northing and height are all NaN; with
                    // at least one value present the row is still written.
                    if (double.IsNaN(easting) && double.IsNaN(northing) && double.IsNaN(height)) { continue; }

                    // Each remaining NaN becomes -9999, so every row keeps the same number of
                    // numeric columns.
                    if (double.IsNaN(easting)) { easting = -9999; }
                    if (double.IsNaN(northing)) { northing = -9999; }
                    if (double.IsNaN(height)) { height = -9999; }

                    var t_tid = (string)lastPoint.PointId();
                    // PadRight only pads, so "P1" becomes "P1" followed by 14 spaces, and IDs
                    // longer than 16 characters are written in full.
                    sWriter.Write(t_tid.PadRight(16));
                    sWriter.Write(',');
                    // Invariant culture with F4 always uses a dot and four decimals, e.g. 1234.5
                    // is written as "1234.5000" whatever the machine locale.
                    sWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0:F4}", easting));
                    sWriter.Write(',');
                    sWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0:F4}", northing));
                    sWriter.Write(',');
                    sWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0:F4}", height));
                    sWriter.Write(',');
                    // Thirteen spaces fill the field between the height and the timestamp.
                    sWriter.Write(new string(' ', 13));
                    // The format gives 14 digits with a 24-hour clock, e.g. 2:05:09 PM on 3 March
                    // 2021 becomes "20210303140509".
                    sWriter.WriteLine(lastPoint.DateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
