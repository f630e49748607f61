/*
 * Drives a ribbon group for a telematics service. On construction it loads the stored integration
 * tokens into the service. On each document-context change it rebuilds the export menu parameters
 * and tries a login with credentials stored for the current project. Whenever the service raises
 * UserChanged, the project list is reloaded into menu items and the project saved in project
 * settings is restored. Choosing a project saves its id, binds it on the service and persists the
 * returned token; logout removes the stored credentials.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;
using ProjectPerspective = Alrinor.Sprout.Workspace.Project.ProjectPerspective;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
	/// <summary>
	/// ViewModel for Telematics Ribbon tab
	/// </summary>
    public sealed class RibbonTabExternalServicesGroupTelematicsViewModel : RibbonGroupWithDocumentContextViewModel
	{
		private const string TelematicsPaneKey = "TelematicsPane";
		private const string TelematicsDirectoryKey = "Telematics";
		private const string TelematicsImageKey = "Telematics";
		private const string TelematicsProjectImageKey = "TelematicsProject";
		/// <summary>
		/// The hyphenated 8-4-4-4-12 Guid format is used for every stored project id and token key,
		/// so those strings parse back with new Guid.
		/// </summary>
		private const string IdFormat = "D";

		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
		private readonly ContextMenuItemViewModel exportAllMenu;
		private readonly ContextMenuItemViewModel exportSelectionMenu;
		private readonly ISettingGovernor<ServiceSettings> settingsGovernor;
		private readonly ITelematicsService telematicsService;
		private ExportParameters exportParameters;
		private bool isDropDownExport;
		private Project selectedTelematicsProject;

		private readonly BindableCollection<ContextMenuItemViewModel> availableProjects = new BindableCollection<ContextMenuItemViewModel>();

		private string currentUser;

		private readonly List<ContextMenuItemViewModel> exportItems;

		/// <summary>
		/// The logout command
		/// </summary>
		private readonly ICommand logout;

		#region constructors

		/// <summary>
		/// Creates a new instance of <see cref="RibbonTabExternalServicesGroupTelematicsViewModel"/>
		/// </summary>
		/// <exception cref="System.ArgumentNullException"> if argument eventAggregator is null </exception> 
        public RibbonTabExternalServicesGroupTelematicsViewModel(IEventAggregator eventAggregator, ITelematicsService telematicsService)
		{
			if (eventAggregator == null)
			{
				throw new ArgumentNullException(@"eventAggregator");
			}

			this.telematicsService = telematicsService;

			settingsGovernor = SettingGovernor.Get<ServiceSettings>();
			ServiceSettings settings = settingsGovernor.GetWritableSettings();
			// Settings without a Telematics section get the defaults written back, so later reads
			// of Telematics in LoginAsync and OnLogout find a section.
			if (settings.Telematics == null)
			{
				settings.Telematics = TelematicsSettings.Default;

				settingsGovernor.Update(settings);
			}

			// Keys are stored as Guid strings; a malformed key makes new Guid throw
			// FormatException and aborts construction. The service's tokens are replaced, not
			// merged, because Clear runs before AddRange.
			var integrationTokens = settings.Telematics.IntegrationTokens.ToDictionary(x => new Guid(x.Key), y => y.Value);
			telematicsService.IntegrationTokens.Clear();
			telematicsService.IntegrationTokens.AddRange(integrationTokens);

			Text = Properties.Resources.Telematics_Title;
			ImageKey = TelematicsImageKey;

			Bind();

			// subscribe to events
			eventAggregator.Subscribe(this);
			{
				DockPaneManagerProvider.Instance.PaneStateChanged += OnPaneStateChanged;
			}
		    // This handler is the only path that loads the project list and fills
		    // AvailableProjects.
		    telematicsService.UserChanged += OnUserChanged;

			logout = new DelegateCommand(OnLogout);

			// Both items get their CommandParameter only in OnDocumentContextChanged, so until a
			// document context exists they carry none.
			exportAllMenu = new ContextMenuItemViewModel(Properties.Resources.RibbonTabHomeGroupDataViewModel_Export_All, "ExportAll", "ExportAllImage", ApplicationCommand.Create("Export", false));
			exportSelectionMenu = new ContextMenuItemViewModel(Properties.Resources.RibbonTabHomeGroupDataViewModel_Export_Selection, "ExportSelection", "ExportSelectionImage", ApplicationCommand.Create("ExportSelection", false));

			exportItems = new List<ContextMenuItemViewModel> { exportAllMenu, exportSelectionMenu };
		}

		#endregion

		#region properties

		/// <summary>
		/// Gets the available Telematics projects
		/// </summary>
		public BindableCollection<ContextMenuItemViewModel> AvailableProjects
		{
			get { return availableProjects; }
		}

		/// <summary>
		/// Gets the name of the currently logged in user or NULL if no user is currently logged in.
		/// </summary>
		public string CurrentUser
		{
			get { return currentUser; }
			private set
			{
				currentUser = value;
			}
		}

		/// <summary>
		/// Gets the command items shown on Export menu
		/// </summary>
		public List<ContextMenuItemViewModel> ExportItems
		{
			get { return exportItems; }
		}

		/// <summary>
		/// Export parameters for Tps document.
		/// </summary>
		public ExportParameters ExportParameters
		{
			get { return exportParameters; }
			set
			{
				// Skipping equal values avoids raising a change notification when nothing changed.
				if (Equals(exportParameters, value))
					return;
				exportParameters = value;
				NotifyOfPropertyChange("ExportParameters");
			}
		}

        /// <summary>
        /// Gets whether the export can be performed as drop-down export.
		/// This will only be true if there is a selection in one of the <see cref="DocumentContext">document contexts</see>.
        /// </summary>
        public bool IsDropDownExport
        {
            get { return isDropDownExport; }
            set
            {
                if (Equals(isDropDownExport, value))
                    return;
                isDropDownExport = value;
				NotifyOfPropertyChange("IsDropDownExport");
            }
        }

        /// <summary>
		/// Gets whether the project was selected
		/// </summary>
		public bool IsProjectSelected
		{
			// No notification is raised for this property directly; the Refresh in the
			// SelectedProject setter updates bindings to it.
			get { return SelectedProject != null; }
		}

		/// <summary>
		/// Gets whether the Telematics main view is visible
		/// </summary>
		public bool IsTelematicsMainViewActive
		{
			get
			{
				bool? pane = DockPaneManagerProvider.Instance.IsVisible(TelematicsPaneKey);
				// A null result, such as for a pane the manager does not know, counts as not
				// visible.
				return pane.HasValue && pane.Value;
			}
		}
		/// <summary>
		/// Gets a flag indicating whether a user is currently logged into the service.
		/// </summary>
		public bool IsUserLoggedIn
		{
			// OnUserChanged sets an empty string when the sender is not the service, which reads
			// as logged out.
			get { return false == string.IsNullOrEmpty(CurrentUser); }
		}

		/// <summary>
		/// Gets the command to logout the current user.
		/// </summary>
		public ICommand LogoutCommand
		{
			get { return logout; }
		}

		/// <summary>
		/// Gets the selected Telematics project.
		/// </summary>
		public Project SelectedProject
		{
			get { return selectedTelematicsProject; }
			set
			{
				// Reassigning the same project does nothing, so it is neither stored nor bound
				// again.
				if (Equals(selectedTelematicsProject, value))
					return;
				selectedTelematicsProject = value;
				StoreSelectedProject();

				Refresh();
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Performs the actual change of the document context.
		/// </summary>
		/// <param name="newContext">The new context.</param>
		/// <param name="oldContext">The old context.</param>
		protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
		{
			base.OnDocumentContextChanged(newContext, oldContext);

			// The selection handler follows the active context, so selection changes in a document
			// that is no longer active stop updating IsDropDownExport.
			if (oldContext != null)
			{
				oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
			}
			if (newContext != null)
			{
				newContext.SelectionManager.SelectionChanged += OnSelectionChanged;
			}

			if (DocumentContext != null)
			{
				// whole series
				ExportParameters exportParams = new ExportParameters(DocumentContext);
				exportParams.ExportSelection = false;
				exportParams.SpecialDirectoryKey = TelematicsDirectoryKey;
				exportAllMenu.CommandParameter = exportParams;

				// selection only
				exportSelectionMenu.CommandParameter = new ExportParameters(DocumentContext)
				{
					ExportSelection = true,
					SpecialDirectoryKey = TelematicsDirectoryKey
				};

				// the global parameter for both
				ExportParameters exportParameters = new ExportParameters(DocumentContext);
				exportParameters.ExportSelection = false;
				exportParameters.SpecialDirectoryKey = TelematicsDirectoryKey;
				ExportParameters = exportParameters;

				// LoginAsync is async void and not awaited; it logs its own failures, so this
				// method returns before the login finishes.
				LoginAsync();
			}
			else
			{
				ExportParameters = null;
				// Without a document there is nothing to export, so the parameters are cleared and
				// the service session is closed.
				telematicsService.Logout();
			}

			Refresh();
		}

		private async Task LoadProjectsAsync()
		{
			try
			{
				ITelematicsService telematicsService = this.telematicsService;
				UserInfo user = telematicsService.CurrentUser;
				// When no user is logged in, Guid.Empty is passed as the user id.
				Guid userId = user != null ? user.Id : Guid.Empty;
				// project list
				var projectlist = await telematicsService.GetProjectListAsync(userId, CancellationToken.None);

				// The appender clears and refills AvailableProjects inside one using block.
				using (BindableCollectionAppender<ContextMenuItemViewModel> projectListBinding = new BindableCollectionAppender<ContextMenuItemViewModel>(AvailableProjects))
				{
					projectListBinding.Clear();
					projectListBinding.AddRange(projectlist.Select(CreateProjectMenuItem));
				}

				// active project
				ProjectPerspective project = Project;
				// first get whatever is set as project settings for this service
				string projectString = project?.ProjectSettings?.Current?.TelematicsProject;
				// A project with no saved telematics project id clears the selection.
				if (string.IsNullOrWhiteSpace(projectString))
				{
					SelectedProject = null;
					return;
				}

				// A malformed saved id throws here; the catch below logs it, leaving the new list
				// loaded and the selection unchanged.
				Guid projectId = new Guid(projectString);
				// If the saved id is not in the loaded list, FirstOrDefault returns null and the
				// selection is cleared.
				var projectData = projectlist.FirstOrDefault(x => x.Id == projectId);

				// A different project here runs StoreSelectedProject through the setter, so
				// restoring a saved project binds it again.
				SelectedProject = projectData;
			}
			catch (Exception e)
			{
				Logger.Log(LogLevel.Error, e);
			}
		}

		private ContextMenuItemViewModel CreateProjectMenuItem(Project x)
		{
			// The project travels as the item's parameter, and the DelegateCommand passes it to
			// SetSelectedProject when the item is chosen.
			ContextMenuItemViewModel item = new ContextMenuItemViewModel(x.Name, x.Name, new DelegateCommand(SetSelectedProject), x, null);
			item.ImageKey = TelematicsProjectImageKey;
			return item;
		}

		private async void LoginAsync()
		{
			try
			{
				if (settingsGovernor.Current == null)
				{
					return;
				}

				// first get whatever is set as project settings for this service
				string projectString = Project?.Catalog.ProjectReference.Id().ToString() ?? string.Empty;
				Alrinor.Sprout.Dom.INetworkCredentialInfo credentials;

				settingsGovernor.Current.Telematics.ProjectCredentials.TryGetValue(projectString, out credentials);

				// Without stored credentials no login is attempted and the user stays logged out.
				if (credentials != null)
				{
                    await telematicsService.LoginAsync(credentials.User, credentials.GetNetworkCredential().Password, CancellationToken.None);
				}
			}
			catch (Exception e)
			{
				Logger.Log(LogLevel.Error, e);
			}
		}

		private void OnLogout(object obj)
		{
			// The session is closed even when no credentials are stored for the project.
			telematicsService.Logout();

			// remove credentials of current project
			var settings = settingsGovernor.GetWritableSettings();
			string projectString = Project?.Catalog.ProjectReference.Id().ToString() ?? string.Empty;

			// The project list is cleared only when credentials for this project were actually
			// removed.
			if (settings.Telematics.ProjectCredentials.ContainsKey(projectString))
			{
				settings.Telematics.ProjectCredentials.Remove(projectString);

				settingsGovernor.Update(settings);

				AvailableProjects.Clear();
			}
		}

		private void OnPaneStateChanged(object sender, PaneStateChangedEventArgs e)
		{
			// Changes to other panes are ignored; only the telematics pane affects
			// IsTelematicsMainViewActive.
			if (string.Equals(e.PaneKey, TelematicsPaneKey))
			{
				NotifyOfPropertyChange("IsTelematicsMainViewActive");
			}
		}

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Drop-down export is offered only while the current selection contains something
            // exportable.
            IsDropDownExport = SelectionUtils.HasExportableSelection(e);
        }

		private async void OnUserChanged(object sender, EventArgs e)
		{
		    // Projects load before CurrentUser is updated; LoadProjectsAsync reads the user from
		    // the service, not from this property.
		    await LoadProjectsAsync();

		    CurrentUser = sender is ITelematicsService service ? service.CurrentUser?.Name : string.Empty;

		    // Notifications are raised here because the CurrentUser setter raises none itself.
		    NotifyOfPropertyChange("Login");
		    NotifyOfPropertyChange("IsUserLoggedIn");
		}

		private void SetSelectedProject(object argument)
		{
			// An argument that is not a Project yields null and clears the selection.
			SelectedProject = argument as Project;
		}

		private async void StoreSelectedProject()
		{
			var selectedProject = SelectedProject;
			// Clearing the selection leaves the stored project id and tokens untouched.
			if (selectedProject == null)
			{
				return;
			}

			try
			{
				ServiceSettings settings = settingsGovernor.GetWritableSettings();
				// A null Project throws here and is caught by the outer handler, so nothing is
				// stored.
				ProjectSettings projectSettings = Project.ProjectSettings.GetWritableSettings();

				// The id is saved before binding, so it stays persisted even when binding fails.
				projectSettings.TelematicsProject = selectedProject.Id.ToString(IdFormat);
				Project.ProjectSettings.Update(projectSettings);
				try
				{
                    // If binding fails, the token is neither cached in the service nor written to
                    // settings, but the active project below is still set.
                    string integrationToken = await telematicsService.BindProjectAsync(selectedProject.Id, CancellationToken.None);

					telematicsService.IntegrationTokens.AddOrUpdate(selectedProject.Id, integrationToken);
					settings.Telematics.IntegrationTokens.AddOrUpdate(selectedProject.Id.ToString(IdFormat), integrationToken);
					settingsGovernor.Update(settings);
				}
				catch (TelematicsException)
				{
                    Logger.Warn(string.Format(CultureInfo.CurrentCulture, "Binding the Telematics project {0} failed.", selectedProject.Id));
				}
				catch (Exception exception)
				{
					Logger.Error(exception);
				}
				// While the bind was awaited the user may have chosen another project; only a
				// selection that is still current becomes the service's active project, so a late
				// bind cannot override a newer choice.
				if (ReferenceEquals(SelectedProject, selectedProject))
				{
					telematicsService.ActiveProject = selectedProject;
				}
			}
			catch (Exception exception)
			{
				Logger.Log(LogLevel.Error, exception);
			}
		}

		#endregion
	}
}
