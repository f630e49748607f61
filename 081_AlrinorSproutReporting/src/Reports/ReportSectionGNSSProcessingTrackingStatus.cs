namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;

    /// <summary>
    /// RazorGenerator - 2.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingTrackingStatus : ReportTemplateBase<ReportTemplateModel> {
        
        #line 1 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
  
    /// <summary>
    /// Gets the tracking status.
    /// </summary>
    /// <param name="trackingStatus">The tracking status.</param>
    /// <returns>A string representation of the tracking status.</returns>
    private static string GetTrackingStatus(Dom.Gnss.TrackingStatus trackingStatus)
    {
        if (trackingStatus.HasFlag(Dom.Gnss.TrackingStatus.Used))
        {
            return Properties.Resources.GnssProcessingReport_TrackingStatus_Used;
        }

        if (trackingStatus.HasFlag(Dom.Gnss.TrackingStatus.MaxCoverage))
        {
            return Properties.Resources.GnssProcessingReport_TrackingStatus_MaxCoverage;
        }

        if (trackingStatus.HasFlag(Dom.Gnss.TrackingStatus.Rejected))
        {
            return Properties.Resources.GnssProcessingReport_Rejected;
        }

        return Properties.Resources.GnssProcessingReport_TrackingStatus_NoData;
    }

        
        #line default
        #line hidden

        public ReportSectionGNSSProcessingTrackingStatus(){
        #pragma warning disable
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

        
        #line 151 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
  
    Alrinor.Sprout.Dom.Gnss.IGNSSKernelResult data = Model.DynamicParameters.GnssKernelResult;
    Alrinor.Sprout.Math.Units.DateTimeFormat dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? Alrinor.Sprout.Math.Units.DateTimeFormat.Default;
    Dictionary<Alrinor.Sprout.Dom.Gnss.GNSSSatelliteId, Dictionary<Alrinor.Sprout.Dom.Gnss.FrequencyBand, List<Alrinor.Sprout.Dom.Gnss.GNSSTrackingStatus>>> trackingStatus
        = data.TrackingStatus;

        
        #line default
        #line hidden
WriteLiteral("\r\n");

            
            #line 156 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
 if (trackingStatus != null)
{

            
            #line default
            #line hidden
WriteLiteral("<h2>");

            
            #line 158 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
Write(Properties.Resources.GnssProcessingReport_TrackingStatus);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

            
            #line 159 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
            foreach (var id in trackingStatus.Keys.OrderBy(satelliteId => satelliteId, Dom.Gnss.GNSSSatelliteIdComparer.Instance))
            {

            
            #line default
            #line hidden
WriteLiteral("<h3>");

            
            #line 161 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
Write(id);

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n<table>\r\n");

WriteLiteral("    <thead>\r\n        <tr>\r\n            <th>");

            
            #line 165 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
           Write(Properties.Resources.GnssProcessingReport_Frequency);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 166 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
           Write(Properties.Resources.GnssProcessingReport_FromEpoch);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 167 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
           Write(Properties.Resources.GnssProcessingReport_ToEpoch);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 168 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
           Write(Properties.Resources.GnssProcessingReport_Status);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            
            #line 172 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                foreach (var trackingStatusesForFrequency in trackingStatus[id])
                {
                            var isFirst = true;
                            foreach (var trackingStatusForFrequency in trackingStatusesForFrequency.Value)
                            {
                                var cellClass = trackingStatusForFrequency.Status.HasFlag(Dom.Gnss.TrackingStatus.Used)
                                    || trackingStatusForFrequency.Status.HasFlag(Dom.Gnss.TrackingStatus.MaxCoverage)
                                    ? string.Empty
                                    : "unused";
                                var fromEpoch = trackingStatusForFrequency.StartEpoch.ToDateTime(DateTimeKind.Local);
                                var toEpoch = trackingStatusForFrequency.EndEpoch.ToDateTime(DateTimeKind.Local);

            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n");

            
            #line 183 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                                if (isFirst)
                                {

            
            #line default
            #line hidden
WriteLiteral("                        <td rowspan=\"");

            
            #line 185 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                         Write(trackingStatusesForFrequency.Value.Count);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 185 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                                                                Write(trackingStatusesForFrequency.Key.ToString(id.System));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 186 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                        <td class=\"");

            
            #line 187 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(cellClass);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 187 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(Format.AsDateTime(fromEpoch, dateTimeFormat));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        <td class=\"");

            
            #line 188 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(cellClass);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 188 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(Format.AsDateTime(toEpoch, dateTimeFormat));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        <td class=\"");

            
            #line 189 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(cellClass);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 189 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                               Write(GetTrackingStatus(trackingStatusForFrequency.Status));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    </tr>\r\n");

            
            #line 191 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
                                isFirst = false;
                            }
                }

        
        #line default
        #line hidden
WriteLiteral("    </tbody>\r\n</table>\r\n");

            
            #line 196 "ReportSectionGNSSProcessingTrackingStatus.cshtml"
            }
}

            
            #line default
            #line hidden
        }

    }
}
