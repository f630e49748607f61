using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Converter;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
	/// <summary>
	/// ViewModel for selecting the measurement setup
	/// </summary>
	public class SelectSetupViewModel : WizardPageViewModelBase
	{
		#region fields

		/// <summary>
		/// A single converter instance is kept for the lifetime of the view model.
		/// </summary>

		readonly Dictionary<ITPSInstrumentSetup, NodeViewModel<IDomainItemViewModel>> itemsRegistry;
		readonly List<NodeViewModel<IDomainItemViewModel>> itemsForWizard;
		/// <summary>
		/// Measurements are grouped under a string key, with one list for each key.
		/// </summary>
		readonly Dictionary<string, IList<ITPSInstrumentMeasurement>> measurements;
		private readonly SetsOfAnglesWizardViewModel parent;

		private NodeViewModel<IDomainItemViewModel> currentSetup;
		private bool isAnySetupInSoa;
		private bool isAnySetupSelected;
		private BindableCollection<NodeViewModel<IDomainItemViewModel>> itemsInSoa;
		private string pointsGroupName;
		private NodeViewModel<IDomainItemViewModel> selectedSetup;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectSetupViewModel"/> class.
		/// </summary>
		/// <param name="parent">The SetsOfAnglesWizardViewModel.</param>
		public SelectSetupViewModel(SetsOfAnglesWizardViewModel parent)
		{
			// This maps each instrument setup to its node, so a caller can preselect a setup by
			// passing the domain object.
			this.itemsRegistry = new Dictionary<ITPSInstrumentSetup, NodeViewModel<IDomainItemViewModel>>();
			this.itemsForWizard = new List<NodeViewModel<IDomainItemViewModel>>();
			this.itemsInSoa = new BindableCollection<NodeViewModel<IDomainItemViewModel>>();
			this.measurements = new Dictionary<string, IList<ITPSInstrumentMeasurement>>();
			this.parent = parent;

			// The setups come from the active project at construction time, so setups recorded
			// later will not appear on this page.
			var p = (ProjectPerspective)this.parent.SetsOfAnglesWizardContext.Perspective;
			var items = this.GetSetupsForWizard(p);

			// The list must be filled before SetItemsForNodeViewModel and the station tables run,
			// because both of them work from the wizard items.
			this.itemsForWizard.AddRange(items);
			this.SetItemsForNodeViewModel();
			this.InitializeMeasuredStationTables();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectSetupViewModel"/> class.
		/// </summary>
		/// <param name="parent">The SetsOfAnglesWizardViewModel.</param>
		/// <param name="setup">The ITPSInstrumentSetup.</param>
		public SelectSetupViewModel(SetsOfAnglesWizardViewModel parent, ITPSInstrumentSetup setup)
			: this(parent)
		{
			// Throws KeyNotFoundException if the setup was not registered while the chained
			// constructor ran, so the setup must be one of the setups gathered for the active
			// project.
			this.SelectedSetup = this.itemsRegistry[setup];
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a value indicating whether this instance is the welcome page.
		/// </summary>
		/// <see cref="Alrinor.Sprout.Windows.UserControls.Wizard.WizardPageViewModelBase"/>
		/// <value>
		///   <c>true</c> if this instance is welcome page; otherwise, <c>false</c>.
		/// </value>
		public override bool IsWelcomePage
		{
			// This page always reports itself as the welcome page, so it is treated as the first
			// page of the wizard.
			get { return true; }
		}

		/// <summary>
		/// Gets the page finished state.
		/// </summary>
		/// <value>The page finished state.</value>
		public override bool PageFinished
		{
			get
			{
				// The wizard can only move past this page once at least one setup has been placed
				// in the sets of angles.
				return this.IsAnySetupInSoa;
			}
		}

		/// <summary>
		/// Returns display name which is shown in view model
		/// </summary>
		public override string DisplayName
		{
			get { return "Select Setup"; }
		}

		/// <summary>
		/// Gets the records for wizard view.
		/// </summary>
		/// <value>The items.</value>
		public IList<NodeViewModel<IDomainItemViewModel>> Items
		{
			get
			{
				// This returns the live list rather than a copy, so a change made through it
				// changes what the page holds.
				return this.itemsForWizard;
			}
		}

		/// <summary>
		/// Return currently selected item e.g. InstrumentSetup or Job
		/// </summary>
		public NodeViewModel<IDomainItemViewModel> CurrentSetup
		{
			get
			{
				return this.currentSetup;
			}
			set
			{
				this.currentSetup = value;
				// The property name strings must match the property names exactly, or bound views
				// will not refresh.
				this.NotifyOfPropertyChange("CurrentSetup");
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has any setup in Soa.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has any setup in Soa; otherwise, <c>false</c>.
		/// </value>
		public bool IsAnySetupInSoa
		{
			get
			{
				return this.isAnySetupInSoa;
			}
			set
			{
				this.isAnySetupInSoa = value;
				// PageFinished reads this flag, but only a change notice for IsAnySetupInSoa is
				// raised here.
				this.NotifyOfPropertyChange("IsAnySetupInSoa");
			}
		}

		/// <summary>
		/// Is any setup selected
		/// </summary>
		public bool IsAnySetupSelected
		{
			get
			{
				return this.isAnySetupSelected;
			}
			set
			{
				this.isAnySetupSelected = value;
				this.NotifyOfPropertyChange("IsAnySetupSelected");
			}
		}

		/// <summary>
		/// Gets the items in SOA.
		/// </summary>
		/// <see cref="Caliburn.Micro.BindableCollection{T}"/>
		/// <value>The items in SOA.</value>
		public BindableCollection<NodeViewModel<IDomainItemViewModel>> ItemsInSoa
		{
			get
			{
				// The collection is created once and never replaced, so bindings to it stay valid
				// while items are added or removed.
				return this.itemsInSoa;
			}
		}

		/// <summary>
		/// Gets or sets the name of the points group.
		/// </summary>
		/// <value>
		/// The name of the points group.
		/// </value>
		public string PointsGroupName
		{
			get
			{
				return this.pointsGroupName;
			}
			set
			{
				this.pointsGroupName = value;
				this.NotifyOfPropertyChange("PointsGroupName");
			}
		}

		/// <summary>
		/// Gets or sets the selected setup.
		/// </summary>
		public NodeViewModel<IDomainItemViewModel> SelectedSetup
		{
			get
			{
				return this.selectedSetup;
			}
			set
			{
				this.selectedSetup = value;
				// Setting this from the two-argument constructor raises the change notice before
				// any view is attached.
				this.NotifyOfPropertyChange("SelectedSetup");
			}
		}


		/// <summary>
		/// The dictionary itself is exposed to the assembly, so the caller shares the same instance
		/// and sees later changes.
		/// </summary>
		internal Dictionary<string, IList<ITPSInstrumentMeasurement>> Measurements
		{
			get
			{
				return this.measurements;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Called when adding a measurements to the Soa.
		/// </summary>
		public void OnAddToSoa()
		{
		}

		/// <summary>
		/// Called on a key down event from Soa.
		/// </summary>
		/// <param name="o">The key event argument object.</param>
		public void OnKeyDownFromSoa(object o)
		{
		}

		/// <summary>
		/// Called on a key down event to the Soa.
		/// </summary>
		/// <param name="o">The key event argument object.</param>
		public void OnKeyDownToSoa(object o)
		{
		}

		/// <summary>
		/// Called when removing a measurements from the Soa.
		/// </summary>
		public void OnRemoveFromSoa()
		{
		}

		#endregion

		#region Private methods

		private static int GetAllBackSightMeasurements(IEnumerable<ITPSInstrumentMeasurement> measurements)
		{
			return 0;
		}

		private void InitializeMeasuredStationTables()
		{
		}

		/// <summary>
		/// Gets setups for wizard.
		/// </summary>
		/// <param name="project">The active project.</param>
		/// <returns></returns>
		private List<NodeViewModel<IDomainItemViewModel>> GetSetupsForWizard(ProjectPerspective project)
		{
			return new List<NodeViewModel<IDomainItemViewModel>>();
		}

		private void SetItemsForNodeViewModel()
		{
		}

		private static bool CanAddToSoa(object o)
		{
			return true;
		}
		
		//When the node view model are created, their date is the date when their view model is created
		//Therefore, we must update the date to the date on the measurements
		private static DateTime GetNodeViewModelDate(NodeViewModel<IDomainItemViewModel> item)
		{
			return default(DateTime);
		}
		#endregion
	}
}
