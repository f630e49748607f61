namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// The constructor the property grid view models call (new FeaturePresenter(this)).
    /// </summary>
    internal sealed partial class FeaturePresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeaturePresenter"/> class; the event aggregator is resolved from the
        /// shared service provider, as TechnicalPointPresenter does.
        /// </summary>
        /// <param name="propertyViewModel">The property view model displaying this presenter.</param>
        public FeaturePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }
    }
}
