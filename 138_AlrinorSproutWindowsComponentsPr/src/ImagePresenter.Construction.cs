namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// The constructor the property grid view models call (new ImagePresenter(this)).
    /// </summary>
    internal partial class ImagePresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImagePresenter"/> class; the event aggregator is resolved from the
        /// shared service provider, as TechnicalPointPresenter does.
        /// </summary>
        /// <param name="propertyViewModel">The property view model displaying this presenter.</param>
        public ImagePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }
    }
}
