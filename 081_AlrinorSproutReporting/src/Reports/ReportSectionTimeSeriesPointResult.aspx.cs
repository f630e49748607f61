namespace Alrinor.Sprout.Reporting.Reports
{
    using Dom;
    using Dom.Analysis;
    using Dom.Extended;
    using Dom.Persistence.Settings;
    using Math.Units;
    using Reporting.Charts;
    using Workspace.Project;
    using Properties;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTimeSeriesPointResult : ReportTemplateBase<ReportTemplateModel>
    {
        /// <inheritdoc />
        public override void Execute()
        {
            WriteLiteral("\r\n");

            var result = Model.DynamicParameters.Result as ITimeSeriesPointResult;
            var kernelResult = Model.DynamicParameters.KernelResult as ITimeSeriesPointKernelResult;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            var coOrder = Model.OrdinateProvider != null
                ? ((OrdinateProvider)Model.OrdinateProvider).CoordinateOrder
                : CoordinateOrder.EastingNorthing;
            var distanceUnit = Alrinor.Sprout.Math.Units.Abbreviation.Get(unitSettings.DistanceUnit);

            if (result == null || kernelResult == null)
            {
                return;
            }

            var idValue = result.Name;
            ExtendedPosition orderedPositions = null;
            var statistics = result.Statistics;

            if (statistics != null && statistics.Reference != null)
            {
                idValue = statistics.Reference.PointId();
                orderedPositions = new ExtendedPosition(statistics.Reference, (OrdinateProvider)Model.OrdinateProvider, Model.TransformationSetProvider);
            }

            WriteLiteral("<h2 class=\"text-center\">");
            Write(idValue);
            WriteLiteral("</h2>\r\n<h3 class=\"text-center\">");
            Write(Resources.TimeSeriesPointReport_TimeSeriesInfo);
            WriteLiteral("</h3>\r\n<table class=\"table\">\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_Name);
            WriteLiteral("</th>\r\n        <td>");
            Write(result.Name);
            WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_StartTime);
            WriteLiteral("</th>\r\n");

            if (statistics != null && statistics.Reference != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDateTime(statistics.StartDateTime));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_EndTime);
            WriteLiteral("</th>\r\n");

            if (statistics != null && statistics.Reference != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDateTime(statistics.EndDateTime));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_NumberOfSamples);
            WriteLiteral("</th>\r\n");

            if (statistics != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsNumberNoDecimalPlaces(statistics.NumberOfSamples));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n</table>\r\n<h3 class=\"text-center\">");
            Write(Resources.TimeSeriesPointReport_ReferencePoint);
            WriteLiteral("</h3>\r\n<table class=\"table\">\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_PointRole);
            WriteLiteral("</th>\r\n");

            if (statistics != null && statistics.Reference != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsEnum(statistics.Reference.PointRole));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");
            Write(Resources.TimeSeriesPointReport_DateTime);
            WriteLiteral("</th>\r\n");

            if (statistics != null && statistics.Reference != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDateTime(statistics.Reference.DateTime));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                Write(Workspace.Properties.Resources.OrdinateProvider_Easting);
            }
            else
            {
                Write(Workspace.Properties.Resources.OrdinateProvider_Northing);
            }

            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.LocalGridPosition != null)
            {
                if (coOrder == CoordinateOrder.EastingNorthing && !double.IsNaN(orderedPositions.Easting))
                {
                    WriteLiteral("        <td>");
                    Write(Format.AsDistance(orderedPositions.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                }
                else if (coOrder == CoordinateOrder.NorthingEasting && !double.IsNaN(orderedPositions.Northing))
                {
                    WriteLiteral("        <td>");
                    Write(Format.AsDistance(orderedPositions.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("        <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84EllipsoidalPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsLatitude(orderedPositions.WGS84EllipsoidalPosition.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_X);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84CartesianPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(orderedPositions.WGS84CartesianPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                Write(Workspace.Properties.Resources.OrdinateProvider_Northing);
            }
            else
            {
                Write(Workspace.Properties.Resources.OrdinateProvider_Easting);
            }

            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.LocalGridPosition != null)
            {
                if (coOrder == CoordinateOrder.EastingNorthing && !double.IsNaN(orderedPositions.Northing))
                {
                    WriteLiteral("        <td>");
                    Write(Format.AsDistance(orderedPositions.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                }
                else if (coOrder == CoordinateOrder.NorthingEasting && !double.IsNaN(orderedPositions.Easting))
                {
                    WriteLiteral("        <td>");
                    Write(Format.AsDistance(orderedPositions.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("        <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84EllipsoidalPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsLongitude(orderedPositions.WGS84EllipsoidalPosition.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_Y);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84CartesianPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(orderedPositions.WGS84CartesianPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n    <tr>\r\n        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_Orthometric_Height);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.LocalGridPosition != null && !double.IsNaN(orderedPositions.OrthometricHeight))
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(orderedPositions.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_Ellipsoidal_Height);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84EllipsoidalPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(orderedPositions.WGS84EllipsoidalPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        <th>");
            Write(Workspace.Properties.Resources.OrdinateProvider_WGS84_Z);
            WriteLiteral("</th>\r\n");

            if (orderedPositions != null && orderedPositions.WGS84CartesianPosition != null)
            {
                WriteLiteral("        <td>");
                Write(Format.AsDistance(orderedPositions.WGS84CartesianPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("        <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("    </tr>\r\n</table>\r\n<div class=\"chart-horizontal\">\r\n    ");
            Write(Include("Reports/Charts/ReportSectionTimeSeriesPointLocalGridChart", Model.WithParameters(new { Result = kernelResult, ChartKind = TimeSeriesPointChartKind.LocalGridByTime })));
            WriteLiteral("\r\n    <div class=\"body-section-break\"></div>\r\n    ");
            Write(Include("Reports/Charts/ReportSectionTimeSeriesPointLocalGridChart", Model.WithParameters(new { Result = kernelResult, ChartKind = TimeSeriesPointChartKind.LocalGrid })));
            WriteLiteral("\r\n</div>\r\n<h3 class=\"text-center\">");
            Write(Resources.TimeSeriesPointReport_Statistics);
            WriteLiteral("</h3>\r\n<table class=\"grid-report-table\">\r\n    <thead>\r\n        <tr>\r\n            <th></th>\r\n");

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaEasting);
                WriteLiteral("</th>\r\n");
            }
            else
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaNorthing);
                WriteLiteral("</th>\r\n");
            }

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaNorthing);
                WriteLiteral("</th>\r\n");
            }
            else
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaEasting);
                WriteLiteral("</th>\r\n");
            }

            WriteLiteral("            <th>");
            Write(Resources.SetupReport_Header_DeltaHeight);
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        <tr>\r\n            <th>");
            Write(Resources.GnssProcessingReport_AdvancedProcessing_StandardDeviation);
            WriteLiteral(" (");
            Write(distanceUnit);
            WriteLiteral(")</th>\r\n");

            if (statistics != null)
            {
                if (coOrder == CoordinateOrder.EastingNorthing)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.StandardDeviation.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.StandardDeviation.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.StandardDeviation.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.StandardDeviation.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td>");
                Write(Format.AsDistance(statistics.StandardDeviation.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <th>");
            Write(Resources.GnssProcessingReport_AdvancedProcessing_Average);
            WriteLiteral(" (");
            Write(distanceUnit);
            WriteLiteral(")</th>\r\n");

            if (statistics != null)
            {
                if (coOrder == CoordinateOrder.EastingNorthing)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.Average.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.Average.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.Average.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.Average.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td>");
                Write(Format.AsDistance(statistics.Average.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <th>");
            Write(Resources.GnssProcessingReport_AdvancedProcessing_RMSE);
            WriteLiteral(" (");
            Write(distanceUnit);
            WriteLiteral(")</th>\r\n");

            if (statistics != null)
            {
                if (coOrder == CoordinateOrder.EastingNorthing)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.RootMeanSquareError.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.RootMeanSquareError.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.RootMeanSquareError.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(statistics.RootMeanSquareError.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td>");
                Write(Format.AsDistance(statistics.RootMeanSquareError.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
                WriteLiteral("            <td>");
                Write("-");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n    </tbody>\r\n</table>\r\n");

            if (kernelResult.PositionDifferences == null || kernelResult.PositionDifferences.Count <= 0
                || kernelResult.TechnicalPoints == null
                || kernelResult.TechnicalPoints.Count != kernelResult.PositionDifferences.Count)
            {
                return;
            }

            WriteLiteral("<h3 class=\"text-center\">");
            Write(Resources.TimeSeriesPointReport_DifferencesFromReferencePoint);
            WriteLiteral("</h3>\r\n");
            WriteLiteral("<table class=\"grid-report-table\">\r\n    <thead>\r\n        <tr>\r\n            <th>");
            Write(Resources.ReportSection_DateTime);
            WriteLiteral("</th>\r\n");

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaEasting);
                WriteLiteral(" (");
                Write(distanceUnit);
                WriteLiteral(")</th>\r\n");
            }
            else
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaNorthing);
                WriteLiteral(" (");
                Write(distanceUnit);
                WriteLiteral(")</th>\r\n");
            }

            if (coOrder == CoordinateOrder.EastingNorthing)
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaNorthing);
                WriteLiteral(" (");
                Write(distanceUnit);
                WriteLiteral(")</th>\r\n");
            }
            else
            {
                WriteLiteral("            <th>");
                Write(Resources.SetupReport_Header_DeltaEasting);
                WriteLiteral(" (");
                Write(distanceUnit);
                WriteLiteral(")</th>\r\n");
            }

            WriteLiteral("            <th>");
            Write(Resources.SetupReport_Header_DeltaHeight);
            WriteLiteral(" (");
            Write(distanceUnit);
            WriteLiteral(")</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            for (int i = 0; i < kernelResult.PositionDifferences.Count; i++)
            {
                var technicalPoint = kernelResult.TechnicalPoints[i];

                var positionDifference = kernelResult.PositionDifferences[i];

                WriteLiteral("        <tr>\r\n            <td>");
                Write(Format.AsDateTime(technicalPoint.DateTime));
                WriteLiteral("</td>\r\n");

                if (positionDifference != null)
                {
                    if (coOrder == CoordinateOrder.EastingNorthing)
                    {
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(positionDifference.DY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(positionDifference.DX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(positionDifference.DX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("            <td>");
                        Write(Format.AsDistance(positionDifference.DY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(positionDifference.DZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("            <td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n");
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n");
        }
    }
}
