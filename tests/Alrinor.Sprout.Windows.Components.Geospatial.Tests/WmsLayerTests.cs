using System.Linq;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tests
{
    public class WmsLayerTests
    {
        private static WmsLayer Layer(string name, params WmsLayer[] children)
        {
            var layer = new WmsLayer(name, "https://wms.example/service");
            foreach (var child in children)
            {
                layer.AddLayer(child);
            }

            return layer;
        }

        // Job: switching a WMS layer group off and on in the base-map/WMS manager writes its leaf layers
        // into the service's disabled-layer set (what the settings store) and takes them out again.
        [Fact]
        public void IsActive_TogglesTheLeafLayersInTheServicesDisabledSet()
        {
            var service = new WmsMapServiceViewModel(null, null);
            var group = new WmsLayerViewModel(service, Layer("roads", Layer("motorways"), Layer("streets")));

            Assert.True(group.IsActive);

            group.IsActive = false;

            Assert.False(group.IsActive);
            Assert.Contains("motorways", service.DisabledLayers);
            Assert.Contains("streets", service.DisabledLayers);
            Assert.All(group.Layers, l => Assert.False(l.IsActive));

            group.Layers.First().IsActive = true;

            Assert.DoesNotContain("motorways", service.DisabledLayers);
            Assert.False(group.IsActive);

            group.IsActive = true;

            Assert.Empty(service.DisabledLayers);
            Assert.True(group.IsActive);
        }
    }
}
