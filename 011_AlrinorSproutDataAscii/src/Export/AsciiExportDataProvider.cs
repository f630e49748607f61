/*
 * Turns positions and their quality figures into the text cells of an ASCII export, keyed by
 * column kind, with the units, precisions and angle style taken from the export template. The
 * constructor fixes the culture and number format once, and every formatter writes through it, so
 * all cells of one provider share one decimal and group separator. Each setter fills a
 * caller-supplied dictionary in place. Linear values go through SetLinearValue, and latitude and
 * longitude go through a three-way choice on DmsKind. A missing or NaN value always becomes an
 * empty string rather than being left out, so every column the setter covers is present
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using NLog;
using MathFc = Alrinor.Sprout.Math.FastConvert;
using UnitExtensions = Alrinor.Sprout.Math.Units.UnitExtensions;
using PositionExtensions = Alrinor.Sprout.Dom.PositionExtensions;

namespace Alrinor.Sprout.Data.Ascii.Export
{
    internal sealed partial class AsciiExportDataProvider : IAsciiExportDataProvider
    {
        /// <summary>
        /// Marker name that selects the culture of the running thread instead of a named culture.
        /// </summary>
        private const string CurrentCultureName = "CURRENT_CULTURE";

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly CodeLookupTable codeLookupTable;
        private readonly DateTimeFormat dateTimeFormat;
        private readonly MathNumberFormat numberFormat;
        private readonly LineworksCodeNameBuilder specialCodeBuilder;
        private readonly IFeatureCodingSettings featureCodingSettings;
        private readonly CultureInfo exportCulture;
        private readonly DataContext dataContext;
        private readonly IAsciiExportTemplate template;

        /// <summary>
        /// Picks the culture in three steps. A null or empty name falls back to the application
        /// default culture. The marker name takes the current culture. Any other name is passed to
        /// the CultureInfo constructor, which throws for a name .NET does not know.
        /// </summary>
        public AsciiExportDataProvider(DataContext context, CodeLookupTable codeLookupTable, IAsciiExportTemplate template)
        {
            var cultureName = template.ExportCultureName;

            if (cultureName == null || cultureName.Length == 0)
            {
                exportCulture = Settings.Instance.DefaultCulture;
            }

            else if (cultureName == CurrentCultureName)
            {
                exportCulture = CultureInfo.CurrentCulture;
            }
                
            else
            {
                exportCulture = new CultureInfo(template.ExportCultureName);
            }

            // Only the first character of the culture's decimal and group separators is used. For
            // de-DE this gives ',' for decimals and '.' for grouping.
            numberFormat = new MathNumberFormat(exportCulture, exportCulture.NumberFormat.NumberDecimalSeparator[0], exportCulture.NumberFormat.NumberGroupSeparator[0], false);

            // Assigned before the feature-coding choice below, because that choice reads
            // DataContext.ProjectSettings through the property that returns this field.
            this.dataContext = context;
            this.codeLookupTable = codeLookupTable;
            this.template = template;

            // Only the time precision is carried over from the template; the other DateTimeFormat
            // settings keep their defaults.
            dateTimeFormat = new DateTimeFormat { Precision = template.TimePrecision };

            specialCodeBuilder = new LineworksCodeNameBuilder();

            // When the project's feature-coding settings equal the built-in defaults under the
            // metadata comparison, the localized defaults are used instead. Settings the project
            // has changed are kept as they are.
            featureCodingSettings =
                FeatureCodingSettings.Default.Metadata.AreInterfaceEqual(
                    FeatureCodingSettings.Default, DataContext.ProjectSettings.FeatureCodingSettings)
                    ? FeatureCodingSettings.LocalizedDefaults
                    : DataContext.ProjectSettings.FeatureCodingSettings;
        }

        public DataContext DataContext => dataContext;

        public IAsciiExportTemplate Template => template;

        private ExtendedPosition CreateExtendedPosition(ITechnicalPoint technicalPoint)
        {
            return new ExtendedPosition(technicalPoint, DataContext.OrdinateProvider, DataContext.TransformationSetProvider);
        }

        /// <summary>
        /// Looks up the measurements cached for the point and takes the first one the set yields.
        /// The IDictionary indexer throws when the point has no entry. An empty set gives null,
        /// which matches neither type test, so the result is NaN.
        /// </summary>
        private double GetTargetHeight(ITechnicalPoint tp)
        {
            var measurement = ((IDictionary<ITechnicalPoint, ISet<MeasurementEntity>>)DataContext.QueryCache.TechnicalPointToMeasurement)[tp].FirstOrDefault();
            // For a GNSS baseline the height is the antenna height of the target instrument setup,
            // or NaN when the baseline has no such setup.
            var gr = measurement as IGNSSBaseline;
            if(gr != null)
            {
                var i = gr.TargetGNSSInstrumentSetup();
                return i != null ? i.AntennaHeight : double.NaN;
            }
            // For a TPS measurement the height is the reflector height. Any other measurement type
            // gives NaN.
            var tps = measurement as ITPSMeasurement;
            return tps != null ? tps.ReflectorHeight() : double.NaN;
        }

        /// <summary>
        /// Local cartesian X, Y and Z map one to one onto the X, Y and Z columns.
        /// </summary>
        private void SetLocalCartesianPositionValues(Dictionary<ColumnContentKind, string> list, IPosition position)
        {
            SetLinearValue(list, position.X, ColumnContentKind.X);
            SetLinearValue(list, position.Y, ColumnContentKind.Y);
            SetLinearValue(list, position.Z, ColumnContentKind.Z);
        }

        /// <summary>
        /// Reads extendedQuality without a null check, so callers must pass a quality object. The
        /// ellipsoidal and grid variants accept null.
        /// </summary>
        private void SetLocalCartesianStandardDeviationValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality.StandardDeviationXLocalCartesianPosition, ColumnContentKind.StandardDeviationX);
            SetLinearValue(list, extendedQuality.StandardDeviationYLocalCartesianPosition, ColumnContentKind.StandardDeviationY);
            SetLinearValue(list, extendedQuality.StandardDeviationZLocalCartesianPosition, ColumnContentKind.StandardDeviationZ);
        }

        private void SetLocalEllipsoidalPositionValues(Dictionary<ColumnContentKind, string> list, IPosition position)
        {
            // Latitude goes to Northing and longitude to Easting, so X holds latitude and Y
            // longitude here. Degrees style prints the plain number in the unit with four more
            // decimals than LatLongPrecision, Undefined style with two more; any other DmsKind prints a
            // degree string at LatLongPrecision. A NaN coordinate leaves the column empty.
            list[ColumnContentKind.Northing] = double.IsNaN(position.X) ? string.Empty : template.DmsKind == DMSKind.Degrees ? MathFc.ToString(position.X.ToLatitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 4, numberFormat: numberFormat) :
                                                                               template.DmsKind == DMSKind.Undefined ? MathFc.ToString(position.X.ToLatitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 2, numberFormat: numberFormat) :
                                                                                                                  position.X.ToLatitudeString(template.LatLongUnit, template.LatLongPrecision, false, true, numberFormat);
            list[ColumnContentKind.Easting] = double.IsNaN(position.Y) ? string.Empty : template.DmsKind == DMSKind.Degrees ? MathFc.ToString(position.Y.ToLongitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 4, numberFormat: numberFormat) :
                                                                              template.DmsKind == DMSKind.Undefined ? MathFc.ToString(position.Y.ToLongitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 2, numberFormat: numberFormat) :
                                                                                                              position.Y.ToLongitudeString(template.LatLongUnit, template.LatLongPrecision, false, true, numberFormat);
        }

        /// <summary>
        /// A null quality object turns both deviations into NaN, which SetLinearValue writes as
        /// empty cells.
        /// </summary>
        private void SetLocalEllipsoidalStandardDeviationValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality?.StandardDeviationXLocalEllipsoidalPosition ?? double.NaN, ColumnContentKind.StandardDeviationNorthing);
            SetLinearValue(list, extendedQuality?.StandardDeviationYLocalEllipsoidalPosition ?? double.NaN, ColumnContentKind.StandardDeviationEasting);
        }

        /// <summary>
        /// Grid Y is written to Easting and grid X to Northing. These are the same keys the local
        /// ellipsoidal setter uses, so whichever of the two runs last decides what those columns
        /// hold.
        /// </summary>
        private void SetLocalGridPositionValues(IDictionary<ColumnContentKind, string> list, IPosition position)
        {
            SetLinearValue(list, position.Y, ColumnContentKind.Easting);
            SetLinearValue(list, position.X, ColumnContentKind.Northing);
        }

        /// <summary>
        /// The null-conditional access yields a null double? when there is no quality object.
        /// SetLinearValue treats that like NaN, giving empty cells. The keys are shared with the
        /// ellipsoidal deviations, so a later call overwrites an earlier one.
        /// </summary>
        private void SetLocalGridStandardDeviationValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality?.StandardDeviationYLocalGridPosition, ColumnContentKind.StandardDeviationEasting);
            SetLinearValue(list, extendedQuality?.StandardDeviationXLocalGridPosition, ColumnContentKind.StandardDeviationNorthing);
        }

        /// <summary>
        /// A null argument is first turned into NaN, so null and NaN both give an empty cell. Any
        /// other value is formatted in the template's linear unit and precision with the export
        /// number format. The indexer assignment replaces an existing entry for the same column.
        /// </summary>
        private void SetLinearValue(IDictionary<ColumnContentKind, string> list, double? linearValue, ColumnContentKind columnContentKind)
        {
            // NaN means not available, so no value
            var value = linearValue ?? double.NaN;
            list[columnContentKind] = double.IsNaN(value) ? string.Empty : value.ToDistanceString(template.LinearUnit, template.LinearPrecision, false, numberFormat);
        }

        /// <summary>
        /// Same one-to-one mapping as the local cartesian columns, but written to the separate
        /// WGS84 keys, so both sets can appear in one row.
        /// </summary>
        private void SetWgs84CartesianPositionValues(Dictionary<ColumnContentKind, string> list, IPosition position)
        {
            SetLinearValue(list, position.X, ColumnContentKind.WGS84CartesianX);
            SetLinearValue(list, position.Y, ColumnContentKind.WGS84CartesianY);
            SetLinearValue(list, position.Z, ColumnContentKind.WGS84CartesianZ);
        }

        /// <summary>
        /// Like the local cartesian deviations, this dereferences extendedQuality directly and
        /// needs a non-null argument.
        /// </summary>
        private void SetWgs84CartesianStandardDeviationValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality.StandardDeviationXWGS84CartesianPosition, ColumnContentKind.StandardDeviationWGS84CartesianX);
            SetLinearValue(list, extendedQuality.StandardDeviationYWGS84CartesianPosition, ColumnContentKind.StandardDeviationWGS84CartesianY);
            SetLinearValue(list, extendedQuality.StandardDeviationZWGS84CartesianPosition, ColumnContentKind.StandardDeviationWGS84CartesianZ);
        }
        
        /// <summary>
        /// Only the Z component is used, as ellipsoidal height. The 2D setter below handles
        /// latitude and longitude separately, so height can be exported without them and the
        /// reverse.
        /// </summary>
        private void SetWgs84EllipsoidalPosition1DValues(Dictionary<ColumnContentKind, string> list, IPosition position)
        {
            SetLinearValue(list, position.Z, ColumnContentKind.WGS84EllipsoidalHeight);
        }
        
        private void SetWgs84EllipsoidalPosition2DValues(Dictionary<ColumnContentKind, string> list, IPosition position)
        {
            // Same three-way choice as the local ellipsoidal columns: Degrees adds four decimals,
            // Undefined adds two, and the remaining kinds build a degree string with its
            // hemisphere. With LatLongPrecision 3, Degrees gives 7
            // decimals and Undefined gives 5.
            list[ColumnContentKind.WGS84Latitude] = double.IsNaN(position.X) ? string.Empty : template.DmsKind == DMSKind.Degrees ? MathFc.ToString(position.X.ToLatitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 4, numberFormat: numberFormat) :
                                                                                                                                       template.DmsKind == DMSKind.Undefined ? MathFc.ToString(position.X.ToLatitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 2, numberFormat: numberFormat) :
                                                                                                                                                                          position.X.ToLatitudeString(template.LatLongUnit, template.LatLongPrecision, false, true, numberFormat);
            // Longitude follows the same rules as latitude just above. With LatLongPrecision 2, a
            // Degrees template prints 6 decimals and an Undefined template prints 4.
            list[ColumnContentKind.WGS84Longitude] = double.IsNaN(position.Y) ? string.Empty : template.DmsKind == DMSKind.Degrees ? MathFc.ToString(position.Y.ToLongitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 4, numberFormat: numberFormat) :
                                                                                                                                       template.DmsKind == DMSKind.Undefined ? MathFc.ToString(position.Y.ToLongitudeInUnit(template.LatLongUnit), precision: template.LatLongPrecision + 2, numberFormat: numberFormat) :
                                                                                                                                                                          position.Y.ToLongitudeString(template.LatLongUnit, template.LatLongPrecision, false, true, numberFormat);
        }

        /// <summary>
        /// Takes the Z deviation of the WGS84 ellipsoidal position as the height deviation. It
        /// needs a non-null quality object.
        /// </summary>
        private void SetWgs84EllipsoidalStandardDeviation1DValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality.StandardDeviationZWGS84EllipsoidalPosition, ColumnContentKind.StandardDeviationWGS84EllipsoidalHeight);
        }

        /// <summary>
        /// X and Y deviations go to the latitude and longitude deviation columns. They are
        /// formatted as linear distances, not angles, so they follow LinearUnit and LinearPrecision
        /// rather than the lat/long settings.
        /// </summary>
        private void SetWgs84EllipsoidalStandardDeviation2DValues(IDictionary<ColumnContentKind, string> list, ExtendedQuality extendedQuality)
        {
            SetLinearValue(list, extendedQuality.StandardDeviationXWGS84EllipsoidalPosition, ColumnContentKind.StandardDeviationWGS84Latitude);
            SetLinearValue(list, extendedQuality.StandardDeviationYWGS84EllipsoidalPosition, ColumnContentKind.StandardDeviationWGS84Longitude);
        }
    }
}
