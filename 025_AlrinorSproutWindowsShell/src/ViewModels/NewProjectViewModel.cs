/*
 * View model for a new-project form. The constructor reads the stored project settings, builds a
 * choice list for each unit kind and preselects the stored units. It then restores the last
 * project's name, time, location and master coordinate system, and picks a starting template. Unit
 * setters push each change either to the master coordinate system view model or to
 * QueryingDialogService. OnActivateInBackstage checks the form, wraps the choices in a
 * ProjectDefinition inside a SelectionResult, and publishes it through the event aggregator. It
 * then records the choices in ApplicationSettings, with a global creation flag raised only while
 * that runs.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using MessageBox = System.Windows.MessageBox;
using Screen = Caliburn.Micro.Screen;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// Caliburn Screen whose public properties and parameterless void methods are bound by the
    /// view. Can-prefixed properties act as guards for the methods of the same name.
    /// </summary>
    public sealed class NewProjectViewModel : Screen
    {
        private static readonly NLog.Logger logger = ApplicationLogger.Logger;
        /// <summary>
        /// Read by InitializeTemplateChoices as a preferred template name, matched ignoring case.
        /// When null or empty, the first template containing "default" is chosen instead.
        /// </summary>
        private static string newProjectTemplateName;
        /// <summary>
        /// Preferred global template name for InitializeTemplateChoices. When it matches, it
        /// overrides the normal template choice.
        /// </summary>
        private static string newProjectGlobalTemplateName;
        /// <summary>
        /// When set, InitializeTemplateChoices copies it into the project details' Source.
        /// </summary>
        private static string newProjectSourceDescription;

        /// <summary>
        /// Starts empty and is shared by reference with the master coordinate system view model
        /// through EditableCoordinateSystems. SelectedCoordinateSystemInfo searches whatever
        /// entries it holds at the time.
        /// </summary>
        private readonly Dictionary<string, TransformationSetGridViewModel> coordinateSystemInfos;
        /// <summary>
        /// Global transformation set captured once at construction. SelectedCoordinateSystemInfo
        /// falls back to it when the master view model's current set is null.
        /// </summary>
        private readonly ITransformationSet globalTransformationSet;
        private readonly IFileWindowService fileWindowService;
        private readonly MasterCoordinateSystemViewModel masterCoordinateSystemViewModel;
        private readonly ProjectInformationViewModel projectInformationViewModel;
        private readonly ReadOnlyCollection<string> templates;
        private IList<UnitViewModel<AngularUnit>> angularUnits;
        private IList<UnitViewModel<AreaUnit>> areaUnits;
        private IList<EnumValue> coordinateOrders;
        private IList<UnitViewModel<LinearUnit>> distanceUnits;
        private IList<UnitViewModel<AngularUnit>> latLongUnits;
        private IList<UnitViewModel<LinearUnit>> linearUnits;
        /// <summary>
        /// Backing store for ProjectLocation and the source of the output code table name, loaded
        /// from the root file storage section.
        /// </summary>
        private ProjectSettings projectSettings;
        private IList<UnitViewModel<PressureUnit>> pressureUnits;
        private UnitViewModel<AngularUnit> selectedAngularUnit;
        private UnitViewModel<AreaUnit> selectedAreaUnit;
        private CoordinateOrder selectedCoordinateOrder;
        private UnitViewModel<AngularUnit> selectedLatLongUnit;
        private UnitViewModel<LinearUnit> selectedLinearUnit;
        private UnitViewModel<PressureUnit> selectedPressureUnit;
        private UnitViewModel<TemperatureUnit> selectedTemperatureUnit;
        private string selectedTemplate;
        private UnitViewModel<VolumeUnit> selectedVolumeUnit;
        private bool shared;
        private IList<UnitViewModel<TemperatureUnit>> temperatureUnits;
        private IList<UnitViewModel<VolumeUnit>> volumeUnits;

        public NewProjectViewModel()
        {
            DisplayName = RS.NewProject.Key;

            coordinateSystemInfos = new Dictionary<string, TransformationSetGridViewModel>();

            // Must be loaded before the unit preselection below, which reads its stored units and
            // coordinate order.
            projectSettings = FileStorage.Root.ReadSection<ProjectSettings>(ProjectSettings.SectionName);

            fileWindowService = new FileWindowService(this, this);

            masterCoordinateSystemViewModel = new MasterCoordinateSystemViewModel();
            // Adds the same dictionary instance, so later entries are seen here and in the master
            // view model alike.
            masterCoordinateSystemViewModel.EditableCoordinateSystems.Add(coordinateSystemInfos);
            // Any master property change re-raises SelectedCoordinateSystemInfo, because that
            // value is derived from the master's selection and transformation set.
            masterCoordinateSystemViewModel.PropertyChanged += masterCoordinateSystem_PropertyChanged;

            globalTransformationSet = masterCoordinateSystemViewModel.GlobalTransformationSet;

            projectInformationViewModel = new ProjectInformationViewModel();
            projectInformationViewModel.PropertyChanged += property_Changed;

            angularUnits = UnitViewModel<AngularUnit>.CreateAll();
            areaUnits = UnitViewModel<AreaUnit>.CreateAll();
            distanceUnits = UnitViewModel<LinearUnit>.CreateAll();
            latLongUnits = UnitViewModel<AngularUnit>.CreateAll();
            linearUnits = UnitViewModel<LinearUnit>.CreateAll();
            pressureUnits = UnitViewModel<PressureUnit>.CreateAll();
            temperatureUnits = UnitViewModel<TemperatureUnit>.CreateAll();
            volumeUnits = UnitViewModel<VolumeUnit>.CreateAll();

            // Builds one EnumValue per public static field of CoordinateOrder, which for an enum
            // means one per member.
            coordinateOrders = typeof(CoordinateOrder).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetValue(null))
                .Select(o => new EnumValue(o))
                .ToList();

            // These assignments go to the fields directly and bypass the setters. So the master
            // view model and QueryingDialogService are not updated and no change notice is raised.
            // If a stored unit is missing from its list, FirstOrDefault leaves that selection
            // null.
            selectedAngularUnit = angularUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.AngularUnit));
            selectedAreaUnit = areaUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.AreaUnit));
            selectedLinearUnit = linearUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.LinearUnit));
            selectedLatLongUnit = latLongUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.LatLongUnit));
            selectedCoordinateOrder = projectSettings.CoordinateOrder;
            selectedPressureUnit = pressureUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.PressureUnit));
            selectedTemperatureUnit = temperatureUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.TemperatureUnit));
            selectedVolumeUnit = volumeUnits.FirstOrDefault(u => Equals(u.Unit, projectSettings.VolumeUnit));

            templates = new ReadOnlyCollection<string>(ApplicationSettings.ProjectTemplates.ToList());

            // Must run last: it reads templates and the master view model's coordinate systems,
            // and writes ProjectLocation into projectSettings.
            InitializeTemplateChoices();
        }

        public IList<UnitViewModel<AngularUnit>> AngularUnits => angularUnits;

        public IList<UnitViewModel<AreaUnit>> AreaUnits => areaUnits;

        /// <summary>
        /// Always true. property_Changed still re-raises it on every project-details change, so the
        /// view re-queries the BrowseFolder guard.
        /// </summary>
        public bool CanBrowseFolder => true;
        public bool CanCreateLocalDisc => true;

        public IList<EnumValue> CoordinateOrders => coordinateOrders;

        public IList<UnitViewModel<LinearUnit>> DistanceUnits => distanceUnits;

        public IList<UnitViewModel<AngularUnit>> LatLongUnits => latLongUnits;

        public IList<UnitViewModel<LinearUnit>> LinearUnits => linearUnits;

        public MasterCoordinateSystemViewModel MasterCoordinateSystemViewModel => masterCoordinateSystemViewModel;

        public IList<UnitViewModel<PressureUnit>> PressureUnits => pressureUnits;

        public ProjectInformationViewModel ProjectDetails => projectInformationViewModel;

        /// <summary>
        /// Reads and writes projectSettings directly. There is no equality check, so every set
        /// raises a change notice.
        /// </summary>
        public string ProjectLocation
        {
            get { return projectSettings.ProjectLocation; }
            set
            {
                projectSettings.ProjectLocation = value;

                NotifyOfPropertyChange(() => ProjectLocation);
            }
        }

        public UnitViewModel<AngularUnit> SelectedAngularUnit
        {
            get { return selectedAngularUnit; }
            set
            {
                if (!Equals(selectedAngularUnit, value))
                {
                    selectedAngularUnit = value;

                    // Forwards the chosen angular unit to the master view model as its geographic
                    // unit.
                    masterCoordinateSystemViewModel.GeographicUnit = value;

                    NotifyOfPropertyChange(() => SelectedAngularUnit);
                }
            }
        }

        public UnitViewModel<AreaUnit> SelectedAreaUnit
        {
            get { return selectedAreaUnit; }
            set
            {
                if (!Equals(selectedAreaUnit, value))
                {
                    selectedAreaUnit = value;

                    // The value must be non-null, because its Unit is read right after the field
                    // is assigned. The same holds for the lat/long, pressure, temperature and
                    // volume setters.
                    QueryingDialogService.LastChosenAreaUnit = selectedAreaUnit.Unit;

                    NotifyOfPropertyChange(() => SelectedAreaUnit);
                }
            }
        }

        public CoordinateOrder SelectedCoordinateOrder
        {
            get { return selectedCoordinateOrder; }
            set
            {
                if (!Equals(selectedCoordinateOrder, value))
                {
                    selectedCoordinateOrder = value;

                    NotifyOfPropertyChange(() => SelectedCoordinateOrder);
                }
            }
        }

        /// <summary>
        /// Computed on each read and never stored. It returns null when neither the master's
        /// current global transformation set nor the one captured at construction exists.
        /// </summary>
        public TransformationSetGridViewModel SelectedCoordinateSystemInfo
        {
            get
            {
                var selectedGlobalTransformationSet = masterCoordinateSystemViewModel.GlobalTransformationSet ?? globalTransformationSet;

                if (selectedGlobalTransformationSet == null)
                {
                    return null;
                }

                // Takes the first dictionary entry that is not the selected master and not named
                // like the output code table. Its geoid must also match the global set on both
                // IsGlobal and IsHeightOnly.
                return coordinateSystemInfos.Where(r =>
                    !Equals(r.Value, masterCoordinateSystemViewModel.SelectedMaster) &&
                    !r.Value.Name.Equals(OutputCodeTableName) &&
                    r.Value.Geoid.IsGlobal == selectedGlobalTransformationSet.IsGlobal &&
                    r.Value.Geoid.IsHeightOnly == selectedGlobalTransformationSet.IsHeightOnly)
                    .Select(kvp => kvp.Value)
                    .FirstOrDefault();
            }
        }

        public UnitViewModel<AngularUnit> SelectedLatLongUnit
        {
            get { return selectedLatLongUnit; }
            set
            {
                if (!Equals(selectedLatLongUnit, value))
                {
                    selectedLatLongUnit = value;

                    QueryingDialogService.LastChosenLatLonUnit = selectedLatLongUnit.Unit;

                    NotifyOfPropertyChange(() => SelectedLatLongUnit);
                }
            }
        }

        public UnitViewModel<LinearUnit> SelectedLinearUnit
        {
            get { return selectedLinearUnit; }
            set
            {
                if (!Equals(selectedLinearUnit, value))
                {
                    selectedLinearUnit = value;

                    // Forwards the linear unit to the master view model.
                    masterCoordinateSystemViewModel.LinearUnit = value;

                    NotifyOfPropertyChange(() => SelectedLinearUnit);
                }
            }
        }

        public UnitViewModel<PressureUnit> SelectedPressureUnit
        {
            get { return selectedPressureUnit; }
            set
            {
                if (!Equals(selectedPressureUnit, value))
                {
                    selectedPressureUnit = value;

                    QueryingDialogService.LastChosenPressureUnit = selectedPressureUnit.Unit;

                    NotifyOfPropertyChange(() => SelectedPressureUnit);
                }
            }
        }

        public UnitViewModel<TemperatureUnit> SelectedTemperatureUnit
        {
            get { return selectedTemperatureUnit; }
            set
            {
                if (!Equals(selectedTemperatureUnit, value))
                {
                    selectedTemperatureUnit = value;

                    QueryingDialogService.LastChosenTemperatureUnit = selectedTemperatureUnit.Unit;

                    NotifyOfPropertyChange(() => SelectedTemperatureUnit);
                }
            }
        }

        /// <summary>
        /// Holds either a template name from Templates or a full file path picked in
        /// CreateLocalDisc. A dot in the value is what later tells a file template from a global
        /// one.
        /// </summary>
        public string SelectedTemplate
        {
            get { return selectedTemplate; }
            set
            {
                if (selectedTemplate != value)
                {
                    selectedTemplate = value;

                    NotifyOfPropertyChange(() => SelectedTemplate);
                }
            }
        }

        public UnitViewModel<VolumeUnit> SelectedVolumeUnit
        {
            get { return selectedVolumeUnit; }
            set
            {
                if (!Equals(selectedVolumeUnit, value))
                {
                    selectedVolumeUnit = value;

                    QueryingDialogService.LastChosenVolumeUnit = selectedVolumeUnit.Unit;

                    NotifyOfPropertyChange(() => SelectedVolumeUnit);
                }
            }
        }

        public bool Shared
        {
            get { return shared; }
            set
            {
                if (shared != value)
                {
                    shared = value;

                    NotifyOfPropertyChange(() => Shared);
                }
            }
        }

        public IList<UnitViewModel<TemperatureUnit>> TemperatureUnits => temperatureUnits;

        public ReadOnlyCollection<string> Templates => templates;

        public IList<UnitViewModel<VolumeUnit>> VolumeUnits => volumeUnits;

        private string OutputCodeTableName => projectSettings.OutputCodeTableName;

        /// <summary>
        /// The folder picker starts at ProjectLocation, else the last opened directory, else an
        /// empty path. Cancelling leaves ProjectLocation unchanged.
        /// </summary>
        public void BrowseFolder()
        {
            var dialog = new FolderBrowserDialog
            {
                SelectedPath = ProjectLocation ?? ApplicationSettings.LastOpenDirectory ?? string.Empty
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ProjectLocation = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// File picker limited to .ee and .cee templates. On success the chosen path becomes the
        /// template and creation is attempted at once. On failure or cancel nothing else happens.
        /// </summary>
        public void CreateLocalDisc()
        {
            var loadResult = fileWindowService.BrowseOpenFile(
                () => new OpenFileDialog
                {
                    Filter = "Templates (*.ee;*.cee)|*.ee;*.cee",
                    FileName = ApplicationSettings.LastOpenFileName ?? string.Empty
                });

            if (loadResult.IsSuccess)
            {
                SelectedTemplate = loadResult.FileName;
                OnActivateInBackstage();
            }
        }

        /// <summary>
        /// Publishes a project creation request, or shows a message and returns when the form is
        /// incomplete or no template is set.
        /// </summary>
        internal void OnActivateInBackstage()
        {
            try
            {
                // Classification example: "C:\t\site.ee" contains a dot, so it is a Template. A
                // name like "Standard" has no dot, so it is a GlobalTemplate. Null or empty stays
                // None.
                FileSelectionState state = FileSelectionState.None;
                if (!string.IsNullOrEmpty(SelectedTemplate))
                {
                    if (SelectedTemplate.ToLower().Contains("."))
                        state = FileSelectionState.Template;
                    else
                        state = FileSelectionState.GlobalTemplate;
                }

                // An invalid form and a missing template both lead to the same message, and
                // nothing is published.
                if (!ValidForm()
                    || state == FileSelectionState.None)
                {
                    MessageBox.Show(RS.ValidProject.Key);
                    return;
                }
                var projectCreationSource = new SelectionResult<ProjectCreationSource>(state == FileSelectionState.GlobalTemplate
                    ? ProjectCreationSource.UsingGlobalTemplate
                    : ProjectCreationSource.UsingTemplate,
                    true,
                    SelectedTemplate, 0);

                var projectDefinition = new ProjectDefinition(ProjectLocation, ProjectDetails.ProjectName, SelectedTemplate, Shared)
                {
                    Time = ProjectDetails.When,
                    Settings = ProjectDetails.Settings
                };

                // Raised only for the publish. The finally block clears it again after an early
                // return, after an exception, or after success.
                ProjectCreationSettings.Instance.DoNotSetMasterCoordinateSystemValues = true;
                projectCreationSource.ProjectDefinition = projectDefinition;
                projectCreationSource.OutputCodeTableSourceType = CodeTableStorageType.SqlCe;

                // The output code table name comes from projectSettings, not from the form.
                projectDefinition.CodeTable = OutputCodeTableName;

                // The request goes to the application's event aggregator resolved through IoC.
                // Handlers see the creation flag still set.
                IoC.Get<IEventAggregator>().Publish(projectCreationSource);
                // Runs only if publishing did not throw, so a failed publish records no last-used
                // settings.
                UpdateApplicationSettings();
            }
            finally
            {
                ProjectCreationSettings.Instance.DoNotSetMasterCoordinateSystemValues = false;
            }
        }

        /// <summary>
        /// Seeds the form from the last project's cached settings and picks an initial template.
        /// Any exception is logged and swallowed, so the remaining steps are skipped and the
        /// defaults already set stay in place.
        /// </summary>
        private void InitializeTemplateChoices()
        {
            try
            {
                var provider = new LastProjectSettingCache();
                provider.Load();

                projectInformationViewModel.When = provider.LoadTime;
                projectInformationViewModel.ProjectName = provider.ProjectName;
                ProjectLocation = provider.ProjectLocation;

                // The master is restored by name only. Null entries are skipped, and an unmatched
                // name leaves the current selection as it is.
                if (provider.MasterCoordinateSystem != null)
                {
                    var matchingCoordinateSystem =
                        masterCoordinateSystemViewModel.CoordinateSystems.FirstOrDefault(
                            c => c != null && c.Name == provider.MasterCoordinateSystem.Name);

                    if (matchingCoordinateSystem != null)
                    {
                        masterCoordinateSystemViewModel.SelectedMaster = matchingCoordinateSystem;
                    }
                }

                // An empty list only shows an error. The lookups below then find nothing and
                // SelectedTemplate stays null.
                if (!templates.Any())
                {
                    MessageBox.Show(RS.SetNewProjectDefaults.Key, RS.AUTOCAL.Key, MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // Example: with templates ["Survey", "My Default.ee"] and no preferred name, the
                // second entry matches "default" and is chosen.
                var defaultTemplateFindResult =
                    !string.IsNullOrEmpty(newProjectTemplateName)
                    ? templates.FirstOrDefault(t => t.ToLower().Equals(newProjectTemplateName.ToLower()))
                    : templates.FirstOrDefault(t => t.ToLower().Contains("default"));

                var defaultCustomGlobalTemplateFindResult =
                    !string.IsNullOrEmpty(newProjectGlobalTemplateName)
                    ? templates.FirstOrDefault(t => t.ToLower().Equals(newProjectGlobalTemplateName.ToLower()))
                    : null;

                if (defaultTemplateFindResult != null)
                    SelectedTemplate = defaultTemplateFindResult;
                // Applied after the normal template, so a matching global template wins when both
                // are found.
                if (defaultCustomGlobalTemplateFindResult != null)
                    SelectedTemplate = defaultCustomGlobalTemplateFindResult;

                if (!string.IsNullOrEmpty(newProjectSourceDescription))
                {
                    projectInformationViewModel.Source = newProjectSourceDescription;
                }
            }
            catch (Exception exception)
            {
                logger.Error($"An error occured initializing new project templates' selections: {exception}");
            }
        }

        private string CreateGUID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Project-detail changes can affect the BrowseFolder guard, so it is re-raised.
        /// </summary>
        private void property_Changed(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanBrowseFolder);
        }

        private void masterCoordinateSystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => SelectedCoordinateSystemInfo);
        }

        /// <summary>
        /// All three must be present. A When equal to DateTime.MinValue counts as unset.
        /// </summary>
        private bool ValidForm()
        {
            return !string.IsNullOrEmpty(ProjectLocation)
                   && projectInformationViewModel.When != DateTime.MinValue
                   && !string.IsNullOrEmpty(projectInformationViewModel.ProjectName);
        }

        /// <summary>
        /// Empty values never overwrite previously stored last-used settings.
        /// </summary>
        private void UpdateApplicationSettings()
        {
            if (!string.IsNullOrEmpty(projectInformationViewModel.ProjectName))
                ApplicationSettings.LastProjectName = projectInformationViewModel.ProjectName;

            if (!string.IsNullOrEmpty(projectInformationViewModel.Source))
                ApplicationSettings.LastSource = projectInformationViewModel.Source;

            if (!string.IsNullOrEmpty(ProjectLocation))
                ApplicationSettings.LastProjectDirectory = ProjectLocation;

            if (!string.IsNullOrEmpty(masterCoordinateSystemViewModel.MasterSelectionName))
                ApplicationSettings.LastCoordinateSystemName = masterCoordinateSystemViewModel.MasterSelectionName;

            if (!string.IsNullOrEmpty(SelectedTemplate))
                ApplicationSettings.LastTemplateName = SelectedTemplate;
            // Always overwritten, unlike the entries above. It is false when no template is set
            // and uses the same dot rule as OnActivateInBackstage.
            ApplicationSettings.IsGlobalTemplateSelected =
                !string.IsNullOrEmpty(SelectedTemplate) && !SelectedTemplate.Contains(".");

            // Stores the angular unit's display name, not the unit itself.
            if (SelectedAngularUnit != null)
                ApplicationSettings.DefaultLegalUnit = SelectedAngularUnit.Unit.DisplayName();
        }
    }
}
