namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Core.Modularity;

    /// <summary>
    /// The constructor the property grid view models call (new ScanGroupPresenter(this)).
    /// </summary>
    internal partial class ScanGroupPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanGroupPresenter"/> class; the event aggregator is resolved from the
        /// shared service provider, as TechnicalPointPresenter does.
        /// </summary>
        /// <param name="propertyViewModel">The property view model displaying this presenter.</param>
        public ScanGroupPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }
    }
}
