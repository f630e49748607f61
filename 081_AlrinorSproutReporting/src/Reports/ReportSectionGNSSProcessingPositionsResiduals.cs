using RazorEngine.Templating;
using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Reporting.Charts;
using NLog;

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Runtime.CompilerServices;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingPositionsResiduals : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        private string GetPositionsResidualsSectionName(GNSSChartKind chartKind)
        {
            switch (chartKind)
            {
                case GNSSChartKind.TimeSeriesReferenceFirstEpoch:
                    return Properties.Resources.GnssProcessingReport_AdvancedProcessing_PositionsResidualsByFirstEpoch;
                case GNSSChartKind.TimeSeriesReferencePreviousEpoch:
                    return Properties.Resources.GnssProcessingReport_AdvancedProcessing_PositionsResidualsByPreviousEpoch;
                case GNSSChartKind.TimeSeriesReferenceStaticSolution:
                    return Properties.Resources.GnssProcessingReport_AdvancedProcessing_PositionsResidualsByComputedPoint;
                default:
                    throw new NotSupportedException(Enum<GNSSChartKind>.ToString(chartKind));
            }
        }

        private string GetCoordinateTableDescription(GNSSChartKind chartKind)
        {
            switch (chartKind)
            {
                case GNSSChartKind.TimeSeriesReferenceFirstEpoch:
                    return Properties.Resources.GnssProcessingReport_AdvancedProcessing_FirstEpochCoordinates;
                case GNSSChartKind.TimeSeriesReferenceStaticSolution:
                    return Properties.Resources.GnssProcessingReport_AdvancedProcessing_ComputedPointCoordinates;
                default:
                    throw new NotSupportedException(Enum<GNSSChartKind>.ToString(chartKind));
            }
        }

#line default
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

var kernelResult = (IGNSSKernelResult)Model.DynamicParameters.KernelResult;
var residualsStatistics = (StaticAsKinematicsStatistics)Model.DynamicParameters.ResidualsStatistics;
var computedPosition = residualsStatistics.ReferenceGNSSPosition;
var chartKind = (GNSSChartKind)Model.DynamicParameters.ChartKind;
var unitSettings = (IUnitSettings)Model.DynamicParameters.UnitSettings;


string wgs84XValue = "";
string wgs84YValue = "";
string wgs84ZValue = "";
string wgs84LatitudeValue = "";
string wgs84LongitudeValue = "";
string wgs84EllipsoidalHeightValue = "";
string eastingValue = "";
string northingValue = "";
string orthometricHeightValue = "";
bool showCoordinates = chartKind == GNSSChartKind.TimeSeriesReferenceStaticSolution
                       || chartKind == GNSSChartKind.TimeSeriesReferenceFirstEpoch;
if (showCoordinates)
{
    wgs84XValue = Format.AsDistance(computedPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
    wgs84YValue = Format.AsDistance(computedPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
    wgs84ZValue = Format.AsDistance(computedPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);

    ExtendedPosition extendedPosition = new ExtendedPosition(computedPosition.CreatePosition(),
                                                      ordinateProvider: Model.OrdinateProvider,
                                                      transformationSetProvider: Model.TransformationSetProvider);

    wgs84LatitudeValue = Format.AsLatitude(extendedPosition.WGS84Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true);
    wgs84LongitudeValue = Format.AsLongitude(extendedPosition.WGS84Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true);
    wgs84EllipsoidalHeightValue = Format.AsDistance(extendedPosition.WGS84EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
    eastingValue = Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
    northingValue = Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
    orthometricHeightValue = Format.AsDistance(extendedPosition.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);
}

string distanceUnitAbbreviation = Alrinor.Sprout.Math.Units.Abbreviation.Get(unitSettings.DistanceUnit);

string commonStdDeviationEastingValue = Format.AsDistance(residualsStatistics.StandardDeviationEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string commonStdDeviationNorthingValue = Format.AsDistance(residualsStatistics.StandardDeviationNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string commonStdDeviationOrthometricHeightValue = Format.AsDistance(residualsStatistics.StandardDeviationThirdOrdinate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string commonAverageEastingValue = Format.AsDistance(residualsStatistics.AverageEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string commonAverageNorthingValue = Format.AsDistance(residualsStatistics.AverageNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string commonAverageOrthometricHeightValue = Format.AsDistance(residualsStatistics.AverageThirdOrdinate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string eastingRMSEValue = Format.AsDistance(residualsStatistics.RootMeanSquareErrorEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string orthometricHeightRMSEValue = Format.AsDistance(residualsStatistics.RootMeanSquareErrorThirdOrdinate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);
string northingRMSEValue = Format.AsDistance(residualsStatistics.RootMeanSquareErrorNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false);

string commonSectionName =  GetPositionsResidualsSectionName(chartKind);

#line default
#line hidden
WriteLiteral("<table>\r\n    <tr>\r\n        <th>");

Write(commonSectionName);

WriteLiteral("</th>\r\n    </tr>\r\n</table>\r\n<br />\r\n");

if (showCoordinates)
{
WriteLiteral("<table>\r\n    <tr>\r\n        <th colspan=\"2\">");

Write(GetCoordinateTableDescription(chartKind));

WriteLiteral("</th>\r\n    </tr>\r\n");

WriteLiteral("    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84Cartesian);

WriteLiteral(" ");

Write(Properties.Resources.OrdinateName_X);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84XValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84Cartesian);

WriteLiteral(" ");

Write(Properties.Resources.OrdinateName_Y);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84YValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84Cartesian);

WriteLiteral(" ");

Write(Properties.Resources.OrdinateName_Z);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84ZValue);

WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n<br />\r\n");

WriteLiteral("<table>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84Latitude);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84LatitudeValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84Longitude);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84LongitudeValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.WGS84EllipsoidalHeight);

WriteLiteral("</td>\r\n        <td>");

Write(wgs84EllipsoidalHeightValue);

WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n<br />\r\n");

WriteLiteral("<table>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.OrdinateName_Easting);

WriteLiteral("</td>\r\n        <td>");

Write(eastingValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.OrdinateName_Northing);

WriteLiteral("</td>\r\n        <td>");

Write(northingValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.ReportSection_OrthometricHeight);

WriteLiteral("</td>\r\n        <td>");

Write(orthometricHeightValue);

WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n<br />\r\n");
}

WriteLiteral("<table>\r\n    <tr>\r\n        <th>");

Write(Properties.Resources.GnssProcessingReport_AdvancedProcessing_ResidualsStatistics);

WriteLiteral("</th>\r\n        <th>");

Write(Properties.Resources.SetupReport_Header_DeltaEasting);

WriteLiteral("</th>\r\n        <th>");

Write(Properties.Resources.SetupReport_Header_DeltaNorthing);

WriteLiteral("</th>\r\n        <th>");

Write(Properties.Resources.SetupReport_Header_DeltaHeight);

WriteLiteral("</th>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.GnssProcessingReport_AdvancedProcessing_StandardDeviation);

WriteLiteral(" [");

Write(distanceUnitAbbreviation);

WriteLiteral("]</td>\r\n        <td>");

Write(commonStdDeviationEastingValue);

WriteLiteral("</td>\r\n        <td>");

Write(commonStdDeviationNorthingValue);

WriteLiteral("</td>\r\n        <td>");

Write(commonStdDeviationOrthometricHeightValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.GnssProcessingReport_AdvancedProcessing_Average);

WriteLiteral(" [");

Write(distanceUnitAbbreviation);

WriteLiteral("]</td>\r\n        <td>");

Write(commonAverageEastingValue);

WriteLiteral("</td>\r\n        <td>");

Write(commonAverageNorthingValue);

WriteLiteral("</td>\r\n        <td>");

Write(commonAverageOrthometricHeightValue);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");

Write(Properties.Resources.GnssProcessingReport_AdvancedProcessing_RMSE);

WriteLiteral(" [");

Write(distanceUnitAbbreviation);

WriteLiteral("]</td>\r\n        <td>");

Write(eastingRMSEValue);

WriteLiteral("</td>\r\n        <td>");

Write(northingRMSEValue);

WriteLiteral("</td>\r\n        <td>");

Write(orthometricHeightRMSEValue);

WriteLiteral("</td>\r\n    </tr>\r\n</table>\r\n<br />\r\n");

Write(Include("ReportElementChart.cshtml", Model.WithParameters(new { KernelResult = kernelResult, ChartKind = chartKind })));

        }

        
        #line default
        #line hidden
    }
}
#pragma warning restore 1591
