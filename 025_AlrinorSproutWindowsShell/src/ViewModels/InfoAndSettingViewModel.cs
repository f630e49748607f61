/*
 * Defines a Caliburn.Micro conductor that holds a collection of Screen children and keeps one of
 * them active at a time. It also listens for project post-activation events through the weak-event
 * listener interface. The Session and the child view models are held in readonly fields, and only
 * the icon bar is exposed to bindings.
 */
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.UserControls.DocumentIconBar;

    /// <summary>
    /// With Collection.OneActive, activating one Screen item deactivates the previously active one.
    /// </summary>
    public sealed class InfoAndSettingViewModel : Conductor<Screen>.Collection.OneActive,
        IWeakEventListener<ProjectPostActivatedEventArgs> 
    {
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor.
        /// </summary>
        private readonly Session _session;

        // View models
        private readonly AdjustmentProcessingParametersViewModel _adjustmentProcessingParametersViewModel;
        private readonly AveragingAndReductionViewModel _averagingAndReductionViewModel;        
        private readonly CoordinatesAndDistanceViewModel _coordinatesAndDistanceViewModel;
        private readonly DocumentIconBarViewModel _documentIconBarViewModel;
        private readonly EditProjectInformationViewModel _editProjectInformationViewModel;
        private readonly ProcessingParametersViewModel _processingParametersViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoAndSettingViewModel"/> class.
        /// </summary>
        public InfoAndSettingViewModel()
        {
        }

        /// <summary>
        /// Gets the DocumentIconBarViewModel.
        /// </summary>
        /// <value>The DocumentIconBarViewModel.</value>
        public DocumentIconBarViewModel DocumentIconBarViewModel
        {
            // Returns the readonly field as stored, so the value cannot change after construction.
            get { return _documentIconBarViewModel; }
        }

        #region [  Events  ]

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an
        /// IWeakEventListener&lt;ProjectPostActivatedEventArgs&gt; reference and not as a public
        /// member.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs args) 
        {
        }
        #endregion

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate() 
        {
        }
    }
}
