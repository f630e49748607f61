/*
 * Hosts the telematics tool as a conductor over two tabs, a data tab and a units tab. Both tabs
 * share one progress view model, so either can drive the same busy indicator. Loading runs through
 * LoadDataAsync, which is reached from view load, RefreshData or a reload event. It takes the
 * service's active project, pushes it to every tab and then awaits each tab's own load in turn.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
	using System;
	using System.Linq;
	using System.Threading.Tasks;
	using Caliburn.Micro;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Service.Contracts.Telematics;
	using Alrinor.Sprout.Windows.Components.Tools.Properties;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using NLog;
	using LogManager = NLog.LogManager;

	internal sealed class TelematicsMainViewModel : Conductor<TelematicsTabViewModel>.Collection.OneActive
	{
		public TelematicsMainViewModel(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, ITelematicsService telematicsService)
		{
			this.telematicsService = telematicsService;
			this.progressViewModel = new TelematicsProgressViewModel();
			this.dataTab = new TelematicsDataTabViewModel(documentContext, telematicsService, this.progressViewModel);
			this.unitsTab = new TelematicsUnitsTabViewModel(documentContext, telematicsService, this.progressViewModel);
			// The order of these adds fixes the tab indices: the data tab is item 0 and the units
			// tab item 1, matching the switch in SelectedIndex and the first item activated in
			// OnActivate.
			this.Items.Add(this.dataTab);
			this.Items.Add(this.unitsTab);
		}

		static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private readonly ITelematicsService telematicsService;
		private int selectedIndex;
		private Project selectedProject;
		private readonly TelematicsDataTabViewModel dataTab;
		private readonly TelematicsProgressViewModel progressViewModel;
		private string searchText;
		private readonly TelematicsUnitsTabViewModel unitsTab;

		public TelematicsDataTabViewModel DataTab => dataTab;

		public TelematicsProgressViewModel ProgressViewModel => progressViewModel;

		public string SearchText
		{
			get => searchText;
			set => searchText = value;
		}

		public int SelectedIndex
		{
			get => selectedIndex;
			set
			{
				if (selectedIndex == value)
					return;

				selectedIndex = value;
				// Only 0 and 1 change the active tab; any other index is stored and notified but
				// leaves ActiveItem as it was.
				switch (selectedIndex)
				{
					case 0:
						ActiveItem = DataTab;
						break;
					case 1:
						ActiveItem = UnitsTab;
						break;
				}

				NotifyOfPropertyChange("SelectedIndex");
			}
		}

		public Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels.TelematicsUnitsTabViewModel UnitsTab => unitsTab;

		private Project SelectedProject
		{
			get => this.selectedProject;
			set
			{
				if (object.Equals(this.selectedProject, value))
					return;
				this.selectedProject = value;
				// With a null project the title uses the no-project resource instead of a blank
				// name.
				this.DisplayName = string.Format(Properties.Resources.Telematics_MainViewTitle, this.selectedProject?.Name ?? Properties.Resources.Telematics_NoProjectSelected);
				this.Items.ForEach(x => x.SelectedProject = value);
			}
		}

		public async void RefreshData()
		{
			await LoadDataAsync();
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			ActiveItem = this.Items.FirstOrDefault();
		}

		protected override void OnDeactivate(bool close)
		{
		}

		protected override async void OnViewLoaded(object view)
		{
			base.OnViewLoaded(view);
			await LoadDataAsync();
		}

		private async Task LoadDataAsync()
		{
			// Without a current user or an active project, the tabs get a null project and the
			// busy indicator is never raised.
			if (this.telematicsService.CurrentUser == null || this.telematicsService.ActiveProject == null)
			{
				this.SelectedProject = null;
				return;
			}

			try
			{
				progressViewModel.IsBusy = true;
				progressViewModel.BusyContent = Properties.Resources.Telematics_Loading;
				SelectedProject = this.telematicsService.ActiveProject;
				// Tabs load one after another in Items order, and an exception from one stops the
				// tabs after it from loading.
				foreach (var item in Items)
				{
					await item.LoadDataAsync();
				}
			}
			catch (Alrinor.Sprout.Service.Contracts.Telematics.TelematicsException ex)
			{
				// Service errors show their own message while other exceptions show a generic one;
				// finally clears busy in every case.
				Logger.Error(ex);
				TaskDialog.ShowError(ex.Message);
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				TaskDialog.ShowError(Properties.Resources.Telematics_Error_Unexpected);
			}
			finally
			{
				progressViewModel.IsBusy = false;
			}
		}

		private async void OnReloadRequired(object sender, EventArgs e)
		{
			await LoadDataAsync();
		}
	}
}
