using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class TileDisplayManager :
        IHandle<ModelClearedEventArgs>,
        IHandle<ModelChangingEventArgs>,
        IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
        IGeoreferencedImageFactory
    {
    }
}
