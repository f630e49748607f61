using System;
using System.IO;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Mmf;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Host.Tests
{
    public class MvsHostModulesTests
    {
        // The host's composition from the build output: the persistence provider comes from the
        // module laid out in the modules folder beside the program, the service host factory from
        // the host's own registrations.
        [Fact]
        public void HostComposesItsModulesFolderAndServiceHostFactory()
        {
            using (HostFixture.Compose())
            {
                var provider = ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modules"), Path.GetDirectoryName(provider.GetType().Assembly.Location));
                Assert.IsType<MmfServiceHostFactory>(ServiceProvider.Current.GetExport<IServiceHostFactory>().Value);
            }
        }
    }
}
