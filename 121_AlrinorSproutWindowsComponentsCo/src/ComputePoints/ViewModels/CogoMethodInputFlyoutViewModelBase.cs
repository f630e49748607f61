namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    using System;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;

    /// <summary>
    /// Flyout that conducts one method input view model and hands it the cogo application each time
    /// the flyout is activated.
    /// </summary>
    public abstract class CogoMethodInputFlyoutViewModelBase : Conductor<ComputePointsMethodBaseViewModel>
    {
        private readonly ICogoApplication application;

        private ComputePointsMethodBaseViewModel inputParameters;

        protected CogoMethodInputFlyoutViewModelBase(ComputePointsMethodBaseViewModel innerViewModel, ICogoApplication application)
        {
            // Both arguments are required; a null for either fails construction before any state
            // is set.
            this.application = application ?? throw new ArgumentNullException();

            this.InputParameters = innerViewModel ?? throw new ArgumentNullException();
        }

        public ComputePointsMethodBaseViewModel InputParameters
        {
            get => this.inputParameters;
            set
            {
                this.inputParameters = value;
                this.NotifyOfPropertyChange("InputParameters");
            }
        }

        /// <summary>
        /// Called when an activation processing is being requested.
        ///             If overridden, has to call base.OnActivate at some point.
        /// </summary>
        protected override void OnActivate()
        {
            // The inner item is activated first, and only then given the application, so
            // InitializeState always runs on an active item.
            this.ActivateItem(this.InputParameters);
            this.InputParameters.InitializeState(this.application);
            base.OnActivate();
        }

        /// <summary>
        /// Called when a deactivation processing is being requested.
        ///             If overridden, has to call base.OnDeactivate at some point.
        /// </summary>
        /// <param name="close">
        /// Indicates whether to close the object after deactivating.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            // Passing close through closes the inner item along with the flyout instead of only
            // deactivating it.
            this.DeactivateItem(this.InputParameters, close);
            base.OnDeactivate(close);
        }
    }
}
