/*
 * View model for the imaging tab. It exposes the two tree roots kept by ImagesTreeBuilder,
 * georeferenced images and all images, for binding. HasItems is fixed at true, so the tab reports
 * content whatever the trees hold.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Points;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
    internal sealed class ImagingTabViewModel : TabViewModelBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly ImagesTreeBuilder _imagesTreeBuilder;

        public RootContainerViewModel GeoreferencedImagesGrid => _imagesTreeBuilder.GeoReferencedImagesTreeRoot;
        public override bool HasItems => true;
        public RootContainerViewModel ImagesGrid => _imagesTreeBuilder.ImagesTreeRoot;
    }
}
