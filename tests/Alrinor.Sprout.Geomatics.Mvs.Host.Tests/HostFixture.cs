using System;
using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Mmf;
using ServiceHosting;

namespace Alrinor.Sprout.Geomatics.Mvs.Host.Tests
{
    // The MVS host as its main module sets it up (Initialize, then the asset service host's
    // services), with the memory-mapped-file transport on both ends and a persistence provider
    // for the serializer, which the host's hidden module list would otherwise load.
    public sealed class HostFixture : IDisposable
    {
        public HostFixture()
        {
            var locator = new ServiceLocator(new CompositionContainer(new AggregateCatalog()));
            ServiceProvider.SetProvider(() => locator);
            locator.RegisterExport<IPersistenceProvider>(new SerializerOnlyProvider());
            locator.RegisterExport<ITransportChannelFactory>(new MmfTransportChannelFactory());
            locator.RegisterExport<IServiceHostFactory>(new MmfServiceHostFactory());

            new MvsHostModule().Initialize();
            this.Host = new AssetServiceHost();
            this.Host.StartServices();
            this.Clients = new DefaultClientFactoryProvider("localhost") { JobPollingInterval = TimeSpan.FromSeconds(1) };
        }

        internal AssetServiceHost Host { get; }

        public DefaultClientFactoryProvider Clients { get; }

        public void Dispose()
        {
            this.Clients.Dispose();
            this.Host.StopServices();
        }

        private sealed class SerializerOnlyProvider : PersistenceProviderBase
        {
            public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path) => throw new NotSupportedException();

            public override IStorageServices GetStorageServices() => throw new NotSupportedException();
        }
    }
}
