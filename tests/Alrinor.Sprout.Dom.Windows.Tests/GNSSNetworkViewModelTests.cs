namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Model.Windows;
    using Xunit;

    public class GNSSNetworkViewModelTests
    {
        // A network view model boxes the network it is made from and shows that network's values.
        [Fact]
        public void ViewModelBoxesAndShowsItsNetwork()
        {
            SproutDomainViewModel.FactoryProvider[typeof(GNSSNetwork)] = (type, simple, context) => new GNSSNetworkViewModel((GNSSNetwork)simple);

            var network = new GNSSNetwork { IPAddress = "192.168.0.10", Port = 2101 };
            var viewModel = (GNSSNetworkViewModel)SproutDomainViewModel.Box(network);

            Assert.Same(network, viewModel.BoxedObject);
            Assert.Equal("192.168.0.10", viewModel.IPAddress);
        }
    }
}
