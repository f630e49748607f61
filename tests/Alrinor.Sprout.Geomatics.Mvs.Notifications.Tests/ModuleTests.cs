/*
 * Checks that module initialisation registers the key-value persistence provider and a transport
 * channel factory, and that a toast for a null job is refused, naming the parameter.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void InitializeHandsTheKeyValueProviderAndTheRpcChannelToTheJobClient()
        {
            var locator = new ServiceLocator(new CompositionContainer(new AggregateCatalog()));
            // Installs a fresh locator process-wide, and the finally block runs Uninitialize even
            // when an assert fails.
            ServiceProvider.SetProvider(() => locator);
            var module = new Module();

            module.Initialize();
            try
            {
                Assert.IsType<Dom.Persistence.KeyValue.PersistenceProvider>(ServiceProvider.Current.GetExport<IPersistenceProvider>().Value);
                Assert.NotNull(ServiceProvider.Current.GetExport<ITransportChannelFactory>().Value);
            }
            finally
            {
                module.Uninitialize();
            }
        }

        [Fact]
        public void ToastOfAJobWithoutStatusIsRefused()
        {
            // Result blocks on the task from ThrowsAsync and yields the caught exception.
            var error = Assert.ThrowsAsync<ArgumentNullException>(() => Module.ShowToastInternal(null)).Result;
            Assert.Equal("job", error.ParamName);
        }
    }
}
