using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    ///     Provides properties for the <see cref="IFeature" />.
    /// </summary>
    internal sealed partial class FeaturePresenter :
        EntityPresenter<IFeature>,
        IHandle<ModelChangedEventArgs>
    {
    }
}
