using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Alrinor.Sprout.Windows.Components.Backstage.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
	public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
	{
		#region Constructors and Destructors

		#region Public Methods and Operators

		public NewProjectViewModel()
		{
			// Created and added before the session check, so the details screen is already a child
			// item of this conductor even when construction then throws.
			ProjectDetails = new ProjectInformationViewModel(true, false);
			this.Items.Add(ProjectDetails);
			activeSession = SessionManager.Instance.ActiveSession;

			// A new project cannot be set up without an active session, so construction fails here
			// instead of leaving a half-built screen.
			if (this.activeSession == null)
			{
				throw new ActiveSessionRequiredException();
			}

			coordinatSystemsLoaded = new ManualResetEventSlim();
			// Subscribing registers this instance with the event aggregator, so it receives
			// GlobalCatalogChangedEventArgs from then on.
			Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

			DeleteProjectTemplateCommand = new DelegateCommand(DeleteProjectTemplateExecute, CanDeleteProjectTemplate);
			MoveProjectTemplateToRecycleBinCommand = new DelegateCommand(DeleteProjectTemplateToRecycleBinExecute, CanDeleteProjectTemplate);

			// The field is set directly so no change notification goes out while the list is being
			// filled. Only the property setter below notifies, when loading ends.
			this.isLoadingProjectTemplates = true;

			// Only templates whose project type is a measurement project are offered. Other global
			// templates from the session are dropped here.
#if OTHER_DOMAIN_VERSION
			this.ProjectTemplates.AddRange(from p in
															   activeSession.ResolveGlobalMany<ProjectSettingsTemplate>()
										   where p.ProjectType.IsMeasurementProject()
										   select new ProjectTemplateViewModel(p));
#endif

			this.IsLoadingProjectTemplates = false;

			// Runs once with null arguments to set the initial default-template state. Later
			// changes arrive through SettingTemplatesChanged, which is subscribed on the next
			// line.
#if OTHER_DOMAIN_VERSION
			RefreshDefaultSettingsTemplateState(null, null);
#endif
			Alrinor.Sprout.Workspace.Project.ProjectSettingsTemplateManager.Instance.ProjectSettingsTemplatesChanged += OnSettingsTemplatesChanged;
		}
		#endregion

		#endregion

		#region Fields

		private static readonly Logger Logger = NLog.LogManager.GetLogger(nameof(NewProjectViewModel));

		/// <summary>
		/// Static fields are read once per type load and shared by all instances. A change to the
		/// current user afterwards is not picked up.
		/// </summary>
		private static string currentUserEmail = HardwareInventory.CurrentUserEmail;

		private static string currentUserName = HardwareInventory.CurrentUserName;

		/// <summary>
		/// Only digits are kept, so a value such as "+1 (555) 010-2030" is stored as "15550102030".
		/// </summary>
		private static string currentUserPhoneNumber = StringExtensions.RemoveNonDigitCharacters(HardwareInventory.CurrentUserPhoneNumber);

		private readonly Session activeSession;

		private readonly ManualResetEventSlim coordinatSystemsLoaded;

		private IList<UnitViewModel<AngularUnit>> angularUnits;

		private IList<UnitViewModel<AreaUnit>> areaUnits;

		private IList<EnumValue> coordinateOrders;

		private IList<UnitViewModel<LinearUnit>> distanceUnits;

		private bool isDefaultTemplate;

		private bool isLoadingProjectTemplates;

		private IList<UnitViewModel<AngularUnit>> latLongUnits;

		private IList<UnitViewModel<LinearUnit>> linearUnits;

		private ProjectSettings newProjectSettings;

		private ProjectSettingsTemplate newProjectTemplate;

		private IList<UnitViewModel<PressureUnit>> pressureUnits;

		private string projectTemplatesLocation;

		private bool reverseEasting;

		private bool reverseNorthing;

		private UnitViewModel<AngularUnit> selectedAngularUnit;

		private UnitViewModel<AreaUnit> selectedAreaUnit;

		private Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder selectedCoordinateOrder;

		private TransformationSetGridViewModel selectedCoordinateSystem;

		private UnitViewModel<SlopeUnit> selectedGradeUnit;

		private UnitViewModel<AngularUnit> selectedLatLongUnit;

		private UnitViewModel<LinearUnit> selectedLinearUnit;

		private UnitViewModel<PressureUnit> selectedPressureUnit;

		private ProjectLocationViewModel selectedProjectLocation;

		private ProjectTemplateViewModel selectedProjectTemplate;

		private UnitViewModel<SlopeUnit> selectedSlopeUnit;

		private UnitViewModel<TemperatureUnit> selectedTemperatureUnit;

		private UnitViewModel<VolumeUnit> selectedVolumeUnit;

		private bool showLocalCartesian;

		private bool showLocalGeodetic;

		private bool showWGS84Cartesian;

		private bool showWGS84Geodetic;

		private IList<UnitViewModel<SlopeUnit>> slopeUnits;

		private IList<UnitViewModel<TemperatureUnit>> temperatureUnits;

		private bool useFileSystemLocation = true;

		private IList<UnitViewModel<VolumeUnit>> volumeUnits;

		#endregion

		#region Public Properties

		public IList<UnitViewModel<AngularUnit>> AngularUnits
		{
			get
			{
				// Lazily cached on first read, so every later read returns the same list instance.
				return angularUnits ?? (angularUnits = UnitViewModel.AngularUnits);
			}
		}

		public IList<UnitViewModel<AreaUnit>> AreaUnits
		{
			get
			{
				return areaUnits ?? (areaUnits = UnitViewModel.AreaUnits);
			}
		}

		/// <summary>
		/// Creation needs no validation errors in either mode. The existence checks apply only when
		/// saving to the file system; for a server location they are skipped.
		/// </summary>
		public bool CanCreateNewProject
		{
			get
			{
				// In folder-structure mode the target directory must not already exist, and the
				// file name is not checked.
				if (ProjectDetails.IsCreateFolderStructureActive)
				{
					return (!UseFileSystemLocation || !System.IO.Directory.Exists(NewProjectDirectoryFullName)) && !ProjectDetails.ValidationContext.HasValidationErrors();
				}

				// Without a folder structure, a file name is required and the file must not
				// already exist, so an existing project is never overwritten from here.
				return !string.IsNullOrEmpty(NewProjectFileFullName) && (!UseFileSystemLocation || !System.IO.File.Exists(NewProjectFileFullName)) && !ProjectDetails.ValidationContext.HasValidationErrors();
			}
		}

		public bool CanEditCategories
		{
			get
			{
				return (Alrinor.Sprout.Dom.Persistence.Settings.CoordinateDisplay)CoordinateDisplay.Value == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateDisplay.Category;
			}
		}

		public EnumViewModel CoordinateDisplay { get; private set; }

		public IList<EnumValue> CoordinateOrders
		{
			get
			{
				// Reads the public static fields of CoordinateOrder by reflection, so every
				// defined order appears in declaration order. The list is built on first read and
				// cached.
				return coordinateOrders ?? (coordinateOrders = (from @field in typeof (Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
										select @field.GetValue(null) into methodOrder
										select new EnumValue(methodOrder)).Select(p => p).ToList<EnumValue>());
			}
		}

		public BindableCollection<TransformationSetGridViewModel> CoordinateSystems { get; private set; }

		public ICommand MoveProjectTemplateToRecycleBinCommand { get; }

		public ICommand DeleteProjectTemplateCommand { get; }

		public IList<UnitViewModel<LinearUnit>> DistanceUnits
		{
			get
			{
				// Filled from the same source as LinearUnits but cached in its own field, so the
				// two lists are kept separately.
				return distanceUnits ?? (distanceUnits = UnitViewModel.LinearUnits);
			}
		}

		public bool HasPublicServerLocation
		{
			get
			{
				// False when no location is selected. Otherwise the result depends on whether the
				// selected location is a web location.
				return (this.SelectedProjectLocation != null) && IsWebLocation(this.SelectedProjectLocation);
			}
		}

		public bool HasServerLocation
		{
			get
			{
				// True as soon as at least one project location is listed.
				return this.ProjectLocations.Count > 0;
			}
		}

		public bool IsLoadingProjectTemplates
		{
			get
			{
				return this.isLoadingProjectTemplates;
			}
			set
			{
				// Repeating the same value raises no notification.
				if (this.isLoadingProjectTemplates == value)
				{
					return;
				}

				this.isLoadingProjectTemplates = value;
				this.NotifyOfPropertyChange("IsLoadingProjectTemplates");
			}
		}

		public IList<UnitViewModel<AngularUnit>> LatLongUnits
		{
			get
			{
				return latLongUnits ?? (latLongUnits = UnitViewModel.LatLongUnits);
			}
		}

		public IList<UnitViewModel<LinearUnit>> LinearUnits
		{
			get
			{
				return linearUnits ?? (linearUnits = UnitViewModel.LinearUnits);
			}
		}
		public IList<UnitViewModel<PressureUnit>> PressureUnits
		{
			get
			{
				return pressureUnits ?? (pressureUnits = UnitViewModel.PressureUnits);
			}
		}

		public ProjectInformationViewModel ProjectDetails { get; }

		public BindableCollection<ProjectLocationViewModel> ProjectLocations { get; } = new BindableCollection<ProjectLocationViewModel>();
		public BindableCollection<ProjectTemplateViewModel> ProjectTemplates { get; } = new BindableCollection<ProjectTemplateViewModel>();
		public string ProjectTemplatesLocation
		{
			get
			{
				return this.projectTemplatesLocation;
			}
			set
			{
				// Ordinal comparison, so two paths that differ only in case count as a change.
				if (string.Equals(this.projectTemplatesLocation, value))
				{
					return;
				}

				this.projectTemplatesLocation = value;
				this.NotifyOfPropertyChange("ProjectTemplatesLocation");
			}
		}

		public ICommand RemoveServerLocationCommand { get; private set; }

		public bool ReverseEasting
		{
			get
			{
				return this.reverseEasting;
			}
			set
			{
				if (this.reverseEasting == value)
				{
					return;
				}

				this.reverseEasting = value;
				this.NotifyOfPropertyChange(() => this.ReverseEasting);
			}
		}

		public bool ReverseNorthing
		{
			get
			{
				return this.reverseNorthing;
			}
			set
			{
				if (this.reverseNorthing == value)
				{
					return;
				}

				this.reverseNorthing = value;
				this.NotifyOfPropertyChange(() => this.ReverseNorthing);
			}
		}

		public UnitViewModel<AngularUnit> SelectedAngularUnit
		{
			get
			{
				return this.selectedAngularUnit;
			}
			set
			{
				// Each Selected* setter compares with Equals before assigning, so binding the same
				// item again raises no PropertyChanged.
				if (Equals(this.selectedAngularUnit, value))
				{
					return;
				}

				this.selectedAngularUnit = value;
				this.NotifyOfPropertyChange("SelectedAngularUnit");
			}
		}

		public UnitViewModel<AreaUnit> SelectedAreaUnit
		{
			get
			{
				return this.selectedAreaUnit;
			}
			set
			{
				if (Equals(value, this.selectedAreaUnit))
				{
					return;
				}

				this.selectedAreaUnit = value;
				this.NotifyOfPropertyChange("SelectedAreaUnit");
			}
		}

		public Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder SelectedCoordinateOrder
		{
			get
			{
				return this.selectedCoordinateOrder;
			}
			set
			{
				if (value == this.selectedCoordinateOrder)
				{
					return;
				}

				this.selectedCoordinateOrder = value;
				this.NotifyOfPropertyChange(nameof(this.SelectedCoordinateOrder));
			}
		}

		public TransformationSetGridViewModel SelectedCoordinateSystem
		{
			get
			{
				return this.selectedCoordinateSystem;
			}
			set
			{
				if (Equals(this.selectedCoordinateSystem, value))
				{
					return;
				}
				this.selectedCoordinateSystem = value;
				this.NotifyOfPropertyChange("SelectedCoordinateSystem");
			}
		}

		public UnitViewModel<SlopeUnit> SelectedGradeUnit
		{
			get
			{
				return this.selectedGradeUnit;
			}
			set
			{
				if (Equals(this.selectedGradeUnit, value))
				{
					return;
				}

				this.selectedGradeUnit = value;
				this.NotifyOfPropertyChange("SelectedGradeUnit");
			}
		}

		public UnitViewModel<AngularUnit> SelectedLatLongUnit
		{
			get
			{
				return this.selectedLatLongUnit;
			}
			set
			{
				if (Equals(value, this.selectedLatLongUnit))
				{
					return;
				}

				this.selectedLatLongUnit = value;
				this.NotifyOfPropertyChange("SelectedLatLongUnit");
			}
		}

		public UnitViewModel<LinearUnit> SelectedLinearUnit
		{
			get
			{
				return this.selectedLinearUnit;
			}
			set
			{
				if (Equals(value, this.selectedLinearUnit))
				{
					return;
				}

				this.selectedLinearUnit = value;
				this.NotifyOfPropertyChange("SelectedLinearUnit");
			}
		}

		public UnitViewModel<PressureUnit> SelectedPressureUnit
		{
			get
			{
				return this.selectedPressureUnit;
			}
			set
			{
				if (Equals(value, this.selectedPressureUnit))
				{
					return;
				}

				this.selectedPressureUnit = value;
				this.NotifyOfPropertyChange("SelectedPressureUnit");
			}
		}

		public ProjectLocationViewModel SelectedProjectLocation
		{
			get
			{
				return this.selectedProjectLocation;
			}
			set
			{
				// Reference comparison, so only a different instance counts as a new selection.
				if (value == this.selectedProjectLocation)
				{
					return;
				}

				this.selectedProjectLocation = value;
				this.NotifyOfPropertyChange("SelectedProjectLocation");

				if (this.selectedProjectLocation != null)
				{
					// Choosing a location sets the project path from it and switches on
					// folder-structure mode, so CanCreateNewProject then checks the directory
					// instead of the file.
					this.ProjectDetails.ProjectLocation = this.selectedProjectLocation.FileSystemLocation;
					this.ProjectDetails.IsCreateFolderStructureActive = true;
				}
				else
				{
					// Clearing the selection leaves the previous path and mode in ProjectDetails
					// and only refreshes bindings to it.
					this.NotifyOfPropertyChange("ProjectDetails");
				}
			}
		}
		#endregion
	}
}
