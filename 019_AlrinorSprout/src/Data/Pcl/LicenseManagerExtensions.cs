using Alrinor.Sprout.Licensing;

namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// The licence server hosts that the point-cloud writers and stream clients are handed: the
    /// floating licence server of the licensing configuration.
    /// </summary>
    internal static class LicenseManagerExtensions
    {
        extension(LicenseManager manager)
        {
            public string LicenseServerHosts => manager.Configuration?.FloatingServer;
        }
    }
}
