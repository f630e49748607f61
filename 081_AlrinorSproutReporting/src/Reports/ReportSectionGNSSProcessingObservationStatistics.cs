using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingObservationStatistics : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionGNSSProcessingObservationStatistics()
        {
        }

        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            IGNSSKernelResult ignssKernelResult = base.Model.DynamicParameters.KernelResult;
            Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistic = ignssKernelResult.ObservationStatistic;
            List<SatelliteSystem> satelliteSystems = new List<SatelliteSystem>() { SatelliteSystem.GPS, SatelliteSystem.Glonass, SatelliteSystem.Galileo, SatelliteSystem.Beidou, SatelliteSystem.QZSS };

            WriteLiteral("\r\n");
            if (observationStatistic != null)
            {
                WriteLiteral("\r\n<h3>");
                Write(Resources.GnssProcessingReport_ObservationStatistics);
                WriteLiteral("</h3>\r\n");

                if (ignssKernelResult.KernelStatistic != null)
                {
                    WriteLiteral("<p>\r\n");
                    Write(Resources.GnssProcessingReport_CommonEpochs);
                    WriteLiteral(": ");
                    Write(ignssKernelResult.KernelStatistic.NumberOfCommonEpochs);
                    WriteLiteral("\r\n</p>\r\n");
                    WriteLiteral("\r\n");
                }

                foreach (SatelliteSystem satelliteSystem in satelliteSystems)
                {
                    Dictionary<FrequencyBand, GNSSObservationNumeration> dictionary1 = new Dictionary<FrequencyBand, GNSSObservationNumeration>();
                    foreach (KeyValuePair<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> satelliteEntry in observationStatistic)
                    {
                        if (satelliteEntry.Key.System != satelliteSystem)
                            continue;
                        foreach (KeyValuePair<FrequencyBand, GNSSObservationNumeration> bandEntry in satelliteEntry.Value)
                        {
                            GNSSObservationNumeration numeration;
                            if (dictionary1.TryGetValue(bandEntry.Key, out numeration))
                                numeration = new GNSSObservationNumeration(numeration.NumberOfUsedObservations + bandEntry.Value.NumberOfUsedObservations, numeration.NumberOfAvailableObservations + bandEntry.Value.NumberOfAvailableObservations);
                            else
                                numeration = new GNSSObservationNumeration(bandEntry.Value.NumberOfUsedObservations, bandEntry.Value.NumberOfAvailableObservations);
                            dictionary1.AddOrUpdate(bandEntry.Key, numeration);
                        }
                    }

                    if (dictionary1.Count <= 0)
                        continue;

                    WriteLiteral("<h4>");
                    Write(string.Format(Resources.GnssProcessingReport_Observations, base.Format.AsEnum(satelliteSystem)));
                    WriteLiteral("</h4>\r\n<table>\r\n<tr>\r\n<th>");
                    Write(Resources.GnssProcessingReport_Frequency);
                    WriteLiteral("</th>\r\n<th>");
                    Write(Resources.GnssProcessingReport_Used);
                    WriteLiteral("</th>\r\n<th>");
                    Write(Resources.GnssProcessingReport_Rejected);
                    WriteLiteral("</th>\r\n</tr>\r\n");

                    foreach (KeyValuePair<FrequencyBand, GNSSObservationNumeration> current2 in dictionary1)
                    {
                        WriteLiteral("<tr>\r\n<td>");
                        Write(current2.Key.ToString(satelliteSystem));
                        WriteLiteral("</td>\r\n<td>");
                        Write(base.Format.AsNumberNoDecimalPlaces((double)current2.Value.NumberOfUsedObservations));
                        WriteLiteral("</td>\r\n<td>");
                        Write(base.Format.AsNumberNoDecimalPlaces((double)(current2.Value.NumberOfAvailableObservations - current2.Value.NumberOfUsedObservations)));
                        WriteLiteral("</td>\r\n</tr>\r\n");
                    }

                    WriteLiteral("</table>\r\n");
                }
            }
        }
    }
}
