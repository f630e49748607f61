/*
 * Exposes a GNSS RTK rover's settings to a grid as display strings. The constructor captures the
 * network connection once and starts lazy enum translations for message format and network
 * correction. The connection-based properties return an empty string when there is no rover info
 * or no connection.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    public sealed class GNSSRtkRoverInfoGridViewModel
    {
        /// <summary>
        /// Both lazies start as FastLazy.Empty, so a null rover info or a null connection leaves
        /// the matching translations at that empty value.
        /// </summary>
        public GNSSRtkRoverInfoGridViewModel(IGNSSRtkRoverInfo gnssRtkRoverInfo)
        {
            this.messageFormat = FastLazy.Empty;
            this.networkCorrection = FastLazy.Empty;
            this.gnssRtkRoverInfo = gnssRtkRoverInfo;
            if (this.gnssRtkRoverInfo != null)
            {
                this.messageFormat = EnumTranslationProvider.GetLazyTranslation(gnssRtkRoverInfo.MessageFormat);
                this.networkConnection = gnssRtkRoverInfo.NetworkConnection;
                if (this.networkConnection == null)
                {
                    // Leaving early skips only the network-correction translation; the message
                    // format translation has already been set.
                    return;
                }

                this.networkCorrection = EnumTranslationProvider.GetLazyTranslation(this.networkConnection.NetworkCorrection);
            }
        }

        public IGNSSRtkRoverInfo GNSSRtkRoverInfo
        {
            get
            {
                return this.gnssRtkRoverInfo;
            }
        }

        public string Gpuid
        {
            get
            {
                if (this.networkConnection != null)
                {
                    return this.networkConnection.GPUID;
                }

                return string.Empty;
            }
        }

        public string IpAddress
        {
            get
            {
                if (this.networkConnection != null)
                {
                    return this.networkConnection.IPAddress;
                }

                return string.Empty;
            }
        }

        public string Mountpoint
        {
            get
            {
                if (this.networkConnection != null)
                {
                    return this.networkConnection.MountPoint;
                }

                return string.Empty;
            }
        }

        public string NetworkCorrection
        {
            get
            {
                return this.networkCorrection.Value;
            }
        }

        /// <summary>
        /// The numeric port is converted to text through FastConvert; with no connection the result
        /// is an empty string, not "0".
        /// </summary>
        public string Port
        {
            get
            {
                if (this.networkConnection != null)
                {
                    return FastConvert.ToString(this.networkConnection.Port);
                }

                return string.Empty;
            }
        }

        public string MessageFormat
        {
            get
            {
                return this.messageFormat.Value;
            }
        }

        private readonly IGNSSRtkRoverInfo gnssRtkRoverInfo;
        private readonly FastLazy<string> messageFormat;
        private readonly IGNSSNetworkConnection networkConnection;
        private readonly FastLazy<string> networkCorrection;
    }
}
