using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Caliburn.Micro;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageGroupViewerViewModel
    {
        /// <summary>
        /// The one viewer (see Instance): takes the exported coordinator and document context manager, a writable copy
        /// of the user settings for the window arrangement, and listens to the project events.
        /// </summary>
        private ImageGroupViewerViewModel()
        {
            this.pointsReprojectionResults = new Point3KdTree<EntityDictionary<IImage, Vector2D>>(1e-6);
            this.stereoPairs = new BindableCollection<NodeViewModel<StereoPairGridViewModel>>();
            this.viewSettingsCache = ImageGroupViewerViewSettingCache.Instance;
            this.settingsGovernor = SettingGovernor.Get<UserSettings>();
            this.settings = this.settingsGovernor.GetWritableSettings();
            this.windowArrangement = this.settings.ImageGroupViewerWindowArrangement;
            this.Coordinator = ServiceProvider.Current.GetExport<IImageObservationCoordinator>().Value;
            this.DocumentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
        }
    }
}
