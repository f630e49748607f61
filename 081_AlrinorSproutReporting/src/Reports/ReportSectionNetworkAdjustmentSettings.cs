namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Dom;
    using Extended = Alrinor.Sprout.Dom.Extended;
    using Persistence = Alrinor.Sprout.Dom.Persistence;
    using Adjustment = Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionNetworkAdjustmentSettings : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            object settingsFromAvariables = null;
            bool isNetworkAdjustmentSettings = false;
            Alrinor.Sprout.Dom.Adjustment.AdjustmentResult adjustment;
            Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitsettings;
            Alrinor.Sprout.Dom.ICoordinateReferenceSystem crs;
            double relativeLevelledHeightDifference;
            string dim = null;
            Alrinor.Sprout.Dom.GeodeticDatumKind datumKind;

            WriteLiteral("\r\n\r\n");

            WriteLiteral("\r\n");

            Model.Parameters.TryGetValue("ProjectSettings", out settingsFromAvariables);
            isNetworkAdjustmentSettings = false;
            if (settingsFromAvariables is bool)
            {isNetworkAdjustmentSettings = (bool)settingsFromAvariables;}

            adjustment = Model.DynamicParameters.AdjustmentResult;
            dimension = adjustment.Parameter.DimensionKind;
            unitsettings = Model.ProjectSettings.UnitSettings;
            crs = adjustment.Parameter.CoordinateSystemParameter.CRS;
            relativeLevelledHeightDifference = adjustment.Parameter.StandardDeviation.RelativeStandardDeviationLevelledHeightDifference;

            WriteLiteral("\r\n");

            Write(Resources.AdjustmentReport_AdjustmentSettings);

WriteLiteral(@"
<div class=""main"">
    <table width=""100%"" cellspacing=""0"">
        <tr>
            <!-- Head -->
            <td width=""1%"" class=""cell-2-top-r"" align=""left"" valign=""top"">
                <div class=""main"">
                    <table width=""800"" cellspacing=""0"" style=""margin-left: 0px;background-color: white"">
                        <tbody>

                            <!--Identification-->
                            <tr>
                                <td width=""5%"" style=""border-bottom: 1px solid #939598;""><strong>Source</strong></td>
                                <td width=""40%"" style=""border-bottom: 1px solid #939598;""><strong>");

            Write(Resources.AdjustmentReport_General);

WriteLiteral("</strong></td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Controls);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.KnownStationStochasticsKind));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Dimension);

WriteLiteral("\r\n");

            dim = Format.AsEnum(dimension);
            if (dimension == DimensionKind.XYZ && adjustment.Statistics.NumberOfGNSSCoordinateDifferencesObservations > 0)
            {
                dim = dim + " (";
                dim += Resources.AdjustmentReport_3D_For_GNSS_Part;
                dim += ")";
            }

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(dim);

WriteLiteral("\r\n");

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_CoordinateSystem);

WriteLiteral("\r\n");

            datumKind = crs.GeodeticDatum;
            if (datumKind == GeodeticDatumKind.Local)
            {
WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsEnum(crs.GeodeticDatum));

WriteLiteral("\r\n");
            }
            else if (datumKind == GeodeticDatumKind.Global)
            {
WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsEnum(crs.GeodeticDatum));

WriteLiteral(" ");

                Write(Format.AsEnum(crs.CoordinateSystem));

WriteLiteral("\r\n");
            }
            else
            {
WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write("-");

WriteLiteral("\r\n");
            }

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_HeightMode);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(crs.HeightKind));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_ConfidenceLevel1D);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.LevelOfConfidence1D));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_ConfidenceLevel2D);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.LevelOfConfidence2D));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Max_Number_Of_Iterations);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(adjustment.Parameter.MaxIterationCount);

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Iteration_Criteria);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsDistance(adjustment.Parameter.IterationCriteria, unitsettings.DistanceUnit, 4, true, null));

            // Standard deviation settings
WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td style=\"border-bottom: 1px solid #939598;\"><strong>");

            Write(Resources.AdjustmentReport_StandardDeviationSettings);

WriteLiteral("</strong></td>\r\n                                <td style=\"border-bottom: 1px solid #939598;\"></td>\r\n" +
"                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_StandardDeviationSettings_Source_TPS);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.StandardDeviation.TPSStandardDeviationUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n");

            if (adjustment.Parameter.StandardDeviation.TPSStandardDeviationUsage == StandardDeviationUsage.Control)
            {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_SlopeDistance_Absolute);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsDistance(adjustment.Parameter.StandardDeviation.AbsoluteStandardDeviationDistance, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_SlopeDistance_Relative);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(adjustment.Parameter.StandardDeviation.RelativeStandardDeviationDistance);

WriteLiteral(" ");

                Write(Resources.AdjustmentReport_PPM);

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_HorizontalAngle);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsAngle(adjustment.Parameter.StandardDeviation.AbsoluteStandardDeviationDirection, unitsettings.AngularUnit, unitsettings.AngularUnitPrecision, true));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_VerticalAngle);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsAngle(adjustment.Parameter.StandardDeviation.AbsoluteStandardDeviationZenithAngle, unitsettings.AngularUnit, unitsettings.AngularUnitPrecision, true));

WriteLiteral("</td>\r\n                            </tr>\r\n");
            }

WriteLiteral("\r\n");

            if (!isNetworkAdjustmentSettings)
            {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_StandardDeviationSettings_Source_GNSS);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsEnum(adjustment.Parameter.StandardDeviation.GNSSStandardDeviationUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n");

                if (adjustment.Parameter.StandardDeviation.GNSSStandardDeviationUsage == StandardDeviationUsage.Control)
                {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_GNSSBaseline_Absolute);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.StandardDeviation.AbsoluteStandardDeviationGNSSBaseline, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_GNSSBaseline_Relative);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(adjustment.Parameter.StandardDeviation.RelativeStandardDeviationGNSSBaseline);

WriteLiteral("</td>\r\n                            </tr>\r\n");
                }

WriteLiteral("\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_StandardDeviationSettings_Source_Level);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsEnum(adjustment.Parameter.StandardDeviation.LevelStandardDeviationUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n");

                if (adjustment.Parameter.StandardDeviation.LevelStandardDeviationUsage == StandardDeviationUsage.Control)
                {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_LevelledHeightDifference_Absolute);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.StandardDeviation.AbsoluteStandardDeviationLevelledHeightDifference, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_LevelledHeightDifferenece_Relative);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsRelationalDistance(relativeLevelledHeightDifference, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");
                }

WriteLiteral("\r\n");
            }

            // Centring and height errors
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_CentringHeight_Errors_Source_TPS);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.CentringAndHeightError.TPSCentringAndHeightErrorUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n");

            if (adjustment.Parameter.CentringAndHeightError.TPSCentringAndHeightErrorUsage == CentringAndHeightErrorUsage.UserDefined)
            {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\"></td>\r\n" +
"                                <td width=\"40%\">");

                Write(Resources.AdjustmentReport_Setup);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Resources.AdjustmentReport_Target_With_Colon);

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_CentringError);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.TPSInstrumentSetupCentringError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.TPSTargetCentringError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_HeightError);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.TPSInstrumentSetupHeightError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.TPSTargetHeightError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");
            }

WriteLiteral("\r\n");

            if (!isNetworkAdjustmentSettings)
            {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_CentringHeight_Errors_Source_GNSS);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsEnum(adjustment.Parameter.CentringAndHeightError.GNSSCentringAndHeightErrorUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n");

                if (adjustment.Parameter.CentringAndHeightError.GNSSCentringAndHeightErrorUsage == CentringAndHeightErrorUsage.UserDefined)
                {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\"></td>\r\n" +
"                                <td width=\"40%\">");

                    Write(Resources.AdjustmentReport_Reference);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Resources.AdjustmentReport_Rover);

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_CentringError);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.GNSSReferenceCentringError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.GNSSRoverCentringError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <td width=\"5%\" style=\"padding-left: 50px\">");

                    Write(Resources.AdjustmentReport_HeightError);

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.GNSSReferenceHeightError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                                <td width=\"40%\">");

                    Write(Format.AsDistance(adjustment.Parameter.CentringAndHeightError.GNSSRoverHeightError, unitsettings.DistanceUnit, unitsettings.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n                            </tr>\r\n");
                }

WriteLiteral("\r\n");
            }

            // Testing criteria
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_TestingCriteria);

WriteLiteral("</div>\r\n                                </td>\r\n                                <td></td>\r\n" +
"                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_LevelOfSignificance_Alpha);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsNumberWith2DecimalPlaces(1d - adjustment.Statistics.FTestMultiDimensional));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_LevelOfSignificance_Alpha0);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.LevelOfSignificance));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_PowerOfTest_Beta);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.PowerOfTest));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Sigma_Apriori);

WriteLiteral(":</div>\r\n                                </td>");

WriteLiteral("\r\n                                <td width=\"40%\">");

            Write(Format.AsNumberWith1DecimalPlace(1d));

WriteLiteral("</td>\r\n                            </tr>\r\n");

            if (!isNetworkAdjustmentSettings)
            {
WriteLiteral("                            <tr>\r\n                                <td width=\"5%\">\r\n" +
"                                    <div style=\"padding-left: 50px\">");

                Write(Resources.AdjustmentReport_Sigma_Apriori_GNSS);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

                Write(Format.AsNumberWith1DecimalPlace(adjustment.Parameter.AprioriGNSS));

WriteLiteral("</td>\r\n                            </tr>\r\n");
            }

            // Advanced
WriteLiteral("                            <tr>\r\n                                <td style=\"border-bottom: 1px solid #939598;\">\r\n" +
"                                    <div>");

            Write(Resources.AdjustmentReport_Advanced);

WriteLiteral("</div>\r\n                                </td>\r\n                                <td></td>\r\n" +
"                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Use_Reduced_Observations);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsYesNo(adjustment.Parameter.TerrestrialParameter.UseTPSReducedMeasurement));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Use_Scale_Factor_Correction);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.TerrestrialParameter.ScaleFactorCorrectionUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Scale_Factor_Correction);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsNumberWith1DecimalPlace(adjustment.Parameter.TerrestrialParameter.ScaleFactorCorrection));

WriteLiteral(" ");

            Write(Resources.AdjustmentReport_PPM);

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Use_Vertical_Refraction_Coefficient);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsEnum(adjustment.Parameter.TerrestrialParameter.RefractionCoefficientCorrectionUsage));

WriteLiteral("</td>\r\n                            </tr>\r\n                            <tr>\r\n" +
"                                <td width=\"5%\">\r\n                                    <div style=\"padding-left: 50px\">");

            Write(Resources.AdjustmentReport_Vertical_Refraction_Coefficient_Header);

WriteLiteral(":</div>\r\n                                </td>\r\n                                <td width=\"40%\">");

            Write(Format.AsNumberWith2DecimalPlaces(adjustment.Parameter.TerrestrialParameter.RefractionCoefficientCorrection));

WriteLiteral("</td>\r\n                            </tr>\r\n" + @"                        </tbody>
                    </table>
                </div>
            </td>
        </tr>
    </table>
</div>");

        }
    }
}
