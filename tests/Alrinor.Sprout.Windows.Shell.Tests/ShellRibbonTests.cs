using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Net.Http;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Service.Clients.Telematics;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.RibbonTab;
using Alrinor.Sprout.Windows.Shell.ViewModels;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Shell.Tests
{
    public class ShellRibbonTests
    {
        /// <summary>A tab that needs the scanning licence, as the scanning tab asks for it.</summary>
        [SproutExport(typeof(RibbonTabViewModel))]
        [Name("Scanning")]
        [RibbonTabPosition(30)]
        public sealed class ScanningTab : RibbonTabViewModel
        {
            public override bool IsLicenseAvailable() => LicenseManager.Instance.TryCheckOut(Product.Features.Scanning);
        }

        /// <summary>
        /// The shell, composed with the components hub's exported tabs and groups, shows the licensed tabs in position order,
        /// each named and holding its groups; the tab whose licence is refused is left out, and a later refresh (a licence
        /// change) adds nothing twice. The ribbon groups are WPF view models: Mono lacks WPF, so there this is skipped.
        /// </summary>
        [WpfFact]
        public void Ribbon_ShowsTheLicensedExportedTabsInPositionOrder_Once()
        {
            using (new TempWorkspace())
            {
                var container = new CompositionContainer(new AggregateCatalog(
                    new AssemblyCatalog(typeof(ShellViewModel).Assembly),
                    new AssemblyCatalog(typeof(RibbonTabHomeViewModel).Assembly),
                    new TypeCatalog(typeof(ScanningTab))));
                container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
                var locator = new ServiceLocator(container);
                ServiceProvider.SetProvider(() => locator);
                locator.RegisterExport<IDocumentContextManager>(new DocumentContextManager());
                locator.RegisterExport<ITelematicsService>(new TelematicsService(new HttpClient()));
                Alrinor.Sprout.Windows.Components.Assembly.InitializeWindowManager();

                var shell = (ShellViewModel)container.GetExportedValue<IShell>();
                shell.RefreshRibbonTabs();
                shell.RefreshRibbonTabs();

                Assert.Equal(new[] { "Home", "Processing", "Surfaces", "Imaging", "FeatureCoding" }, shell.Tabs.Select(t => t.Name));
                Assert.NotEmpty(shell.Tabs[0].Groups);
                Assert.Equal(shell.Tabs[0].Groups.Distinct().Count(), shell.Tabs[0].Groups.Count);
            }
        }
    }
}
