/*
 * View models for the RINEX pages: the request page with its site markers, availability settings
 * and feature flags; the site list page; and the values used to refill a request that is submitted
 * again.
 */
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Holds the values of an earlier request. StartTime and Duration are kept as text and are not
    /// parsed into typed values.
    /// </summary>
    public sealed class RinexRequestSubmitAgain
    {
        public string StartTime { get; set; }

        public string Duration { get; set; }

        public string[] SelectedSites { get; set; }

        public int FilesCount { get; set; }

        public bool Concatenation { get; set; }

        public int ObservationRate { get; set; }
    }

    public sealed class RinexRequestViewModel : XposViewModelBaseWithMap
    {
        public SiteMapMarker[] Markers { get; set; }

        public bool IsSubmitAgain { get; set; }

        public RinexRequestSubmitAgain SubmitAgainRequestDetails { get; set; }

        public RinexDataAvailabilityViewModel RinexDataAvailability { get; set; }

        public bool IsTransformationEnabled { get; set; }

        /// <summary>
        /// These flags have internal setters, so only code in this assembly can set them.
        /// </summary>
        public bool IsRinexEnabled { get; internal set; }

        public bool IsVirtualEnabled { get; internal set; }
    }

    public sealed class RinexSitesViewModel : XposViewModelBase
    {
        public bool FromResolve { get; set; }

        public bool XposNotAccessible { get; internal set; }

        public XposGeneralSettings GeneralSettings { get; set; }
    }
}
