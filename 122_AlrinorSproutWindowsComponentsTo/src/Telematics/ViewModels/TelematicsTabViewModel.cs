using LogManager = NLog.LogManager;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
    /// <summary>
    /// The base class for telematics tab view models.
    /// </summary>
    public abstract class TelematicsTabViewModel : Screen
    {
        /// <summary>
        /// The logger.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The selected project
        /// </summary>
        private Project selectedProject;

        /// <summary>
        /// The document context
        /// </summary>
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// The progress view model.
        /// </summary>
        private readonly TelematicsProgressViewModel progressViewModel;

        /// <summary>
        /// The telematics service.
        /// </summary>
        private readonly ITelematicsService telematicsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelematicsTabViewModel" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="telematicsService">The telematics service.</param>
        /// <param name="progressViewModel">The view model to use to show the progress for long running operations.</param>
        internal TelematicsTabViewModel(IDocumentContext documentContext, ITelematicsService telematicsService, TelematicsProgressViewModel progressViewModel)
        {
            // The arguments are stored as given without null checks. The members below return them
            // unchanged, so derived tabs share the same service and progress model instances as
            // their creator.
            this.documentContext = documentContext;
            this.telematicsService = telematicsService;
            this.progressViewModel = progressViewModel;
            // Key of the image shown for this tab. Every derived tab gets the same key unless it
            // assigns another one after this constructor runs.
            this.DisplayImageKey = "Telematics";
        }

        /// <summary>
        /// Gets the document context that the telematics tab is associated with.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }
        }

        /// <summary>
        /// Gets or sets the selected project.
        /// </summary>
        public Project SelectedProject
        {
            get
            {
                return this.selectedProject;
            }

            set
            {
                // object.Equals handles null on either side. Clearing an already empty selection,
                // or reselecting an equal project, raises no notification. Equality follows
                // Project's own Equals.
                if (object.Equals(this.selectedProject, value))
                {
                    return;
                }

                this.selectedProject = value;
                this.NotifyOfPropertyChange(() => this.SelectedProject);
            }
        }

        /// <summary>
        /// Gets the progress view model for showing a progress indication for a background thread operation.
        /// </summary>
        protected TelematicsProgressViewModel ProgressViewModel
        {
            // Protected so that derived tabs can toggle IsBusy and set BusyContent around long
            // service calls.
            get
            {
                return this.progressViewModel;
            }
        }

        /// <summary>
        /// Gets the telematics service.
        /// </summary>
        protected ITelematicsService TelematicsService
        {
            // Protected so that only derived tabs make calls against the service.
            get
            {
                return this.telematicsService;
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <returns>A task.</returns>
        public abstract Task LoadDataAsync();
    }
}
