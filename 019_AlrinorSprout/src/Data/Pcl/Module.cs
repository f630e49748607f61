/*
 * Sets up JetStream support when the module starts and tears it down when it stops. Initialize
 * turns on interleaved client search and then exports the client factory. Uninitialize undoes the
 * work in reverse order.
 */
#region using

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Pcl;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    [ModuleCompositionLayer(CompositionLayer.Data)]
    [ SproutModuleAttribute( "Alrinor.Sprout.Data.Pcl" ) ]
    public sealed class Module : ISproutModule
    {
        public void Initialize() 
        {
            Lib_xyzSDB.JetStreamClient.EnableInterleavedClientSearch();
            ServiceProvider.Current.RegisterExport<IJetStreamClientFactory>( new JetStreamClientFactoryImpl(), null );
        }

        public void Uninitialize() 
        {
            // Client state is released first, and interleaved search is turned off afterwards.
            JetStreamClientImpl.Uninitialize();
            Lib_xyzSDB.JetStreamClient.DisableInterleavedClientSearch();
        }
    }
}
