using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Imaging.Tools;
using Alrinor.Sprout.Windows.Components.Tests;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tests
{
    public class ImageGroupViewerTests
    {
        /// <summary>
        /// The image group viewer, made once the session is open (with the coordinator that the part exports), opens a
        /// group of the active project: the coordinator follows it and the stereo pair table lists its pairs.
        /// (Its station conductor holds WPF types, so the viewer is made only where WPF is.)
        /// </summary>
        [WpfFact]
        public void OpeningAGroup_TellsTheCoordinatorAndListsItsStereoPairs()
        {
            ImageGroupViewerViewModel viewer = null;
            using (new TempWorkspace(() =>
            {
                var catalog = new CompositionContainer(new TypeCatalog(typeof(ImageObservationCoordinator)));
                ServiceProvider.Current.RegisterExport(catalog.GetExportedValue<IImageObservationCoordinator>());
                viewer = ImageGroupViewerViewModel.Instance;
            }))
            {
                var pairs = new StereoPairApplication();
                pairs.StereoPairs.Add(new StereoPair());
                pairs.StereoPairs.Add(new StereoPair());
                var group = new ImageGroup { Name = "Facade", StereoPairApplication = pairs };
                bool changed = false;
                viewer.ActiveImageGroupChanged += (s, e) => changed = true;

                viewer.ActiveImageGroup = group;

                Assert.True(changed);
                Assert.Same(group, ServiceProvider.Current.GetExport<IImageObservationCoordinator>().Value.ActiveImageGroup);
                Assert.Equal(2, viewer.StereoPairs.Count);
            }
        }
    }
}
