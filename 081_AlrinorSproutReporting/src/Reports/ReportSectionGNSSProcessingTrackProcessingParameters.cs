#pragma warning restore 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// The real process parameters, which were used to calculate the position are shown, if they 
    /// differ from the selected parameters in the settings.
    /// </summary>
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingTrackProcessingParameters : ReportTemplateBase<ReportTemplateModel>
    {
        private string GetComments(IEnumerable<IGNSSProcessingError> gnssProcessingErrors, string name)
        {
            if (gnssProcessingErrors == null)
                return string.Empty;

            var errors = gnssProcessingErrors.Where(e => e.IsRelated(name)).ToList();
            if (errors.Count == 0)
                return string.Empty;

            var dateTimeFormat = Model.GNSSSettings != null && Model.GNSSSettings.DateTimeFormat != null
                ? Model.GNSSSettings.DateTimeFormat
                : DateTimeFormat.Default;

            var sets = errors.Select(e => e.Description(dateTimeFormat)).ToHashSet();
            var comments = new StringBuilder();
            foreach (var hashset in sets)
            {
                comments.AppendLine(hashset);
            }
            return comments.ToString();
        }

        /// <summary>
        /// Format frequencyBandIonoFree as text.
        /// </summary>
        /// <param name="frequencyBandIonoFree">frequency Band to expect</param>
        /// <returns>frequencyBandIonoFree String values</returns>
        private static string GetFrequencyBandIonoFreeAsText(FrequencyBand frequencyBandIonoFree)
        {
            if (frequencyBandIonoFree == FrequencyBand.Automatic)
            {
                return Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_Automatic;
            }
            if (frequencyBandIonoFree.HasFlag(FrequencyBand.L1) && frequencyBandIonoFree.HasFlag(FrequencyBand.L2) && frequencyBandIonoFree.HasFlag(FrequencyBand.L5))
            {
                return Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2L5;
            }
            if (frequencyBandIonoFree.HasFlag(FrequencyBand.L1) && frequencyBandIonoFree.HasFlag(FrequencyBand.L2))
            {
                return Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2;
            }
            if (frequencyBandIonoFree.HasFlag(FrequencyBand.L1) && frequencyBandIonoFree.HasFlag(FrequencyBand.L5))
            {
                return Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L5;
            }
            return Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_Automatic;
        }

        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            IGNSSProcessingResult processingResult = Model.DynamicParameters.ProcessingResult;
            IGNSSKernelResult gnssKernelResult = Model.DynamicParameters.Result;
            IEnumerable<IGNSSPosition> positions = Model.DynamicParameters.Positions;
            var position = positions != null && positions.Count() == 1 ? positions.First() : null;

            var generalSettings = Model.DynamicParameters.GNSSSettings as IUnitSettings;
            var usePositionInformation = Model.DynamicParameters.UsePositionInformation;

            var dateTimeFormat = (Model.GNSSSettings != null && Model.GNSSSettings.DateTimeFormat != null) ? Model.GNSSSettings.DateTimeFormat : DateTimeFormat.Default;

            var timeSpanFormat = (Model.GNSSSettings == null || Model.GNSSSettings.TimeSpanFormat == null)
                ? TimeSpanFormat.Default
                : Model.GNSSSettings.TimeSpanFormat;

            var firstPosition = positions?.FirstOrDefault();
            var track = firstPosition == null
                ? null
                : (IGNSSTrack)(firstPosition.IsSPP() ? firstPosition.SourceTrack() : firstPosition.TargetTrack());

            var processedParameters = (IGNSSProcessingParameters)processingResult?.Parameter;
            var usedParameters = (IGNSSProcessingParameters)gnssKernelResult?.UsedProcessingParameters;

            var errors = gnssKernelResult != null && gnssKernelResult.Errors != null
                ? gnssKernelResult.Errors.Where(e => e.IsPublic()).ToList()
                : null;

            var hasAggregatedValues = false;
            var positionKindText = string.Empty;
            var frequencyBandText = string.Empty;
            var satelliteSystemText = string.Empty;
            var ephemerisKindText = string.Empty;
            var solutionKindText = string.Empty;
            var allPositionsIonoFree = false;

            if (usePositionInformation && position != null)
            {
                positionKindText = Format.AsEnum(position.PositionKind);
                frequencyBandText = position.FrequencyBand.ToString(position.SystemUsed);
                satelliteSystemText = Format.AsEnum(position.SystemUsed);
                solutionKindText = position.FormattedSolutionKind();
                ephemerisKindText = usedParameters != null ? Format.AsEnum(usedParameters.EphemerisKind) : string.Empty;
                allPositionsIonoFree = (position.BaselineFlags & GNSSBaselineFlags.IonoFree) == GNSSBaselineFlags.IonoFree;
                hasAggregatedValues = true;
            }
            else if (gnssKernelResult != null && gnssKernelResult.Positions.Count > 0)
            {
                GNSSKernelResultViewModel.AggregateProcessingInformation(gnssKernelResult, out positionKindText, out frequencyBandText, out satelliteSystemText, out ephemerisKindText, out solutionKindText);
                foreach (var kernelPosition in gnssKernelResult.Positions)
                {
                    allPositionsIonoFree = (kernelPosition.BaselineFlags & GNSSBaselineFlags.IonoFree) == GNSSBaselineFlags.IonoFree;
                    if (!allPositionsIonoFree)
                        break;
                }
                hasAggregatedValues = true;
            }

            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            if (processingResult == null || gnssKernelResult == null || positions == null)
                return;

            if (track != null)
            {
                var startOfOccupation = track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                var occupationTime = track.OccupationTime;
                var endOfOccupation = DateTimeFormatter.Default.RoundInterval(ref startOfOccupation, ref occupationTime, dateTimeFormat);

                WriteLiteral("\r\n<p class=\"reportSectionHeader\">");
                Write(Properties.Resources.GnssProcessingReport_ProcessingParameters);
                WriteLiteral(" (");
                Write(Format.AsDateTime(startOfOccupation, dateTimeFormat));
                WriteLiteral(" - ");
                Write(Format.AsDateTime(endOfOccupation, dateTimeFormat));
                WriteLiteral(")\r\n</p>\r\n");
            }
            else
            {
                WriteLiteral("\r\n<p class=\"reportSectionHeader\">");
                Write(Properties.Resources.GnssProcessingReport_ProcessingParameters);
                WriteLiteral("\r\n</p>\r\n");
            }

            if (processedParameters == null || usedParameters == null)
                return;

            var processingParametersAreEqual = GNSSProcessingParametersStrategyComparer.Instance.Equals(processedParameters, usedParameters);

            if (processingParametersAreEqual)
            {
                processingParametersAreEqual = GNSSProcessingParametersDataComparer.Instance.Equals(processedParameters, usedParameters);
            }

            WriteLiteral("<table class=\"reportDataTable\">\r\n<tbody>\r\n");
            WriteLiteral("<tr class=\"reportDataTableRow\">\r\n<th class=\"reportDataTableHeader\">");
            Write(Properties.Resources.GnssProcessingReport_DataParameters);
            WriteLiteral("</th>\r\n<th class=\"reportDataTableHeaderRight\">");
            Write(Properties.Resources.GnssProcessingReport_Selected);
            WriteLiteral("</th>\r\n");
            if (!processingParametersAreEqual)
            {
                WriteLiteral("<th class=\"reportDataTableHeaderRight\">");
                Write(Properties.Resources.GnssProcessingReport_Used);
                WriteLiteral("</th>\r\n");
            }
            else
            {
                WriteLiteral("<th class=\"reportDataTableHeaderRight\"></th>\r\n");
            }
            WriteLiteral("<th class=\"reportDataTableHeader\">");
            Write(Properties.Resources.GnssProcessingReport_Comments);
            WriteLiteral("</th>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_CutOffAngle);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsAngle(processedParameters.CutOffAngle, AngularUnit.DecimalDegrees, 0, true));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Format.AsAngle(usedParameters.CutOffAngle, AngularUnit.DecimalDegrees, 0, true));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName((Expression<Func<double>>)(() => usedParameters.CutOffAngle))));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_FrequencyGroup);
            WriteLiteral("</td>\r\n");

            if (processedParameters.FrequencyBand == FrequencyBand.Automatic)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Properties.Resources.GnssProcessingReport_FrequencyBandDisplayEnum_Automatic);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(processedParameters.FrequencyBand.ToString(processedParameters.SatelliteSystem));
                WriteLiteral("</td>\r\n");
            }

            if (!processingParametersAreEqual)
            {
                if (hasAggregatedValues)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(frequencyBandText);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(usedParameters.FrequencyBand.ToString(usedParameters.SatelliteSystem));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName((Expression<Func<FrequencyBand>>)(() => usedParameters.FrequencyBand))));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_SamplingRate);
            WriteLiteral("</td>\r\n");

            if (processedParameters.ObservationSamplingRateMsec == 0)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Properties.Resources.GnssProcessingReport_UseAll);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Format.AsNumberWith2DecimalPlaces(processedParameters.ObservationSamplingRateMsec / 1000f));
                WriteLiteral(" ");
                Write(Properties.Resources.Abbreviation_Second);
                WriteLiteral("</td>\r\n");
            }

            if (!processingParametersAreEqual)
            {
                if (usedParameters.ObservationSamplingRateMsec == 0)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Properties.Resources.GnssProcessingReport_UseAll);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Format.AsNumberWith2DecimalPlaces(usedParameters.ObservationSamplingRateMsec / 1000f));
                    WriteLiteral(" ");
                    Write(Properties.Resources.Abbreviation_Second);
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName((Expression<Func<int>>)(() => usedParameters.ObservationSamplingRateMsec))));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_SatelliteSystem);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.SatelliteSystem));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                if (hasAggregatedValues)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(satelliteSystemText);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Format.AsEnum(usedParameters.SatelliteSystem));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName((Expression<Func<SatelliteSystem>>)(() => usedParameters.SatelliteSystem))));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_EphemerisType);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.EphemerisKind));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(ephemerisKindText);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName<EphemerisKind>(() => usedParameters.EphemerisKind)));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_AntennaCalibrationSet);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(string.Concat(processedParameters.AntennaCalibrationAgency, @" ", Format.AsEnum(processedParameters.AntennaCalibrationCorrectionKind)));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(string.Concat(usedParameters.AntennaCalibrationAgency, @" ", Format.AsEnum(usedParameters.AntennaCalibrationCorrectionKind)));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }

            WriteLiteral("</tr>\r\n</tbody>\r\n</table>\r\n");
            WriteLiteral("<br>\r\n<table class=\"reportDataTable\">\r\n<tbody>\r\n");
            WriteLiteral("<tr class=\"reportDataTableRow\">\r\n<th class=\"reportDataTableHeader\">");
            Write(Properties.Resources.GnssProcessingReport_ProcessingStrategy);
            WriteLiteral("</th>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_SolutionType);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.PositionKind));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                if (hasAggregatedValues)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(positionKindText);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Format.AsEnum(usedParameters.PositionKind));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName<PositionKind>(() => usedParameters.PositionKind)));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_ProcessLinearCombination);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.SolutionKind));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                if (hasAggregatedValues)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(solutionKindText);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(usedParameters.SolutionKind));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName<SolutionKind>(() => usedParameters.SolutionKind)));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_FrequencyToUseIn_IonoMinimized);
            WriteLiteral("</td>\r\n");

            if (processedParameters.FrequencyBandIonoFree == FrequencyBand.Automatic)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Properties.Resources.GnssProcessingReport_FrequencyBandDisplayEnum_Automatic);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(GetFrequencyBandIonoFreeAsText(processedParameters.FrequencyBandIonoFree));
                WriteLiteral("</td>\r\n");
            }

            if (!processingParametersAreEqual)
            {
                if (hasAggregatedValues && allPositionsIonoFree)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(frequencyBandText);
                    WriteLiteral("</td>\r\n");
                }
                else if (usedParameters.FrequencyBandIonoFree == FrequencyBand.Automatic)
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(Properties.Resources.GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_Automatic);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td class=\"reportDataTableCellRight\">");
                    Write(GetFrequencyBandIonoFreeAsText(usedParameters.FrequencyBandIonoFree));
                    WriteLiteral("</td>\r\n");
                }
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName((Expression<Func<FrequencyBand>>)(() => usedParameters.FrequencyBandIonoFree))));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_TroposphericModel);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.TroposphericModel));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Format.AsEnum(usedParameters.TroposphericModel));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName<TroposphericModel>(() => usedParameters.TroposphericModel)));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_IonosphericModel);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsEnum(processedParameters.IonosphericModel));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Format.AsEnum(usedParameters.IonosphericModel));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }
            WriteLiteral("<td class=\"reportDataTableCellRight\">");
            Write(GetComments(errors, ExpressionUtils.GetPropertyName<IonosphericModel>(() => usedParameters.IonosphericModel)));

            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_AllowWidelaneFix);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsAutomaticNo(processedParameters.UseXRTK));
            WriteLiteral("</td>\r\n");

            if (!processingParametersAreEqual)
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">");
                Write(Format.AsAutomaticNo(usedParameters.UseXRTK));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"reportDataTableCellRight\">-</td>\r\n");
            }

            WriteLiteral("</tr>\r\n</tbody>\r\n</table>\r\n");
            WriteLiteral("<br>\r\n<table class=\"reportDataTable\">\r\n<tbody>\r\n");
            WriteLiteral("<tr class=\"reportDataTableRow\">\r\n<th class=\"reportDataTableHeader\">");
            Write(Properties.Resources.GnssProcessingReport_GeneralSettings);
            WriteLiteral("</th>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_MinimalDistanceFor_IonoMinimized);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsDistance(processedParameters.MinDistanceForIonoFree, generalSettings.DistanceUnit.ToBaseMultipleUnit(), 0, true, null));
            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_PossibleAmbiguities_FixUpTo);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsDistance(processedParameters.FixAmbiguitesUpTo, generalSettings.DistanceUnit.ToBaseMultipleUnit(), 0, true, null));
            WriteLiteral("</td>\r\n</tr>\r\n<tr class=\"reportDataTableRow\">\r\n<td class=\"reportDataTableCellLeft\">");
            Write(Properties.Resources.GnssProcessingReport_MinimalDurationFor_FloatSolution_Static);
            WriteLiteral("</td>\r\n<td class=\"reportDataTableCellRight\">");
            Write(Format.AsTimeSpan(processedParameters.MinDurationForFloatSolution, timeSpanFormat));
            WriteLiteral("</td>\r\n</tr>\r\n</tbody>\r\n</table>\r\n<br>\r\n");

            if (track != null)
            {
                Write(Include("ReportSectionGNSSProcessingTrackDetails", Model.WithParameters(new { StartOfOccupation = track.StartOfOccupation.ToDateTime(DateTimeKind.Local) })));
            }
        }
    }
}
#pragma warning restore 1591
