using System;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Mmf;
using ServiceHosting;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Host.Tests
{
    // The MVS host composed by its own bootstrapper, then set up as its main module does it
    // (Initialize, then the asset service host's services), with the memory-mapped-file transport
    // for the test's clients.
    public sealed class HostFixture : IDisposable
    {
        private readonly MvsHostBootstrapper bootstrapper;

        public HostFixture()
        {
            this.bootstrapper = Compose();
            ServiceProvider.Current.RegisterExport<ITransportChannelFactory>(new MmfTransportChannelFactory());

            new MvsHostModule().Initialize();
            this.Host = new AssetServiceHost();
            this.Host.StartServices();
            this.Clients = new DefaultClientFactoryProvider("localhost") { JobPollingInterval = TimeSpan.FromSeconds(1) };
        }

        internal AssetServiceHost Host { get; }

        public DefaultClientFactoryProvider Clients { get; }

        // The host's start as Program.Main runs it: the bootstrapper composes its own assembly, its
        // registrations and the modules folder beside the program, then finds no main module, as
        // the module names it admits are hidden strings. Its module search pattern is hidden too
        // (none is decoded): the test names the modules' files itself. Left undisposed, the
        // bootstrapper's composition serves ServiceProvider.Current.
        internal static MvsHostBootstrapper Compose()
        {
            var bootstrapper = new MvsHostBootstrapper { ModuleSearchPattern = "*.dll" };
            Assert.Equal("There must be one and only one main module.", Assert.Throws<ModularityException>(bootstrapper.Run).Message);
            return bootstrapper;
        }

        public void Dispose()
        {
            this.Clients.Dispose();
            this.Host.StopServices();
            this.bootstrapper.Dispose();
        }
    }
}
