using System;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial.Tests;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Workspace;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tests
{
    public class MapServiceTests
    {
        private static string WmsCapabilities(string address) =>
            "<WMS_Capabilities xmlns=\"http://www.opengis.net/wms\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.3.0\">" +
            "<Service><Name>WMS</Name><Title>Test maps</Title></Service>" +
            "<Capability><Request><GetMap><Format>image/png</Format><DCPType><HTTP><Get>" +
            "<OnlineResource xlink:href=\"" + address + "map?\"/></Get></HTTP></DCPType></GetMap></Request>" +
            "<Layer><Title>Root</Title><CRS>EPSG:3857</CRS>" + WmsLayer("streets", "Streets", 7) + WmsLayer("roads", "Roads", 9) + "</Layer>" +
            "</Capability></WMS_Capabilities>";

        private static string WmsLayer(string name, string title, int west) =>
            "<Layer><Name>" + name + "</Name><Title>" + title + "</Title><CRS>EPSG:3857</CRS><EX_GeographicBoundingBox>" +
            "<westBoundLongitude>" + west + "</westBoundLongitude><eastBoundLongitude>" + (west + 1) + "</eastBoundLongitude>" +
            "<southBoundLatitude>46</southBoundLatitude><northBoundLatitude>48</northBoundLatitude></EX_GeographicBoundingBox></Layer>";

        private static readonly string WfsCapabilities =
            "<wfs:WFS_Capabilities xmlns:wfs=\"http://www.opengis.net/wfs\" xmlns:ows=\"http://www.opengis.net/ows\" version=\"1.1.0\">" +
            "<ows:ServiceIdentification><ows:Title>Test features</ows:Title></ows:ServiceIdentification>" +
            "<wfs:FeatureTypeList><wfs:FeatureType><wfs:Name>roads</wfs:Name><wfs:Title>Roads</wfs:Title><wfs:DefaultSRS>urn:ogc:def:crs:EPSG::4326</wfs:DefaultSRS></wfs:FeatureType></wfs:FeatureTypeList>" +
            "</wfs:WFS_Capabilities>";

        // The shell's domain module keeps the service settings in the user catalog (and points the managers at the
        // predefined files; here there are none).
        private static TempWorkspace Open()
        {
            ManagerConfiguration.IsDisabled = true;
            return new TempWorkspace(() => SettingGovernor.Register<ServiceSettings>("user"));
        }

        private static GeospatialServiceSettings NewSettings(string name)
        {
            // As the backstage's services page makes a new connection.
            var settings = GeospatialServiceSettings.Default.Clone();
            settings.Name = name;
            return settings;
        }

        /// <summary>
        /// Choosing a layer of a WMS base map makes its source the provider's current one: the map then takes its
        /// tiles and bounds from that layer.
        /// </summary>
        [Fact]
        public void BaseMap_ChoosingALayerMakesItsSourceCurrent()
        {
            string capabilities = null;
            using (var server = new LocalServer(r => LocalServer.Xml(capabilities)))
            {
                capabilities = WmsCapabilities(server.BaseAddress);
                var wms = new WmsServer("Maps", server.BaseAddress + "wms");
                Assert.True(wms.Initialize());
                var provider = new WmsMapProvider(wms, false);

                Assert.True(provider.SetTiledMapSource("Roads"));

                Assert.Equal("Roads", provider.CurrentMapSource.Name);
                Assert.Equal(9, provider.GeographicBoundingBox.WestBoundLongitude);
                Assert.Contains("LAYERS=roads", provider.CurrentMapSource.GetTileUri(10, 1, 1).Query, StringComparison.OrdinalIgnoreCase);
                // An unknown layer leaves the choice as it was.
                Assert.False(provider.SetTiledMapSource("Rivers"));
                Assert.Equal("Roads", provider.CurrentMapSource.Name);
            }
        }

        /// <summary>
        /// Connecting a new WMS service lists its layers (naturally sorted by title) and stores the service in the
        /// service settings under its name, address and kind. WPF only: the connection takes a busy ticket
        /// (Alrinor.Sprout.Windows.BusyManager holds a System.Windows.Input.Cursor, PresentationCore) and reports
        /// errors through Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog (overloads on System.Windows.Window,
        /// PresentationFramework).
        /// </summary>
        [WpfFact]
        public void WmsService_Connect_ListsTheLayersAndStoresTheService()
        {
            using (Open())
            using (var server = new LocalServer(r => LocalServer.Xml(WmsCapabilities("http://127.0.0.1:1/"))))
            {
                var service = new WmsMapServiceViewModel(NewSettings("Maps"), SettingGovernor.Get<ServiceSettings>()) { ServiceUri = server.BaseAddress + "wms" };

                Assert.True(service.Connect());

                Assert.Equal(new[] { "Roads", "Streets" }, service.Layers.Select(l => l.Title));
                var stored = SettingGovernor.Get<ServiceSettings>().Current.GeospatialServices.Single(s => s.Name == "Maps");
                Assert.Equal(server.BaseAddress + "wms", stored.Url);
                Assert.Equal(Key.Values.WMS, stored.ServiceKind);
            }
        }

        private static WebFeatureServiceManagerViewModel OpenManager(TempWorkspace workspace)
        {
            // As the show-manager command makes it, and the dock pane activates it.
            var manager = new WebFeatureServiceManagerViewModel(workspace.Document);
            ((IActivate)manager).Activate();
            Assert.True(SpinWait.SpinUntil(() => !manager.IsLoadingMapServices, TimeSpan.FromSeconds(30)));
            return manager;
        }

        /// <summary>
        /// A WFS service connected in the backstage is stored as a WFS service, so the web feature service manager lists
        /// it, connects it and lists its feature types. WPF only: besides the connection (as the WMS one), the manager's
        /// download command is an Alrinor.Sprout.Windows.DelegateCommand, whose constructor subscribes to
        /// System.Windows.Input.CommandManager (PresentationCore).
        /// </summary>
        [WpfFact]
        public void WfsService_ConnectedInTheBackstage_ShowsInTheManagerWithItsFeatures()
        {
            using (var workspace = Open())
            using (var server = new LocalServer(r => LocalServer.Xml(WfsCapabilities)))
            {
                var added = new WfsMapServiceViewModel(NewSettings("Features"), SettingGovernor.Get<ServiceSettings>()) { ServiceUri = server.BaseAddress + "wfs" };
                Assert.True(added.Connect());

                var manager = OpenManager(workspace);

                Assert.True(SpinWait.SpinUntil(() => manager.SelectedMapService?.HasValidConnection == true, TimeSpan.FromSeconds(30)));
                var service = Assert.IsType<WfsMapServiceViewModel>(manager.SelectedMapService);
                Assert.Equal("Roads", service.Features.Single().Value.Title);
            }
        }
    }
}
