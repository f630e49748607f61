/*
 * Holds an OK flag, a site count and per-feature flags; RINEX, computation, transformation,
 * virtual RINEX and QC integration each get an available, an enabled and a has-API flag.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class ConsumeSitesResult
    {
        public bool IsOk { get; set; }
        /// <summary>
        /// Plain int with no bound set here, so zero is a possible value.
        /// </summary>
        public int AvailableSitesCount { get; set; }
        public bool IsRinexAvailable { get; set; }
        public bool IsComputationAvailable { get; set; }
        public bool IsRinexEnabled { get; set; }
        public bool IsComputationEnabled { get; set; }
        public bool HasComputationApi { get; set; }
        public bool HasRinexApi { get; set; }
        public bool IsTransformationAvailable { get; set; }
        public bool IsTransformationEnabled { get; set; }
        public bool HasTransformationApi { get; set; }
        public bool IsVirtualRinexAvailable { get; set; }
        public bool IsVirtualRinexEnabled { get; set; }
        public bool HasVirtualRinexApi { get; set; }
        public bool IsQCIntegrationAvailable { get; set; }
        public bool IsQCIntegrationEnabled { get; set; }
        public bool HasQCIntegrationApi { get; set; }
    }
}
