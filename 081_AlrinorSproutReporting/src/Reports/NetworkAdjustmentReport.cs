using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;

using OrdinateProviderResources = Alrinor.Sprout.Workspace.Properties.Resources;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class NetworkAdjustmentReport : ReportTemplateBase<ReportTemplateModel>
    {
        #pragma warning disable 1591
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            var commonParameters = (AdjustmentResult)Model.DynamicParameters.AdjustmentResult;
            var processingResult = (AdjustmentKernelResult)Model.DynamicParameters.AdjustmentKernelResult;
            var coordinateSystem = (ICoordinateReferenceSystem)commonParameters.Parameter.CoordinateSystemParameter.CRS;
            var dimensionKind    = commonParameters.Parameter.DimensionKind;
            var unitSettings     = (IUnitSettings)Model.ProjectSettings.UnitSettings;

            var skipPointCoordinates = coordinateSystem.GeodeticDatum == GeodeticDatumKind.CH1903Plus
                                       && coordinateSystem.CoordinateSystem == CoordinateSystemKind.TransverseMercator;
            var showGnssParameters   = coordinateSystem.GeodeticDatum == GeodeticDatumKind.CH1903Plus
                                       && coordinateSystem.CoordinateSystem == CoordinateSystemKind.ObliqueMercator;
            var useGON               = unitSettings.AngularUnit == AngularUnit.Gon;
            var eastingFirst         = Model.ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing;
            var extendedPoints       = new List<ExtendedTechnicalPoint>();

            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <title>");
            Write(Resources.NetworkAdjustmentReport_Title);
            WriteLiteral("</title>\r\n</head>\r\n<body>\r\n");

            Write(Include("AdjustmentReport_Header"));
            WriteLiteral("\r\n");
            Write(Include("IntroductionReport_Table", Model.WithParameters(new ReportTitle<string>(Resources.NetworkAdjustmentReport_Title))));
            WriteLiteral("\r\n");
            Write(Include("StandardIntroductionReport_Table"));

            WriteLiteral("<div class=\"ContentSection\">\r\n    <table class=\"SectionTable\">\r\n        <tr>\r\n            <td>");
            Write(Resources.DataSourceReport_Name);
            WriteLiteral("</td>\r\n            <td>");
            Write(commonParameters.Name);
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            Write(Resources.ReportSection_DateTime);
            WriteLiteral("</td>\r\n            <td>");
            Write(Format.AsDateTime(commonParameters.Created));
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            Write(Resources.AdjustmentReport_ProcessingKernel);
            WriteLiteral("</td>\r\n            <td>");
            Write(Resources.AdjustmentReport_ProcessingKernel_Name);
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td></td>\r\n            <td>");
            Write(Resources.AdjustmentReport_ProcessingKernel_Copyright);
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td></td>\r\n            <td>");
            Write(Resources.AdjustmentReport_ProcessingKernel_LicensedTo);
            WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");

            var inputDataModel = Model.WithParameters(new ReportTemplateInputData<AdjustmentResult>(commonParameters));

            WriteLiteral("<div class=\"PageBreak\"></div>\r\n");
            Write(Include("AdjustmentReport_Station", inputDataModel));
            WriteLiteral("\r\n");
            Write(Include("AdjustmentReport_PointCoordinatesControl", inputDataModel));

            WriteLiteral("<div class=\"PageBreak\"></div>\r\n<!-- Input data -->\r\n<div class=\"ContentSection\">\r\n    <h2 class=\"SectionHeader\">");
            Write(Resources.AdjustmentReport_InputData);
            WriteLiteral("</h2>\r\n");
            Write(Include("AdjustmentReport_InputDataControl", inputDataModel));
            WriteLiteral("</div>\r\n<div class=\"PageBreak\"></div>\r\n");

            if (!skipPointCoordinates && extendedPoints.Any(tp => tp.Position.LocalGridPosition != null))
            {
                WriteLiteral("<!-- Point coordinates -->\r\n<div class=\"ContentSection\">\r\n    <table class=\"SectionTable\">\r\n        <tr>\r\n");
                WriteLiteral("            <th class=\"Variable\">");
                Write(Resources.AdjustmentReport_Station);
                WriteLiteral("</th>\r\n");

                if (eastingFirst)
                {
                    WriteLiteral("            <th class=\"Value\">");
                    Write(OrdinateProviderResources.OrdinateProvider_Easting);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("            <th class=\"Value\">");
                    Write(OrdinateProviderResources.OrdinateProvider_Northing);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }
                else
                {
                    WriteLiteral("            <th class=\"Value\">");
                    Write(OrdinateProviderResources.OrdinateProvider_Northing);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("            <th class=\"Value\">");
                    Write(OrdinateProviderResources.OrdinateProvider_Easting);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }

                WriteLiteral("            <th class=\"Value\">");
                Write(Resources.AdjustmentReport_OrthoHgt);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n            <th class=\"RankNo\">");
                Write(Resources.AdjustmentReport_Description);
                WriteLiteral("</th>\r\n        </tr>\r\n");

                foreach (var tp in extendedPoints)
                {
                    WriteLiteral("        <tr>\r\n            <td class=\"Variable\">");
                    Write(tp.DomainObject.PointId());
                    WriteLiteral("</td>\r\n");

                    if (tp.Position.LocalGridPosition != null)
                    {
                        if (eastingFirst)
                        {
                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(tp.Position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(tp.Position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(tp.Position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(tp.Position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }

                        WriteLiteral("            <td class=\"Value\">");
                        Write(Format.AsDistance(tp.Position.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td class=\"RankNo\">");
                    Write(Format.AsEnum(tp.DomainObject.PointRole));
                    WriteLiteral("</td>\r\n        </tr>\r\n");
                }

                WriteLiteral("    </table>\r\n</div>\r\n");
            }

            WriteLiteral("\r\n");

            var hasTpsMeasurements  = processingResult.Measurements.Any(m => m.Source is ITPSInstrumentSetup);
            var hasGnssMeasurements = processingResult.Measurements.Any(m => m.Source is IGNSSInstrumentSetup);

            if (dimensionKind != DimensionKind._1D && (hasTpsMeasurements || (showGnssParameters && hasGnssMeasurements)))
            {
                WriteLiteral("<!-- Additional parameters -->\r\n<div class=\"ContentSection\">\r\n    <h2 class=\"SectionHeader\">");
                Write(Resources.AdjustmentReport_AdditionalParameters);
                WriteLiteral("</h2>\r\n    <table class=\"SectionTable\">\r\n");
                WriteLiteral("        <tr>\r\n            <th class=\"Variable\"></th>\r\n            <th class=\"Value\">");
                Write(Resources.AdjustmentReport_Value);
                WriteLiteral("</th>\r\n            <th class=\"RankNo\">");
                Write(Resources.AdjustmentReport_Usage);
                WriteLiteral("</th>\r\n        </tr>\r\n");

                if (hasTpsMeasurements)
                {
                    var terrestrialParameter = commonParameters.Parameter.TerrestrialParameter;

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_ScaleFactor_S0);
                    WriteLiteral("</td>\r\n");
                    if (terrestrialParameter.ScaleFactorCorrectionUsage == ParameterUsage.Fixed
                        || terrestrialParameter.ScaleFactorCorrectionUsage == ParameterUsage.Free)
                    {
                        WriteLiteral("            <td class=\"Value\">");
                        Write(Format.AsScaleFactor(1.0 + terrestrialParameter.ScaleFactorCorrection * 1e-6));
                        WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                        Write(Format.AsEnum(terrestrialParameter.ScaleFactorCorrectionUsage));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"Value\">");
                        Write(Format.AsScaleFactor(1.0));
                        WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                        Write(Format.AsEnum(ParameterUsage.Fixed));
                        WriteLiteral("</td>\r\n");
                    }
                    WriteLiteral("        </tr>\r\n");

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_VerticalRefraction_Coefficient_Z0);
                    WriteLiteral("</td>\r\n");
                    if (terrestrialParameter.RefractionCoefficientCorrectionUsage == ParameterUsage.Fixed
                        || terrestrialParameter.RefractionCoefficientCorrectionUsage == ParameterUsage.Free)
                    {
                        WriteLiteral("            <td class=\"Value\">");
                        Write(Format.AsNumberWith2DecimalPlaces(terrestrialParameter.RefractionCoefficientCorrection));
                        WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                        Write(Format.AsEnum(terrestrialParameter.RefractionCoefficientCorrectionUsage));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"Value\">");
                        Write(Format.AsNumberWith2DecimalPlaces(0.0));
                        WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                        Write(Format.AsEnum(ParameterUsage.Fixed));
                        WriteLiteral("</td>\r\n");
                    }
                    WriteLiteral("        </tr>\r\n");
                }

                if (showGnssParameters && hasGnssMeasurements)
                {
                    var coordinateSystemParameter = commonParameters.Parameter.CoordinateSystemParameter;

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_GNSS_Rotation_XAxis);
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    if (!double.IsNaN(coordinateSystemParameter.RotationX))
                    {
                        Write(Format.AsAngleSecondsOnly(coordinateSystemParameter.RotationX));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForAngleSeconds);
                    }
                    WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                    Write(Format.AsEnum(coordinateSystemParameter.RotationXUsage));
                    WriteLiteral("</td>\r\n        </tr>\r\n");

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_GNSS_Rotation_YAxis);
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    if (!double.IsNaN(coordinateSystemParameter.RotationY))
                    {
                        Write(Format.AsAngleSecondsOnly(coordinateSystemParameter.RotationY));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForAngleSeconds);
                    }
                    WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                    Write(Format.AsEnum(coordinateSystemParameter.RotationYUsage));
                    WriteLiteral("</td>\r\n        </tr>\r\n");

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_GNSS_Rotation_ZAxis);
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    if (!double.IsNaN(coordinateSystemParameter.RotationZ))
                    {
                        Write(Format.AsAngleSecondsOnly(coordinateSystemParameter.RotationZ));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForAngleSeconds);
                    }
                    WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                    Write(Format.AsEnum(coordinateSystemParameter.RotationZUsage));
                    WriteLiteral("</td>\r\n        </tr>\r\n");

                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(Resources.AdjustmentReport_GNSS_ScaleFactor);
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    if (!double.IsNaN(coordinateSystemParameter.ScaleFactor))
                    {
                        Write(Format.AsScaleFactor(1.0 + coordinateSystemParameter.ScaleFactor * 1e-6));
                    }
                    WriteLiteral("</td>\r\n            <td class=\"RankNo\">");
                    Write(Format.AsEnum(coordinateSystemParameter.ScaleFactorUsage));
                    WriteLiteral("</td>\r\n        </tr>\r\n");
                }

                WriteLiteral("    </table>\r\n</div>\r\n");
            }

            WriteLiteral("<div class=\"PageBreak\"></div>\r\n<!-- Measurements -->\r\n<div class=\"ContentSection\">\r\n    <h2 class=\"SectionHeader\">");
            Write(Resources.AdjustmentReport_Observations);
            WriteLiteral("</h2>\r\n");

            if (hasTpsMeasurements || hasGnssMeasurements)
            {
                if (hasTpsMeasurements)
                {
                    WriteLiteral("    <table class=\"SectionTable\">\r\n        <tr>\r\n            <th class=\"Variable\">");
                    Write(Resources.AdjustmentReport_FromStation);
                    WriteLiteral("</th>\r\n            <th class=\"Variable\">");
                    Write(Resources.AdjustmentReport_TargetPoint);
                    WriteLiteral("</th>\r\n");

                    if (dimensionKind != DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_HorizontalAngle_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForAngle);
                        WriteLiteral("]</th>\r\n");
                    }

                    WriteLiteral("            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_VerticalAngle_Abbreviated);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForAngle);
                    WriteLiteral("]</th>\r\n");

                    if (dimensionKind == DimensionKind._2D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_HorizontalDistance_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }
                    else if (dimensionKind == DimensionKind._3D || dimensionKind == DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_SlopeDistance_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <th class=\"Value\"></th>\r\n");
                    }

                    if (dimensionKind == DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_Trigonometric_HeightDifference_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }

                    if (dimensionKind != DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_StandardDeviation_HorizontalAngle_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForAngle);
                        WriteLiteral("]</th>\r\n");
                    }

                    WriteLiteral("            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_StandardDeviation_VerticalAngle_Abbreviated);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForAngle);
                    WriteLiteral("]</th>\r\n");

                    if (dimensionKind == DimensionKind._2D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_StandardDeviation_HorizontalDistance_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }
                    else if (dimensionKind == DimensionKind._3D || dimensionKind == DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_StandardDeviation_SlopeDistance_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <th class=\"Value\"></th>\r\n");
                    }

                    if (dimensionKind == DimensionKind._1D)
                    {
                        WriteLiteral("            <th class=\"Value\">");
                        Write(Resources.AdjustmentReport_StandardDeviation_Trigonometric_HeightDifference_Abbreviated);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</th>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n");

                    foreach (var measurement in processingResult.Measurements.Where(m => m.Source is ITPSInstrumentSetup))
                    {
                        var tpsMeasurement = measurement as ITPSMeasurement;

                        WriteLiteral("        <tr>\r\n            <td>");
                        Write(measurement.Source.PointId());
                        WriteLiteral("</td>\r\n            <td>");
                        Write(measurement.Target.PointId());
                        WriteLiteral("</td>\r\n");

                        if (tpsMeasurement != null)
                        {
                            if (dimensionKind != DimensionKind._1D)
                            {
                                WriteLiteral("            <td class=\"Value\">");
                                Write(Format.AsAngle(tpsMeasurement.HorizontalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, useGON));
                                WriteLiteral("</td>\r\n");
                            }

                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsAngle(tpsMeasurement.VerticalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, useGON));
                            WriteLiteral("</td>\r\n");

                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(Adjustment.GetDistance(tpsMeasurement, dimensionKind), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");

                            if (dimensionKind == DimensionKind._1D)
                            {
                                WriteLiteral("            <td class=\"Value\">");
                                Write(Format.AsDistance(tpsMeasurement.HeightDifference(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral("</td>\r\n");
                            }

                            if (dimensionKind != DimensionKind._1D)
                            {
                                WriteLiteral("            <td class=\"Value\">");
                                Write(Format.AsAngle(Adjustment.GetHorizontalAngleAccuracy(tpsMeasurement, commonParameters.Parameter.StandardDeviation), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, useGON));
                                WriteLiteral("</td>\r\n");
                            }

                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsAngle(Adjustment.GetVerticalAngleAccuracy(tpsMeasurement, commonParameters.Parameter.StandardDeviation), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, useGON));
                            WriteLiteral("</td>\r\n");

                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(Adjustment.GetDistanceAccuracy(tpsMeasurement, commonParameters.Parameter), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");

                            if (dimensionKind == DimensionKind._1D)
                            {
                                WriteLiteral("            <td class=\"Value\">");
                                Write(Format.AsDistance(Adjustment.GetHeightDifferenceAccuracy(tpsMeasurement, commonParameters.Parameter.StandardDeviation, commonParameters.Parameter.CentringAndHeightError), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral("</td>\r\n");
                            }
                        }
                        else
                        {
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                        }

                        WriteLiteral("        </tr>\r\n");
                    }

                    WriteLiteral("    </table>\r\n");

                    if (hasGnssMeasurements)
                    {
                        WriteLiteral("    <br />\r\n");
                    }
                }

                if (hasGnssMeasurements)
                {
                    WriteLiteral("    <table class=\"SectionTable\">\r\n        <tr>\r\n            <th class=\"Variable\">");
                    Write(Resources.AdjustmentReport_FromStation);
                    WriteLiteral("</th>\r\n            <th class=\"Variable\">");
                    Write(Resources.AdjustmentReport_TargetPoint);
                    WriteLiteral("</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_DX);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_DY);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_DZ);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_StandardDeviation_DX_Abbreviated);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_StandardDeviation_DY_Abbreviated);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                    Write(Resources.AdjustmentReport_StandardDeviation_DZ_Abbreviated);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n        </tr>\r\n");

                    foreach (var measurement in processingResult.Measurements.Where(m => m.Source is IGNSSInstrumentSetup))
                    {
                        var gnssBaseline = measurement as IGNSSBaseline;

                        WriteLiteral("        <tr>\r\n            <td>");
                        Write(measurement.Source.PointId());
                        WriteLiteral("</td>\r\n            <td>");
                        Write(measurement.Target.PointId());
                        WriteLiteral("</td>\r\n");

                        if (gnssBaseline != null)
                        {
                            WriteLiteral("            <td class=\"Value\">");
                            Write(Format.AsDistance(gnssBaseline.DX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n            <td class=\"Value\">");
                            Write(Format.AsDistance(gnssBaseline.DY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n            <td class=\"Value\">");
                            Write(Format.AsDistance(gnssBaseline.DZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n            <td class=\"Value\">");
                            Write(Format.AsDistance(Adjustment.GetDxAccuracy(gnssBaseline, commonParameters.Parameter), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n            <td class=\"Value\">");
                            Write(Format.AsDistance(Adjustment.GetDyAccuracy(gnssBaseline, commonParameters.Parameter), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n            <td class=\"Value\">");
                            Write(Format.AsDistance(Adjustment.GetDzAccuracy(gnssBaseline, commonParameters.Parameter), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                            WriteLiteral("            <td class=\"Value\"></td>\r\n");
                        }

                        WriteLiteral("        </tr>\r\n");
                    }

                    WriteLiteral("    </table>\r\n");
                }

                if (processingResult.LevelLineApplications.Count > 0)
                {
                    WriteLiteral("    <br />\r\n");
                }
            }

            WriteLiteral("\r\n");

            if (processingResult.LevelLineApplications.Count > 0)
            {
                WriteLiteral("    <table class=\"SectionTable\">\r\n        <tr>\r\n            <th class=\"Variable\">");
                Write(Resources.AdjustmentReport_From);
                WriteLiteral("</th>\r\n            <th class=\"Variable\">");
                Write(Resources.AdjustmentReport_To);
                WriteLiteral("</th>\r\n            <th class=\"Value\">");
                Write(Resources.AdjustmentReport_LevelledDistance);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                Write(Resources.AdjustmentReport_DH_Abbreviated);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n            <th class=\"Value\">");
                Write(Resources.AdjustmentReport_StandardDeviation_LevelledHeightDifference_Abbreviated);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n        </tr>\r\n");

                foreach (var levelLine in processingResult.LevelLineApplications)
                {
                    WriteLiteral("        <tr>\r\n            <td>");
                    Write(levelLine.StartPoint.PointId());
                    WriteLiteral("</td>\r\n            <td>");
                    Write(levelLine.EndPoint.PointId());
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    Write(Format.AsDistance(levelLine.Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    Write(Format.AsDistance(levelLine.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n            <td class=\"Value\">");
                    Write(Format.AsDistance(Adjustment.GetLevelledHeightDifferenceAccuracy(levelLine, commonParameters.Parameter), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n        </tr>\r\n");
                }

                WriteLiteral("    </table>\r\n</div>\r\n");
            }

            WriteLiteral("\r\n");
            Write(Include("AdjustmentReport_Results", Model.WithParameters(new ReportTemplateInputData<AdjustmentResult>(commonParameters))));
            WriteLiteral("\r\n");
            Write(Include("AdjustmentReport_Footer", Model.WithParameters(new ReportTemplateInputData<AdjustmentResult>(commonParameters))));
            WriteLiteral("</body>\r\n</html>\r\n");
        }
        #pragma warning restore 1591
    }
}
