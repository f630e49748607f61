using System;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// What the licence manager is set up with: the product, its version and build date, the
    /// floating licence server and whether the development licence services are used.
    /// </summary>
    public sealed class LicensingConfiguration
    {
        public LicensingConfiguration(string product, string version, DateTime buildDate)
        {
            this.Product = product;
            this.Version = version;
            this.BuildDate = buildDate;
        }

        public string Product { get; private set; }

        public string Version { get; private set; }

        public DateTime BuildDate { get; private set; }

        public string FloatingServer { get; set; }

        public bool UseDevServices { get; set; }
    }
}
