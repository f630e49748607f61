using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionAveragedPoint : ReportTemplateBase<ReportTemplateModel>
    {
        private static string ToAveragingCalculationUsage(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
                return Resources.AveragingCalculationUsage_ForceExclude;
            if (technicalPoint.IsAveragingUsageAutomatic())
                return Resources.AveragingCalculationUsage_Automatically;
            if (technicalPoint.IsAveragingUsageForceExclude())
                return Resources.AveragingCalculationUsage_ForceExclude;
            if (technicalPoint.IsAveragingUsageForceInclude())
                return Resources.AveragingCalculationUsage_ForceInclude;
            return Resources.AveragingCalculationUsage_ForceExclude;
        }

        private static string ToAveragingOrdinateUsage(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
                return Resources.AveragingOrdinateUsage_None;
            if (technicalPoint.IsAveragingUsage3D() && !technicalPoint.IsLevelMeasured())
                return Resources.AveragingOrdinateUsage_PositionAndHeight;
            if (technicalPoint.IsAveragingUsage1D() && !technicalPoint.IsGnssMeasured())
                return Resources.AveragingOrdinateUsage_Height;
            if (technicalPoint.IsAveragingUsage2D() && !technicalPoint.IsLevelMeasured())
                return Resources.AveragingOrdinateUsage_Position;
            return Resources.AveragingOrdinateUsage_None;
        }

        public override void Execute()
        {
            WriteLiteral("\r\n");

            ITechnicalPoint p = Model.DynamicParameters.TechnicalPoint as ITechnicalPoint;
            ITPSSettings settings1 = Model.DynamicParameters.TpsSettings as ITPSSettings;
            IUnitSettings settings2 = Model.DynamicParameters.UnitSettings as IUnitSettings;
            int index = (int)Model.DynamicParameters.Index;

            CoordinateOrder coordinateOrder = Model.OrdinateProvider == null ? CoordinateOrder.EastingNorthing : Model.OrdinateProvider.CoordinateOrder;
            List<ITechnicalPoint> points;

            points = new List<ITechnicalPoint>();

            foreach (TechnicalPoint point in Model.Content.AbstractPointToLibraryTechnicalPoints[p.AbstractPoint])
            {
                if (point.Position == null || !point.Position.HasXYOrZ())
                    continue;
                if (!point.IsMeasured() || point.PointRole == PointRole.Averaged || point.IsRawDataDeleted())
                    continue;
                if (settings1.AveragingUseStakedPoints || !point.IsStaked())
                    points.Add(point);
            }

            int rowSpan = points.Count + 2;

            string codeName = string.Empty;
            string codeGroupName = string.Empty;
            string codeAttributes = string.Empty;
            CodeInfo ci;

            if (Model.CodeLookupTable.TryGet(p.AbstractPoint, out ci))
            {
                codeName = ci.Code.Name;
                codeGroupName = ci.CodeGroup.Name;
                codeAttributes = Format.AsDictionary(p.AbstractPoint.CodeInstances.First().Attributes, @"=", @", ");
            }

            ExtendedPosition position = new ExtendedPosition(p, Model.OrdinateProvider, Model.TransformationSetProvider);
            bool useLocalGrid = position.LocalGridPosition.HasXYOrZ() || !position.WGS84EllipsoidalPosition.HasXY();

            double standardDeviationX;
            double standardDeviationY;
            double standardDeviationZ;
            if (useLocalGrid)
            {
                standardDeviationX = position.Quality.StandardDeviationXLocalGridPosition;
                standardDeviationY = position.Quality.StandardDeviationYLocalGridPosition;
                standardDeviationZ = position.Quality.StandardDeviationZLocalGridPosition;
            }
            else
            {
                standardDeviationX = position.Quality.StandardDeviationXWGS84EllipsoidalPosition;
                standardDeviationY = position.Quality.StandardDeviationYWGS84EllipsoidalPosition;
                standardDeviationZ = position.Quality.StandardDeviationZWGS84EllipsoidalPosition;
            }

            bool useEllipsoidalHeight = double.IsNaN(position.OrthometricHeight) && !double.IsNaN(position.EllipsoidalHeight);

            WriteLiteral("\r\n");
            WriteLiteral("<table>\r\n<thead>\r\n<tr>\r\n<th></th>\r\n<th align=\"left\">");
            Write(Resources.PointsReport_PointId);
            WriteLiteral("</th>\r\n");

            if (useLocalGrid)
            {
                WriteLiteral("<th align=\"right\">");
                Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader : Model.OrdinateProvider.FirstHeader);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader : Model.OrdinateProvider.SecondHeader);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                if (useEllipsoidalHeight)
                {
                    WriteLiteral("<th align=\"right\">");
                    Write(Resources.ReportSection_EllipsoidalHeight);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("<th align=\"right\">");
                    Write(Resources.ReportSection_OrthometricHeight);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }

                WriteLiteral("<th align=\"right\">");
                Write(Resources.PointsReport_StandardDeviation);
                WriteLiteral("&nbsp;");
                Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader : Model.OrdinateProvider.FirstHeader);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.PointsReport_StandardDeviation);
                WriteLiteral("&nbsp;");
                Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader : Model.OrdinateProvider.SecondHeader);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.PointsReport_StandardDeviation);
                WriteLiteral("&nbsp;");
                Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultThirdHeader : Model.OrdinateProvider.ThirdHeader);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");
            }
            else
            {
                WriteLiteral("<th align=\"right\">");
                Write(Resources.WGS84Latitude);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForLatitude);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.WGS84Longitude);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForLongitude);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.WGS84EllipsoidalHeight);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.StandardDeviation_WGS84Latitude);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.StandardDeviation_WGS84Longitude);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                WriteLiteral("<th align=\"right\">");
                Write(Resources.StandardDeviation_WGS84EllipsoidalHeight);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");
            }

            WriteLiteral("<th align=\"left\">");
            Write(Resources.PointsReport_Code);
            WriteLiteral("</th>\r\n<th align=\"left\">");
            Write(Resources.PointsReport_CodeGroup);
            WriteLiteral("</th>\r\n<th align=\"left\">");
            Write(Resources.PointsReport_CodeAttributes);
            WriteLiteral("</th>\r\n<th align=\"left\">");
            Write(Resources.PointsReport_DateTime);
            WriteLiteral("</th>\r\n</tr>\r\n</thead>\r\n<tbody>\r\n<tr>\r\n<td rowspan=\"");
            Write(rowSpan);
            WriteLiteral("\" valign=\"top\">");
            Write(index);
            WriteLiteral("</td>\r\n<td>");
            Write(p.PointId());
            WriteLiteral("</td>\r\n");

            if (useLocalGrid)
            {
                if (coordinateOrder == CoordinateOrder.EastingNorthing) // Easting/Northing
                {
                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(position.Easting, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(position.Northing, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else // Northing/Easting
                {
                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(position.Northing, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(position.Easting, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("<td align=\"right\">");
                if (useEllipsoidalHeight)
                    Write(Format.AsDistance(position.EllipsoidalHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                else
                    Write(Format.AsDistance(position.OrthometricHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n");

                if (coordinateOrder == CoordinateOrder.EastingNorthing) // Easting/Northing
                {
                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(standardDeviationY, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(standardDeviationX, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else // Northing/Easting
                {
                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(standardDeviationX, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    WriteLiteral("<td align=\"right\">");
                    Write(Format.AsDistance(standardDeviationY, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td align=\"right\">");
                Write(Format.AsLatitude(position.WGS84Latitude, settings2.LatLongUnit, settings2.LatLongUnitPrecision, false, true, null));
                WriteLiteral("</td>\r\n");

                WriteLiteral("<td align=\"right\">");
                Write(Format.AsLongitude(position.WGS84Longitude, settings2.LatLongUnit, settings2.LatLongUnitPrecision, false, true, null));
                WriteLiteral("</td>\r\n");

                WriteLiteral("<td align=\"right\">");
                Write(Format.AsDistance(position.WGS84EllipsoidalHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n");

                WriteLiteral("<td align=\"right\">");
                Write(Format.AsDistance(standardDeviationX, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n");

                WriteLiteral("<td align=\"right\">");
                Write(Format.AsDistance(standardDeviationY, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("<td align=\"right\">");
            Write(Format.AsDistance(standardDeviationZ, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");

            WriteLiteral("<td>");
            Write(Format.AsText(codeName));
            WriteLiteral("</td>\r\n<td>");
            Write(Format.AsText(codeGroupName));
            WriteLiteral("</td>\r\n<td>");
            Write(Format.AsText(codeAttributes));
            WriteLiteral("</td>\r\n<td>");
            Write(Format.AsDateTime(p.DateTime));
            WriteLiteral("</td>\r\n</tr>\r\n");

            if (points.Count > 0)
            {
                WriteLiteral("<tr>\r\n<th align=\"left\">");
                Write(Resources.PointsReport_Use);
                WriteLiteral("</th>\r\n<th align=\"left\">");
                Write(Resources.PointsReport_Source);
                WriteLiteral("</th>\r\n<th align=\"left\">");
                Write(Resources.PointsReport_Station);
                WriteLiteral("</th>\r\n<th align=\"left\">");
                Write(Resources.GnssProcessingReport_DateTime);
                WriteLiteral("</th>\r\n<th align=\"left\">");
                Write(Resources.PointsReport_3DQuality);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n<th align=\"right\">");
                Write(Resources.PointsReport_DeltaPosition);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n<th align=\"right\">");
                Write(Resources.PointsReport_DeltaHeight);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n<th align=\"right\">");
                Write(Resources.PointsReport_DeltaPositionAndHeight);
                WriteLiteral("&nbsp;");
                Write(Abbreviation.ForDistance);
                WriteLiteral("</th>\r\n");

                if (useLocalGrid)
                {
                    WriteLiteral("<th align=\"right\">");
                    Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader : Model.OrdinateProvider.FirstHeader);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");

                    WriteLiteral("<th align=\"right\">");
                    Write(Model.OrdinateProvider == null ? Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader : Model.OrdinateProvider.SecondHeader);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");

                    if (useEllipsoidalHeight)
                    {
                        WriteLiteral("<th align=\"right\">");
                        Write(Resources.ReportSection_EllipsoidalHeight);
                        WriteLiteral("&nbsp;");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("</th>\r\n");
                    }
                    else
                    {
                        WriteLiteral("<th align=\"right\">");
                        Write(Resources.ReportSection_OrthometricHeight);
                        WriteLiteral("&nbsp;");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("</th>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("<th align=\"right\">");
                    Write(Resources.WGS84Latitude);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForLatitude);
                    WriteLiteral("</th>\r\n");

                    WriteLiteral("<th align=\"right\">");
                    Write(Resources.WGS84Longitude);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForLongitude);
                    WriteLiteral("</th>\r\n");

                    WriteLiteral("<th align=\"right\">");
                    Write(Resources.WGS84EllipsoidalHeight);
                    WriteLiteral("&nbsp;");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }

                WriteLiteral("</tr>\r\n");

                foreach (ITechnicalPoint point in points)
                {
                    string calculationUsage = ToAveragingCalculationUsage(point);
                    string ordinateUsage = ToAveragingOrdinateUsage(point);
                    ExtendedPosition pointPosition = new ExtendedPosition(point, Model.OrdinateProvider, Model.TransformationSetProvider);

                    double deltaEasting = double.NaN;
                    double deltaNorthing = double.NaN;
                    double deltaHeight = double.NaN;

                    bool usesPosition = string.Equals(ordinateUsage, Resources.AveragingOrdinateUsage_Position)
                        || string.Equals(ordinateUsage, Resources.AveragingOrdinateUsage_PositionAndHeight);
                    bool usesHeight = string.Equals(ordinateUsage, Resources.AveragingOrdinateUsage_Height)
                        || string.Equals(ordinateUsage, Resources.AveragingOrdinateUsage_PositionAndHeight);

                    if (usesPosition)
                    {
                        deltaEasting = position.Easting - pointPosition.Easting;
                        deltaNorthing = position.Northing - pointPosition.Northing;
                    }

                    if (usesHeight)
                    {
                        if (useEllipsoidalHeight)
                            deltaHeight = position.EllipsoidalHeight - pointPosition.EllipsoidalHeight;
                        else
                            deltaHeight = position.OrthometricHeight - pointPosition.OrthometricHeight;
                    }

                    double deltaPosition = System.Math.Sqrt(deltaEasting * deltaEasting + deltaNorthing * deltaNorthing);
                    double delta3D = System.Math.Sqrt(deltaPosition * deltaPosition + deltaHeight * deltaHeight);

                    double quality3D = useLocalGrid
                        ? pointPosition.Quality.Quality3DLocalGridPosition
                        : pointPosition.Quality.Quality3DWGS84EllipsoidalPosition;

                    MeasurementEntity meas = Model.Content.TechnicalPointToMeasurement[point].FirstOrDefault(m => m.Source != null);
                    string sourcePointId = string.Empty;
                    if (meas != null)
                        sourcePointId = meas.SourcePointId();

                    WriteLiteral("<tr>\r\n<td>");
                    Write(Format.AsText(calculationUsage));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsText(ordinateUsage));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsText(sourcePointId));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsDateTime(point.DateTime));
                    WriteLiteral("</td>\r\n<td align=\"right\">");
                    Write(Format.AsDistance(quality3D, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    string limitClass = System.Math.Abs(deltaPosition) > System.Math.Abs(settings1.AveragingLimitHorizontalDistance) ? "exceeded" : string.Empty;
                    WriteLiteral("<td align=\"right\" class=\"");
                    Write(limitClass);
                    WriteLiteral("\">");
                    Write(Format.AsDistance(deltaPosition, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    limitClass = System.Math.Abs(deltaHeight) > System.Math.Abs(settings1.AveragingLimitVerticalDistance) ? "exceeded" : string.Empty;
                    WriteLiteral("<td align=\"right\" class=\"");
                    Write(limitClass);
                    WriteLiteral("\">");
                    Write(Format.AsDistance(deltaHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    double limit3D = System.Math.Sqrt(settings1.AveragingLimitHorizontalDistance * settings1.AveragingLimitHorizontalDistance
                        + settings1.AveragingLimitVerticalDistance * settings1.AveragingLimitVerticalDistance);
                    limitClass = System.Math.Abs(delta3D) > System.Math.Abs(limit3D) ? "exceeded" : string.Empty;
                    WriteLiteral("<td align=\"right\" class=\"");
                    Write(limitClass);
                    WriteLiteral("\">");
                    Write(Format.AsDistance(delta3D, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    if (useLocalGrid)
                    {
                        if (coordinateOrder == CoordinateOrder.EastingNorthing) // Easting/Northing
                        {
                            WriteLiteral("<td align=\"right\">");
                            Write(Format.AsDistance(pointPosition.Easting, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");

                            WriteLiteral("<td align=\"right\">");
                            Write(Format.AsDistance(pointPosition.Northing, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }
                        else // Northing/Easting
                        {
                            WriteLiteral("<td align=\"right\">");
                            Write(Format.AsDistance(pointPosition.Northing, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");

                            WriteLiteral("<td align=\"right\">");
                            Write(Format.AsDistance(pointPosition.Easting, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }

                        WriteLiteral("<td align=\"right\">");
                        if (useEllipsoidalHeight)
                            Write(Format.AsDistance(pointPosition.EllipsoidalHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                        else
                            Write(Format.AsDistance(pointPosition.OrthometricHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("<td align=\"right\">");
                        Write(Format.AsLatitude(pointPosition.WGS84Latitude, settings2.LatLongUnit, settings2.LatLongUnitPrecision, false, true, null));
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("<td align=\"right\">");
                        Write(Format.AsLongitude(pointPosition.WGS84Longitude, settings2.LatLongUnit, settings2.LatLongUnitPrecision, false, true, null));
                        WriteLiteral("</td>\r\n");

                        WriteLiteral("<td align=\"right\">");
                        Write(Format.AsDistance(pointPosition.WGS84EllipsoidalHeight, settings2.DistanceUnit, settings2.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("</tr>\r\n");
                }
            }

            WriteLiteral("</tbody>\r\n</table>\r\n");
        }
    }
}
