/*
 * Builds the backstage info and settings page as a conductor that keeps one settings screen active
 * at a time. The constructor fills each document icon bar drop-down with one entry, adds eleven
 * screens in a fixed order with the project information editor first, and then subscribes to the
 * active session's project manager events. When a project is post-activated, the listener copies
 * that project, its metadata and its local database path into the editor. On activation the first
 * screen is shown if none is active yet.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using System;
    using System.Linq;

    using Caliburn.Micro;

    using Dom.Project;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;

    using Properties;

    using Workspace.Project;
    using Workspace.Session;
    using Windows.UserControls.DocumentIconBar;

    /// <summary>
    ///     View model for backstage infos and settings.
    /// </summary>
    public sealed class InfoAndSettingViewModel : Conductor<Screen>.Collection.OneActive, IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        #region Non-Public Fields

        private readonly Windows.UserControls.DocumentIconBar.DocumentIconBarViewModel documentIconBarViewModel;

        private readonly EditProjectInformationViewModel editProjectInformationViewModel;

        /// <summary>
        /// Comes from the session that is active when this view model is constructed, and its event
        /// aggregator is the source of the ProjectPostActivatedEventArgs handled below.
        /// </summary>
        private readonly ProjectManager projectManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Constructor.
        /// </summary>
        public InfoAndSettingViewModel()
        {
            this.documentIconBarViewModel = new DocumentIconBarViewModel();
            // Each of the four drop-downs gets exactly one entry whose label comes from resources,
            // created with null as its second argument.
            this.documentIconBarViewModel.ProjectItems.Add(new DropDownItemViewModel(Resources.Backstage_InfoAndSettings_Project, null));
            this.documentIconBarViewModel.SendToItems.Add(new DropDownItemViewModel(Resources.Backstage_InfoAndSettings_Recipient, null));
            this.documentIconBarViewModel.ShareItems.Add(new DropDownItemViewModel(Resources.Backstage_InfoAndSettings_Cloud, null));
            this.documentIconBarViewModel.ViewItems.Add(new DropDownItemViewModel(Resources.Backstage_InfoAndSettings_Somewhere, null));

            // Kept in a field so the project listener can update it later, and added first to
            // Items so OnActivate selects it by default.
            this.editProjectInformationViewModel = new EditProjectInformationViewModel(new ProjectInformationViewModel(false, true));

            this.Items.Add(this.editProjectInformationViewModel);
            this.Items.Add(new CoordinatesAndDistanceViewModel());
            this.Items.Add(new AveragingAndReductionViewModel());
            this.Items.Add(new StakedPointsViewModel());
            this.Items.Add(new ProcessingParametersViewModel());
            this.Items.Add(new MvsParameterViewModel());
            this.Items.Add(new AdjustmentProcessingParametersViewModel());
            this.Items.Add(new SurfacesParametersViewModel());
            this.Items.Add(new CADSettingsBackstageViewModel());
            this.Items.Add(new InfrastructureViewModel());
            this.Items.Add(new FeatureCodingParametersViewModel());

            // The session check runs only after all screens are created, so without an active
            // session the constructor throws ActiveSessionRequiredException and discards all of
            // that work.
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.projectManager = session.ProjectManager;
            // Subscribing this instance routes the aggregator's ProjectPostActivatedEventArgs into
            // the explicit Listen implementation below.
            this.projectManager.EventAggregator.Subscribe(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets <see cref="DocumentIconBarViewModel" />
        /// </summary>
        public DocumentIconBarViewModel DocumentIconBarViewModel => this.documentIconBarViewModel;

        #endregion

        #region Explicit Interface Methods

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            // The editor field is always set by the constructor, so this check mainly skips the
            // update when the editor's inner project information view model is null.
            if (this.editProjectInformationViewModel?.ProjectInformationViewModel != null)
            {
                this.editProjectInformationViewModel.ProjectPerspective = args.Project;
                this.editProjectInformationViewModel.ProjectInformationViewModel.ProjectMetaData = args.Project.Catalog.ProjectReference.ProjectMetadata;
                this.editProjectInformationViewModel.ProjectInformationViewModel.ProjectLocation = args.Project.Catalog.ProjectReference.Storage.LocalDatabasePath();
            }

            // Raised whether or not the editor was updated.
            this.NotifyOfPropertyChange("EditProjectInformationViewModel");
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();
            // Only when nothing is active yet, such as on first opening, so reopening keeps the
            // last selected screen. Items.First cannot fail here because the constructor always
            // adds eleven items.
            if (this.ActiveItem == null)
            {
                this.ActivateItem(this.Items.First());
            }
        }

        #endregion
    }
}
