/*
 * Checks that Assembly.Initialize makes five service client contracts available through the
 * service provider. The test builds a ServiceLocator over an empty CompositionContainer and sets
 * it as the provider. It then calls Initialize and asks that locator for an export of each
 * contract.
 */
using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class AssemblyTests
    {
        [Fact]
        public void Initialize_RegistersTheClients()
        {
            var locator = new ServiceLocator(new CompositionContainer());
            // The provider is set before Initialize, so the locator this test holds is the one
            // whose exports are checked afterwards.
            ServiceProvider.SetProvider(() => locator);

            Assembly.Initialize();

            Assert.NotNull(locator.GetExport<IProcoreClient>().Value);
            Assert.NotNull(locator.GetExport<IAutodeskBim360Client>().Value);
            Assert.NotNull(locator.GetExport<IBricsys247Client>().Value);
            Assert.NotNull(locator.GetExport<IBentleyWSGClient>().Value);
            Assert.NotNull(locator.GetExport<ITelematicsService>().Value);
        }
    }
}
