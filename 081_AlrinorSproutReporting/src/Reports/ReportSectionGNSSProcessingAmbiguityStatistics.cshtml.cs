using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Alrinor.Sprout.Dom;
namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingAmbiguityStatistics : ReportTemplateBase<ReportTemplateModel>
    {
        private static IList<FrequencyBand> GetValidFrequencyBands(SatelliteSystem satelliteSystem)
        {
            switch (satelliteSystem)
            {
                default:
                    return null;
                case SatelliteSystem.GPS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5
                    };
                case SatelliteSystem.GLONASS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2
                    };
                case SatelliteSystem.Beidou:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L5,
                        FrequencyBand.L6,
                        FrequencyBand.E6,
                        FrequencyBand.B3
                    };
                case SatelliteSystem.GALILEO:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5,
                        FrequencyBand.E6
                    };
                case SatelliteSystem.QZSS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5
                    };
                case SatelliteSystem.SBAS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L5
                    };
            }
        }

        public override void Execute()
        {
            WriteLiteral(GetLiteral(16292));
            WriteLiteral(GetLiteral(16800));

            if (KernelResultSites.ConvertToKernelResult == null)
            {
                KernelResultSites.ConvertToKernelResult = CallSite<Func<CallSite, object, IGNSSKernelResult>>.Create(
                    Binder.Convert(CSharpBinderFlags.None, typeof(IGNSSKernelResult), typeof(ReportSectionGNSSProcessingAmbiguityStatistics)));
            }

            if (KernelResultSites.GetKernelResultMember == null)
            {
                KernelResultSites.GetKernelResultMember = CallSite<Func<CallSite, object, object>>.Create(
                    Binder.GetMember(
                        CSharpBinderFlags.None,
                        GetLiteral(107496),
                        typeof(ReportSectionGNSSProcessingAmbiguityStatistics),
                        new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            }

            IGNSSKernelResult kernelResult = KernelResultSites.ConvertToKernelResult.Target(
                KernelResultSites.ConvertToKernelResult,
                KernelResultSites.GetKernelResultMember.Target(KernelResultSites.GetKernelResultMember, (object)Model.DynamicParameters));

            DateTimeFormat dateTimeFormat = Model.GNSSSettings != null && Model.GNSSSettings.DateTimeFormat != null
                ? Model.GNSSSettings.DateTimeFormat
                : DateTimeFormat.Default;
            TimeSpanFormat timeSpanFormat = Model.GNSSSettings != null && Model.GNSSSettings.TimeSpanFormat != null
                ? Model.GNSSSettings.TimeSpanFormat
                : TimeSpanFormat.Default;
            IGNSSAmbiguityStatistic statistic = kernelResult.AmbiguityStatistic;

            List<SatelliteSystem> satelliteSystems = new List<SatelliteSystem>();
            satelliteSystems.Add(SatelliteSystem.GPS);
            satelliteSystems.Add(SatelliteSystem.GLONASS);
            satelliteSystems.Add(SatelliteSystem.GALILEO);
            satelliteSystems.Add(SatelliteSystem.Beidou);
            satelliteSystems.Add(SatelliteSystem.QZSS);

            WriteLiteral(GetLiteral(16800));
            WriteLiteral(GetLiteral(16292));

            if (statistic == null)
            {
                return;
            }

            WriteLiteral(GetLiteral(31830));
            Write(Resources.GnssProcessingReport_AmbiguityStatistics);
            WriteLiteral(GetLiteral(19054));

            Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> numeration = statistic.AmbiguityNumeration;
            if (numeration != null && numeration.Count > 0)
            {
                Dictionary<string, Dictionary<SatelliteSystem, int>> ambiguityCounts = new Dictionary<string, Dictionary<SatelliteSystem, int>>();
                ambiguityCounts.Add(Resources.GnssProcessingReport_Fixed, new Dictionary<SatelliteSystem, int>());
                ambiguityCounts.Add(Resources.GnssProcessingReport_Total, new Dictionary<SatelliteSystem, int>());
                ambiguityCounts.Add(Resources.GnssProcessingReport_IndependentlyFixed, new Dictionary<SatelliteSystem, int>());
                ambiguityCounts.Add(Resources.GnssProcessingReport_PossibleIndependentlyFixed, new Dictionary<SatelliteSystem, int>());

                List<SatelliteSystem> usedSystems = new List<SatelliteSystem>();
                foreach (SatelliteSystem system in satelliteSystems)
                {
                    GNSSAmbiguityNumeration systemNumeration;
                    if (!numeration.TryGetValue(system, out systemNumeration))
                    {
                        continue;
                    }

                    usedSystems.Add(system);
                    ambiguityCounts[Resources.GnssProcessingReport_Fixed].Add(system, systemNumeration.NumberOfFixedAmbiguities);
                    ambiguityCounts[Resources.GnssProcessingReport_Total].Add(system, systemNumeration.NumberOfUnknownAmbiguities);
                    ambiguityCounts[Resources.GnssProcessingReport_IndependentlyFixed].Add(system, systemNumeration.NumberOfIndependentFixedAmbiguities);
                    ambiguityCounts[Resources.GnssProcessingReport_PossibleIndependentlyFixed].Add(system, systemNumeration.PossibleNumberOfIndependentFixedAmbiguities);
                }

                WriteLiteral(GetLiteral(195086));
                Write(string.Format(GetLiteral(195180), System.Math.Min((usedSystems.Count + 1) * 0.165, 1d)));
                WriteLiteral(GetLiteral(195196));

                foreach (SatelliteSystem system in usedSystems)
                {
                    WriteLiteral(GetLiteral(195336));
                }

                WriteLiteral(GetLiteral(195428));
                Write(Resources.GnssProcessingReport_NumberOfAmbiguities);
                WriteLiteral(GetLiteral(39328));

                foreach (SatelliteSystem system in usedSystems)
                {
                    WriteLiteral(GetLiteral(93180));
                    Write(Format.AsEnum(system));
                    WriteLiteral(GetLiteral(39328));
                }

                WriteLiteral(GetLiteral(195558));

                foreach (string rowName in ambiguityCounts.Keys)
                {
                    WriteLiteral(GetLiteral(32018));
                    Write(rowName);
                    WriteLiteral(GetLiteral(20898));

                    foreach (int count in ambiguityCounts[rowName].Values)
                    {
                        WriteLiteral(GetLiteral(40206));
                        Write(Format.AsNumberNoDecimalPlaces(count));
                        WriteLiteral(GetLiteral(20898));
                    }

                    WriteLiteral(GetLiteral(45730));
                }

                WriteLiteral(GetLiteral(48628));
                WriteLiteral(GetLiteral(135818));
                Write(Resources.GnssProcessingReport_AverageTimeBetweenIndependentFixes);
                WriteLiteral(GetLiteral(104932));
                Write(Format.AsTimeSpan(statistic.TimeForIndependentFix, timeSpanFormat));
                WriteLiteral(GetLiteral(162136));
            }

            Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> coverage = statistic.AmbiguityFrequencyCoverage;
            if (coverage != null && coverage.Count > 0)
            {
                Dictionary<string, Dictionary<GNSSFrequency, double>> percentages = new Dictionary<string, Dictionary<GNSSFrequency, double>>();
                percentages.Add(Resources.GnssProcessingReport_Fixed, new Dictionary<GNSSFrequency, double>());
                percentages.Add(Resources.GnssProcessingReport_NotFixed, new Dictionary<GNSSFrequency, double>());
                percentages.Add(Resources.GnssProcessingReport_NotFixedContradiction, new Dictionary<GNSSFrequency, double>());
                percentages.Add(Resources.GnssProcessingReport_NotFixedMissingPhase, new Dictionary<GNSSFrequency, double>());

                List<GNSSFrequency> frequencies = new List<GNSSFrequency>();
                foreach (SatelliteSystem system in satelliteSystems)
                {
                    foreach (FrequencyBand band in GetValidFrequencyBands(system))
                    {
                        GNSSFrequency frequency = new GNSSFrequency(system, band);
                        GNSSAmbiguityCoverage frequencyCoverage;
                        if (!coverage.TryGetValue(frequency, out frequencyCoverage))
                        {
                            continue;
                        }

                        frequencies.Add(frequency);
                        percentages[Resources.GnssProcessingReport_Fixed].Add(frequency, frequencyCoverage.PercentageOfFixedAmbiguities);
                        percentages[Resources.GnssProcessingReport_NotFixed].Add(frequency, frequencyCoverage.PercentageOfNotFixedAmbiguities);
                        percentages[Resources.GnssProcessingReport_NotFixedContradiction].Add(frequency, frequencyCoverage.PercentageOfNotFixedAmbiguitiesWithContradiction);
                        percentages[Resources.GnssProcessingReport_NotFixedMissingPhase].Add(frequency, frequencyCoverage.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase);
                    }
                }

                WriteLiteral(GetLiteral(96826));
                WriteLiteral(GetLiteral(195086));
                Write(string.Format(GetLiteral(195180), System.Math.Min((frequencies.Count + 1) * 0.165, 1d)));
                WriteLiteral(GetLiteral(195196));

                string headerClass = (frequencies.Count + 1) * 0.165 > 1d ? string.Empty : GetLiteral(195604);

                foreach (GNSSFrequency frequency in frequencies)
                {
                    WriteLiteral(GetLiteral(195634));
                    Write(headerClass);
                    WriteLiteral(GetLiteral(77922));
                }

                WriteLiteral(GetLiteral(195688));
                Write(Resources.GnssProcessingReport_PercentOfEpochs);
                WriteLiteral(GetLiteral(39328));

                Dictionary<SatelliteSystem, List<GNSSFrequency>> frequenciesBySystem = frequencies
                    .GroupBy(frequency => frequency.System)
                    .ToDictionary(group => group.Key, group => group.ToList());

                foreach (KeyValuePair<SatelliteSystem, List<GNSSFrequency>> systemFrequencies in frequenciesBySystem)
                {
                    WriteLiteral(GetLiteral(195842));
                    Write(systemFrequencies.Value.Count);
                    WriteLiteral(GetLiteral(130564));
                    Write(Format.AsEnum(systemFrequencies.Key));
                    WriteLiteral(GetLiteral(39328));
                }

                WriteLiteral(GetLiteral(195912));

                foreach (GNSSFrequency frequency in frequencies)
                {
                    WriteLiteral(GetLiteral(93180));
                    Write(FrequencyBandExtensions.ToString(frequency.FrequencyBand, frequency.System));
                    WriteLiteral(GetLiteral(195994));
                }

                WriteLiteral(GetLiteral(195558));

                foreach (string rowName in percentages.Keys)
                {
                    WriteLiteral(GetLiteral(32018));
                    Write(rowName);
                    WriteLiteral(GetLiteral(20898));

                    foreach (double percentage in percentages[rowName].Values)
                    {
                        WriteLiteral(GetLiteral(40206));
                        Write(Format.AsNumber(percentage * 100d, 2));
                        WriteLiteral(GetLiteral(20898));
                    }

                    WriteLiteral(GetLiteral(45730));
                }

                WriteLiteral(GetLiteral(48628));
            }

            List<GNSSAmbiguityStatus> statuses = statistic.AmbiguityStatus;
            if (statuses == null)
            {
                return;
            }

            WriteLiteral(GetLiteral(96826));
            WriteLiteral(GetLiteral(196020));
            Write(Resources.GnssProcessingReport_Status);
            WriteLiteral(GetLiteral(48228));
            Write(Resources.GnssProcessingReport_FromEpoch);
            WriteLiteral(GetLiteral(48228));
            Write(Resources.GnssProcessingReport_ToEpoch);
            WriteLiteral(GetLiteral(48228));
            Write(Resources.GnssProcessingReport_Duration);
            WriteLiteral(GetLiteral(83982));

            foreach (GNSSAmbiguityStatus status in statuses)
            {
                string rowClass = status.AmbiguityFixKind == AmbiguityFixKind.Geometry
                    || status.AmbiguityFixKind == AmbiguityFixKind.CombinedGeometry
                    || status.AmbiguityFixKind == AmbiguityFixKind.Ambiguities
                    ? GetLiteral(61358)
                    : string.Empty;

                DateTime start = status.StartEpoch.ToDateTime(DateTimeKind.Local);
                DateTime end = status.EndEpoch.ToDateTime(DateTimeKind.Local);
                TimeSpan duration = DateTimeFormatter.Default.RoundInterval(ref start, ref end, dateTimeFormat);

                WriteLiteral(GetLiteral(196660));
                Write(rowClass);
                WriteLiteral(GetLiteral(33118));
                Write(Format.AsEnum(status.AmbiguityFixKind));
                WriteLiteral(GetLiteral(196756));
                Write(rowClass);
                WriteLiteral(GetLiteral(33118));
                Write(Format.AsDateTime(start, dateTimeFormat));
                WriteLiteral(GetLiteral(196756));
                Write(rowClass);
                WriteLiteral(GetLiteral(33118));
                Write(Format.AsDateTime(end, dateTimeFormat));
                WriteLiteral(GetLiteral(196756));
                Write(rowClass);
                WriteLiteral(GetLiteral(33118));
                Write(Format.AsTimeSpan(duration, timeSpanFormat));
                WriteLiteral(GetLiteral(32114));
            }

            WriteLiteral(GetLiteral(48628));
        }

        public ReportSectionGNSSProcessingAmbiguityStatistics()
        {
        }

        private static string GetLiteral(int id)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
        }

        private static class KernelResultSites
        {
            public static CallSite<Func<CallSite, object, object>> GetKernelResultMember;

            public static CallSite<Func<CallSite, object, IGNSSKernelResult>> ConvertToKernelResult;
        }
    }
}
