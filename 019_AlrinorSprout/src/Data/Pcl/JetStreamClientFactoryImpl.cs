/*
 * Builds a new JetStreamClientImpl on each Create call and passes the given license server hosts
 * straight through.
 */
#region using

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Pcl;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed class JetStreamClientFactoryImpl : IJetStreamClientFactory
    {
        public IJetStreamClient Create( string licenseServerHosts ) =>
            new JetStreamClientImpl( licenseServerHosts );
    }
}
