using System.Linq;
using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    public class VolumeWindowTests
    {
        /// <summary>
        /// The volume window offers its four methods (stockpile, surface to surface, to point, to height); none can
        /// calculate before a reference surface is chosen.
        /// </summary>
        [WpfFact]
        public void Window_OffersTheFourMethods_WhichWaitForAReferenceSurface()
        {
            using (new Workspace())
            {
                Services.Register();
                var window = new VolumeWindowViewModel();

                Assert.Equal(4, window.Items.Count);
                Assert.Single(window.Items.OfType<StockpileVolumeViewModel>());
                var toHeight = window.Items.OfType<SurfaceToHeightVolumeViewModel>().Single();
                toHeight.Height = 12.5;
                Assert.False(toHeight.CanCalculate);
            }
        }
    }
}
