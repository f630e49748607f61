using System;
using System.Linq;

using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Web;
    using RazorEngine.Templating;
    
    using Alrinor.Sprout.Data;
    using System.Web.WebPages;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionNetworkAdjustmentSummary : Alrinor.Sprout.Reporting.ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
        #line hidden

        public ReportSectionNetworkAdjustmentSummary()
        {
        }

        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            // Get information from model
            AdjustmentResult result = this.Model.DynamicParameters.Result;
            DimensionKind dimension = result.Parameter.DimensionKind;
            ProjectSettings settings = this.Model.ProjectSettings; IUnitSettings distanceUnits = settings.UnitSettings; string numberString = string.Empty;

            WriteLiteral("<h2>");
            Write(Resources.AdjustmentReport_AdjustmentSummary);
            WriteLiteral("</h2>\r\n<table class=\"Spacer\">\r\n\t<tr><td/></tr>\r\n</table>\r\n<h3>");
            Write(Resources.AdjustmentReport_Adjustment);
            WriteLiteral("</h3>\r\n<table>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Type);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsEnum(result.Parameter.KnownStationStochasticsKind));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Dimension);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsEnum(dimension));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Number_Of_Iterations);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(result.Statistics.NumberOfComputedIterations);
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Maximum_Coordinate_Correction_Last_Iteration);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsDistance(result.Statistics.MaxCoordinateCorrectionOfLastIteration, distanceUnits.DistanceUnit, distanceUnits.DistanceUnitPrecision, true, null));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");

            // Stations
            Write(Resources.AdjustmentReport_Stations);
            WriteLiteral("</td>\r\n\t</tr>\r\n");
            if (result.Statistics.NumberOfKnownStations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Number_Of_PartlyKnown_Stations);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfKnownStations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownStations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Number_Of_Unknown_Stations);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownStations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Total);
            WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
            Write(result.Statistics.NumberOfStationsTotal);
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");

            // Observations
            Write(Resources.AdjustmentReport_Observations);
            WriteLiteral("</td>\r\n\t</tr>\r\n");
            if (result.Statistics.NumberOfDirectionObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Directions);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfDirectionObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfDistanceObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Distances);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfDistanceObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfLevelledHeightDifferenceObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_LevelledHeightDifferenceObservations);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfLevelledHeightDifferenceObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfTrigonometricHeightDifferenceObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_TrigonometricHeightDifferenceObservations);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfTrigonometricHeightDifferenceObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfZenithAngleObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_ZenithAngles);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfZenithAngleObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfGNSSCoordinateDifferencesObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_GNSS_Coordinate_Differences);
                WriteLiteral(":</td>\r\n");
                if (result.Statistics.NumberOfGNSSCoordinateDifferencesObservations % 3 == 0)
                {
                    long baselines = result.Statistics.NumberOfGNSSCoordinateDifferencesObservations / 3;
                    if (baselines == 1)
                    {
                        WriteLiteral("\t\t<td class=\"Number\">");
                        Write(result.Statistics.NumberOfGNSSCoordinateDifferencesObservations);
                        WriteLiteral(" (");
                        Write(baselines);
                        WriteLiteral(" ");
                        Write(Resources.AdjustmentReport_Baseline);
                        WriteLiteral(")</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("\t\t<td class=\"Number\">");
                        Write(result.Statistics.NumberOfGNSSCoordinateDifferencesObservations);
                        WriteLiteral(" (");
                        Write(baselines);
                        WriteLiteral(" ");
                        Write(Resources.AdjustmentReport_Baselines);
                        WriteLiteral(")</td>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("\t\t<td>");
                    Write(result.Statistics.NumberOfGNSSCoordinateDifferencesObservations);
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfCoordinateObservations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Known_Coordinates);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfCoordinateObservations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Total);
            WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
            Write(result.Statistics.NumberOfObservationsTotal);
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");

            // Unknowns
            Write(Resources.AdjustmentReport_Unknowns);
            WriteLiteral("</td>\r\n\t</tr>\r\n");
            if (result.Statistics.NumberOfUnknownCoordinates > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Coordinates);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownCoordinates);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownOrientations > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Orientations);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownOrientations);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownScaleFactors > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_ScaleFactors);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownScaleFactors);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownRefractionCoefficients > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_VerticalRefraction_Coefficients);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownRefractionCoefficients);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownGNSSTransformationParameters > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_GNSS_Transformation_Parameters);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownGNSSTransformationParameters);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            if (result.Statistics.NumberOfUnknownAdditionalTransformationParameters > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_Additional_Rotation_Parameters);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfUnknownAdditionalTransformationParameters);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Total);
            WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
            Write(result.Statistics.NumberOfUnknownsTotal);
            WriteLiteral("</td>\r\n\t</tr>\r\n");

            if (result.Statistics.NumberOfInnerConstraints > 0)
            {
                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_InnerConstraints);
                WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
                Write(result.Statistics.NumberOfInnerConstraints);
                WriteLiteral("</td>\r\n\t</tr>\r\n");
                WriteLiteral("\r\n");
            }

            // Degrees of freedom and variance factor
            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_DegreesOfFreedom);
            WriteLiteral(":</td>\r\n\t\t<td class=\"Number\">");
            Write(result.Statistics.DegreeOfFreedom);
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Optimization_Criteria_vPv);
            WriteLiteral(":</td>\r\n");
            if (result.Statistics.FTestValue >= 0 && result.Statistics.DegreeOfFreedom >= 0)
            {
                WriteLiteral("\t\t<td class=\"Number\">");
                Write(Format.AsNumber(result.Statistics.FTestValue * result.Statistics.DegreeOfFreedom, 5));
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            else
            {
                WriteLiteral("\t\t<td class=\"Number\">");
                Write("-");
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }

            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Sigma_Aposteriori);
            WriteLiteral(":</td>\r\n");
            if (result.Statistics.FTestValue >= 0)
            {
                WriteLiteral("\t\t<td class=\"Number\">");
                Write(Format.AsNumber(System.Math.Sqrt(result.Statistics.FTestValue), 3));
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }
            else
            {
                WriteLiteral("\t\t<td class=\"Number\">");
                Write("-");
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }

            // Testing
            WriteLiteral("\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_Testing);
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_CriticalValue_WTest);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.WTestLimit));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_CriticalValue_TTest_2D);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.TTest2DLimit));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_CriticalValue_TTest_3D);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.TTest3DLimit));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_CriticalValue_FTest);
            WriteLiteral(":</td>\r\n\t\t<td>");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.FTestLimit));
            WriteLiteral("</td>\r\n\t</tr>\r\n\t<tr>\r\n\t\t<td>");
            Write(Resources.AdjustmentReport_FTest);
            WriteLiteral("</td>\r\n");

            if (System.Math.Abs(result.Statistics.FTestValue) <= result.Statistics.FTestLimit) { numberString = string.Empty; }
            else { numberString = ""; }

            WriteLiteral("\t\t<td class=\"");
            Write(numberString);
            WriteLiteral("\">");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.FTestValue));
            WriteLiteral("</td>\r\n\t</tr>\r\n");

            // Chi-square test
            if (!double.IsNaN(result.Statistics.ChiSquareLowerLimit) && !double.IsNaN(result.Statistics.ChiSquareUpperLimit))
            {
                WriteLiteral("\r\n");
                double levelOfSignificance = 0.0;
                if (result.Parameter.LevelOfSignificance == LevelOfSignificance.LevelOfSignificance_0_1_percent)
                { levelOfSignificance =  0.001;  }
                if (result.Parameter.LevelOfSignificance == LevelOfSignificance.LevelOfSignificance_5_percent)
                { levelOfSignificance =  0.05;  }
                if (result.Parameter.LevelOfSignificance == LevelOfSignificance.LevelOfSignificance_1_percent)
                { levelOfSignificance =  0.01;  }
                double lower = 1.0 - levelOfSignificance; { lower = lower * 100.0; }

                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_ChiSquareTest);
                WriteLiteral(" (");
                Write(Format.AsNumberWith1DecimalPlace(lower));
                WriteLiteral(" %)</td>\r\n\t</tr>\r\n");

                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_CriticalValue_LowerBound_ChiSquareTest);
                WriteLiteral("</td>\r\n");
                if (double.IsNaN(result.Statistics.ChiSquareLowerLimit))
                {
                    WriteLiteral("\t\t<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("\t\t<td>");
                    Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.ChiSquareLowerLimit));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\t</tr>\r\n");

                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_CriticalValue_UpperBound_ChiSquareTest);
                WriteLiteral("</td>\r\n");
                if (double.IsNaN(result.Statistics.ChiSquareUpperLimit))
                {
                    WriteLiteral("\t\t<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("\t\t<td>");
                    Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.ChiSquareUpperLimit));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\t</tr>\r\n");

                WriteLiteral("\t<tr>\r\n\t\t<td>");
                Write(Resources.AdjustmentReport_ChiSquareTest);
                WriteLiteral(":</td>\r\n");

                if (System.Math.Abs(result.Statistics.FTestValue) >= result.Statistics.ChiSquareLowerLimit
                    && System.Math.Abs(result.Statistics.FTestValue) <= result.Statistics.ChiSquareUpperLimit) { numberString = string.Empty; }
                else { numberString = ""; }

                WriteLiteral("\t\t<td class=\"");
                Write(numberString);
                WriteLiteral("\">");
                Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.FTestValue));
                WriteLiteral("</td>\r\n\t</tr>\r\n");
            }

            WriteLiteral("</table>\r\n");
        }
    }
}
