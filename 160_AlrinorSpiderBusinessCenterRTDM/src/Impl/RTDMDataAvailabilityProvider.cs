namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Data is available while any rover or site is in the caches.
    /// </summary>
    internal class RTDMDataAvailabilityProvider : IRTDMDataAvailabilityProvider
    {
        private readonly IRTDMRoverStatusCache _roverCache;
        private readonly IRTDMSiteSatStatusCache _siteCache;

        public RTDMDataAvailabilityProvider(IRTDMRoverStatusCache roverCache, IRTDMSiteSatStatusCache siteCache)
        {
            _roverCache = roverCache;
            _siteCache = siteCache;
        }

        public bool AnyDataAvailable => _roverCache.RoverCount > 0 || _siteCache.SiteCount > 0;
    }
}
