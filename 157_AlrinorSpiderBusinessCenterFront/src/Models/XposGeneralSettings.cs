/*
 * Groups five boolean flags, for showing the RINEX, coordinate computation, transformation and
 * virtual RINEX pages and for enabling QC integration, with an access setting for RINEX data
 * availability charts.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class XposGeneralSettings
    {
        public bool DisplayRinexRequestPage { get; set; }
        public bool DisplayCoordinateComputationPage { get; set; }
        public bool DisplayTransformationServicePage { get; set; }
        public bool DisplayVirtualRinexPage { get; set; }
        public bool EnableQCIntegration { get; set; }
        public RinexDataAvailabilityChartsAccess RinexDataAvailabilityChartsAccess { get; set; }

    }
}
