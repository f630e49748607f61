/*
 * Carries five independent boolean switches: RINEX, coordinate computation, transformation,
 * virtual RINEX and QC integration, each one turned off when set.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class XposDisableFeaturesViewModel
    {
        public bool DisableRinex { get; set; }

        public bool DisableCoordinateComputation { get; set; }

        public bool DisableTransformation { get; set; }

        public bool DisableVirtualRinex { get; set; }
        public bool DisableQCIntegration { get; set; }
    }
}
