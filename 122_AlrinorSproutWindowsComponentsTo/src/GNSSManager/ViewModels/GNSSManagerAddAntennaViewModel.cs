namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Reflection;
  using System.Windows.Input;

  using Caliburn.Micro;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Dom.Windows.Gnss;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Cache;
  using Alrinor.Sprout.Model.Windows;
  // (namespace in no part) using Alrinor.Sprout.Model.Windows.Externals;
  using Alrinor.Sprout.Operations;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Operations.Contracts;
  using Alrinor.Sprout.Windows.Components.DocumentContext;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Tools.Properties;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  // (namespace in no part) using Alrinor.Sprout.Windows.Components.PropertyViewer.Themes.ValidationTooltip;
  // (namespace in no part) using Alrinor.Sprout.Windows.Components.PropertyViewer.ViewModels;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;
  using Alrinor.Sprout.ComponentModel.Contracts;
  using Alrinor.Sprout.ComponentModel.Validation;
  using Alrinor.Sprout.Windows.ViewModels;
  using ModuleNames = Alrinor.Sprout.Windows.Components.Tools.ModuleNames;
  using Alrinor.Sprout.Dom.Extensions;

  internal class GNSSManagerAddAntennaViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
  {
    private readonly List<string> calibrationSets;

    private GNSSAntennaCalibrationViewModel gnssAntennaCalibrationViewModel;

    private GNSSAntennaViewModel gnssAntennaViewModel;

    private bool isGNSSAntennaCalibrationFlyoutOpen;

    private string selectedCalibrationSetName;

    #region Constructors

    internal GNSSManagerAddAntennaViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey) : base(gnssManagerContext, conductor, commandKey)
    {
      this.calibrationSets = new List<string>();

      this.Title = Resources.GNSSManager_AddAntenna;

      // Commands:
      this.AcceptGNSSAntennaCalibrationFlyoutCommand = new DelegateCommand(this.OnAcceptGNSSAntennaCalibrationFlyout);
      this.CancelGNSSAntennaCalibrationFlyoutCommand = new DelegateCommand(this.OnCancelGNSSAntennaCalibrationFlyout);
    }

    #endregion

    #region Public Properties

    public ICommand AcceptGNSSAntennaCalibrationFlyoutCommand { get; private set; }

    public IEnumerable<string> AntennaRadomes => GNSSAntennaManager.Instance.AntennaRadomes;

    public IEnumerable<string> AvailableCalibrationSets => this.calibrationSets.Where(this.FilterCalibrationSet);

    public ICommand CancelGNSSAntennaCalibrationFlyoutCommand { get; private set; }

    public GNSSAntennaViewModel GNSSAntenna
    {
      get => this.gnssAntennaViewModel;
      set
      {
        if (this.gnssAntennaViewModel != value)
        {
          this.gnssAntennaViewModel = value;

          this.NotifyOfPropertyChange(() => this.GNSSAntenna);
        }
      }
    }

    public GNSSAntennaCalibrationViewModel GNSSAntennaCalibration
    {
      get => this.gnssAntennaCalibrationViewModel;
      set
      {
        if (this.gnssAntennaCalibrationViewModel != value)
        {
          this.gnssAntennaCalibrationViewModel = value;

          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibration);
        }
      }
    }

    public string GNSSAntennaCalibrationAgency
    {
      get => this.GNSSAntennaCalibration != null ? this.GNSSAntennaCalibration.Agency : string.Empty;
      set
      {
        if (this.GNSSAntennaCalibration != null && !Equals(value, this.GNSSAntennaCalibration.Agency))
        {
          this.GNSSAntennaCalibration.Agency = value;

          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibrationAgency);

#if OTHER_DOMAIN_VERSION
          this.NotifyOfErrorChange(() => this.GNSSAntennaCalibrationAgency);
#endif
        }
      }
    }

    public GNSSAntennaCalibrationFlyoutViewModel GNSSAntennaCalibrationFlyoutViewModel { get; private set; }

    public string IGSCode
    {
      get => this.gnssAntennaViewModel == null ? string.Empty : this.gnssAntennaViewModel.IgsCode;
      set
      {
        if (this.gnssAntennaViewModel != null && !Equals(this.gnssAntennaViewModel.IgsCode, value))
        {
          this.gnssAntennaViewModel.IgsCode = value;
          this.NotifyOfPropertyChange(() => this.IGSCode);

#if OTHER_DOMAIN_VERSION
          this.NotifyOfErrorChange(() => this.IGSCode);
#endif
        }
      }
    }

    public bool IsGNSSAntennaCalibrationFlyoutOpen
    {
      get => this.isGNSSAntennaCalibrationFlyoutOpen;
      set
      {
        if (!Equals(this.isGNSSAntennaCalibrationFlyoutOpen, value))
        {
          this.isGNSSAntennaCalibrationFlyoutOpen = value;

          this.NotifyOfPropertyChange();
        }
      }
    }

    public bool IsNewCalibrationSet => string.Equals(this.selectedCalibrationSetName, Resources.GNSSManager_New);

    public string Radome
    {
      get => this.gnssAntennaViewModel == null ? string.Empty : this.gnssAntennaViewModel.Radome;
      set
      {
        if (this.gnssAntennaViewModel != null && !object.Equals(this.gnssAntennaViewModel.Radome, value))
        {
          this.gnssAntennaViewModel.Radome = value;

          this.NotifyOfPropertyChange(() => this.Radome);
          // Radome is part of the antenna identity, so the IGS code error state is re-evaluated
          // when it changes.
#if OTHER_DOMAIN_VERSION
          this.NotifyOfErrorChange(() => this.IGSCode);
#endif
        }
      }
    }

    public string SelectedCalibrationSetName
    {
      get
      {
        // If the stored name is empty or no longer offered, the first available set is chosen; the
        // "new" entry is always available, so this is only null if every set is filtered out.
        if (string.IsNullOrEmpty(this.selectedCalibrationSetName) || !this.AvailableCalibrationSets.Contains(this.selectedCalibrationSetName))
        {
          this.selectedCalibrationSetName = this.AvailableCalibrationSets.FirstOrDefault();
        }

        return this.selectedCalibrationSetName;
      }

      set
      {
        if (this.selectedCalibrationSetName != value)
        {
          // Null is ignored so a list rebinding cannot clear the current choice.
          if (value == null)
          {
            return;
          }

          this.selectedCalibrationSetName = value;

          // The set name carries the agency and correction kind, so choosing a set fills both on
          // the calibration.
          this.UpdateCalibrationSetName(value);

          this.NotifyOfPropertyChange(() => this.SelectedCalibrationSetName);
          this.NotifyOfPropertyChange(() => this.IsNewCalibrationSet);
          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibration);
          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibrationAgency);

#if OTHER_DOMAIN_VERSION
          this.NotifyOfErrorChange(() => this.GNSSAntennaCalibrationAgency);
#endif
#if OTHER_DOMAIN_VERSION
          this.NotifyOfErrorChange(() => this.IGSCode);
#endif
        }
      }
    }

    #endregion

    #region Public Methods and Operators

    public override void Apply()
    {
      int index;

      base.Apply();

      // Nothing is committed or recorded while any validation error remains.
      if (this.ValidationContext.HasAnyErrors)
      {
        return;
      }

      index = 0;

      // In create mode the antenna already holds its single default calibration, so the selection
      // index stays 0.
      if (!this.IsCreateMode)
      {
        // A calibration whose set name (agency plus correction kind) already exists on the antenna
        // is not added again, and nothing is committed or recorded.
        if (this.gnssAntennaViewModel.Calibrations.Contains((IGNSSAntennaCalibration)this.gnssAntennaCalibrationViewModel, GNSSAntennaCalibrationSetNameComparer.Instance))
        {
          return;
        }

        // The new calibration goes to the end of the list, so its position is the count before
        // adding; this index is later used to select it.
        index = this.gnssAntennaViewModel.Calibrations.Count;

        this.gnssAntennaViewModel.Calibrations.Add((IGNSSAntennaCalibration)this.gnssAntennaCalibrationViewModel);
      }

      // The antenna is committed before the operation is recorded so the operation captures the
      // changed state.
      this.gnssAntennaViewModel.Commit();

      IOperationHistory history = this.DocumentContext.Catalog.History;

      // The index is captured here so that, once the operation finalizes, the added or created
      // calibration can be selected.
      void OperationFinalized(IOperation operation)
      {
        this.OnOperationFinalized(operation, index);
      }

      if (!this.IsCreateMode)
      {
        // Adding a calibration to an existing antenna is recorded as a modify operation; a new
        // antenna is recorded as a create operation on its underlying entity.
        history.Do(Operation.Factory.NewModifyOperation(this.gnssAntennaViewModel), OperationFinalized);
      }
      else
      {
        history.Do(Operation.Factory.NewCreateOperation((IEntity)this.gnssAntennaViewModel.BoxedObject), OperationFinalized);
      }

      DockPaneManagerProvider.Instance.SetPaneVisibility(ModuleNames.Templates, false, true);
    }

    public override void Cancel()
    {
      base.Cancel();

      // The calibration is reverted before the antenna that owns it.
      this.gnssAntennaCalibrationViewModel.Revert();

      this.gnssAntennaViewModel.Revert();

      // In create mode a fresh default antenna replaces the reverted one; Refresh below updates
      // the view, hence no refresh here.
      if (this.IsCreateMode)
      {
        this.SetDefaultGNSSAntennaViewModel(false);
      }

      this.Refresh();

      DockPaneManagerProvider.Instance.SetPaneVisibility(ModuleNames.Templates, false, true);
    }

    public override IEnumerable<ValidationRuleContainer> GetValidationRules()
    {
      yield return ValidationRuleContainer.Simple(this, nameof(this.IGSCode), this.ValidateIGSName);

      yield return
        ValidationRuleContainer.Simple(this, nameof(this.GNSSAntennaCalibrationAgency), this.ValidateGNSSAntennaCalibrationAgency);
    }

    public override void Initialize(object o)
    {
      // Validation is off until the user edits, so the form does not open showing empty-field
      // errors.
      this.ValidationContext.DisableValidation();

      this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;

#if OTHER_DOMAIN_VERSION
      this.GNSSManagerContext.SelectTab(typeof(GNSSManagerAntennasTabViewModel));
#endif

      // A non-empty selection of object references opens the screen for adding a calibration to
      // the selected antenna; anything else starts creating a new antenna.
      if (o is IEnumerable<IObjectReference> objectReferences)
      {
        if (objectReferences.Any())
        {
          this.GetSelectedGNSSAntenna(objectReferences);

          return;
        }
      }

      this.SetDefaultGNSSAntennaViewModel(true);
    }

    public void OnOpenGNSSAntennaCalibrationFlyout() => this.IsGNSSAntennaCalibrationFlyoutOpen = ActivityItemViewModel.ActivateFlyout(this.GNSSAntennaCalibrationFlyoutViewModel);

    void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
    {
      // Only the predefined catalog's own change events are handled, and only when they reload or
      // touch antennas.
      if (this.DocumentContext is PredefinedDocumentContext)
      {
#if OTHER_DOMAIN_VERSION
        if (string.Equals(message.GlobalCatalogId, GlobalCatalogExtensions.GetIdName()))
        {
          if (!message.Reload && !message.AnyChangesOfType<GNSSAntenna>())
          {
            return;
          }

          this.ReloadCalibrationSets();
        }
#endif
      }
    }

    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      object perspective = this.DocumentContext?.Perspective;

      if (perspective is ProjectPerspective)
      {
        if (!message.Reload && !message.AnyChangesOfType<GNSSAntenna>())
        {
          return;
        }

        this.ReloadCalibrationSets();
      }
    }

    #endregion

    #region Methods

    protected override bool CanRunCommand(object obj) => true;

    protected override void OnActivate()
    {
      base.OnActivate();

      this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;

      DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;

      this.ReloadCalibrationSets();

      // A default antenna is created only if nothing was set up by Initialize or a selection.
      if (this.gnssAntennaViewModel == null || this.gnssAntennaCalibrationViewModel == null)
      {
        this.SetDefaultGNSSAntennaViewModel(true);
      }
    }

    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);

      this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;

      DockPaneManagerProvider.Instance.PaneStateChanged -= this.OnPaneStateChanged;

      // Unsubscribes the handler attached in UpdateGnssAntennaCalibration; later calibration
      // objects subscribe again when replaced.
      if (this.gnssAntennaCalibrationViewModel != null)
      {
        this.gnssAntennaCalibrationViewModel.PropertyChanged -= this.OnPropertyChanged;
      }
    }

    private static GNSSAntennaFrequencyCalibration GetDefaultGNSSAntennaFrequencyCalibration()
    {
      // Default GPS L1 calibration has no phase-centre offset and a single-row, 19-column zero
      // grid, which is the size the zenith and azimuth defaults produce for 0 to 90 degrees.
      var gnssAntennaFrequencyCalibration = new GNSSAntennaFrequencyCalibration { East = 0, // no offset

        North = 0, // no offset

        Up = 0,

        // no offset

        Corrections = new double[1, 19] // no corrections
                                     };

      return gnssAntennaFrequencyCalibration;
    }

    /// <summary>
    /// In create mode every set name is offered; otherwise set names the selected antenna already
    /// has are hidden so the same set cannot be added twice.
    /// </summary>
    private bool FilterCalibrationSet(string calibrationSet)
    {
      if (this.IsCreateMode)
      {
        return true;
      }

      var calibrations = this.gnssAntennaViewModel?.Calibrations;

      if (calibrations == null)
      {
        return true;
      }

      return !calibrations.Any(
        calibration => calibration.GetGNSSAntennaCalibrationSetName() == calibrationSet);
    }

    private IGNSSAntennaCalibration GetDefaultGNSSAntennaCalibration()
    {
      // Defaults give one azimuth interval of a full turn and zenith steps of 5 degrees from 0 to
      // 90, which yields the 19-column grid of the default frequency calibration.
      var gnssAntennaCalibration = new GNSSAntennaCalibration
                                      {
                                        CorrectionKind = AntennaCorrectionKind.Antenna,
                                        Method = AntennaCalibrationMethod.Derived,
                                        Calibrated = DateTime.Now,
                                        DataSource = DataSource.UserEntered,
                                        AzimuthInterval = 360d.ToRawAngle(AngularUnit.Degree),
                                        ZenithInterval = 5d.ToRawAngle(AngularUnit.Degree),
                                        MinZenith = 0d,
                                        MaxZenith = 90d.ToRawAngle(AngularUnit.Degree),

                                        CalibrationValues =
                                          new Dictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration>
                                            {
                                              {
                                                new GNSSFrequency(SatelliteSystem.GPS, FrequencyBand.L1),
                                                GetDefaultGNSSAntennaFrequencyCalibration()
                                              }
                                            }
                                      };

      return gnssAntennaCalibration;
    }

    private void GetSelectedGNSSAntenna(IEnumerable<IObjectReference> objectReferences)
    {
      if (this.DocumentContext.Perspective == null || this.DocumentContext.Perspective.IsDisposed)
      {
        return;
      }

      var gnssAntennas = this.DocumentContext.QueryCache.GNSSAntennas;

      // Only references whose root is an antenna and whose leaf is a calibration are used;
      // references that resolve to no cached antenna are dropped. The first match wins.
      List<GNSSAntenna> selectedGNSSAntennas = objectReferences.Where(objectReference => typeof(GNSSAntenna).IsAssignableFrom(objectReference.RootType) && typeof(GNSSAntennaCalibration).IsAssignableFrom(objectReference.LeafType)).Select(objectReference => gnssAntennas.Find(objectReference.RootId)).WhereNotNull().ToList();

      if (selectedGNSSAntennas.Count != 0)
      {
        this.IsCreateMode = false;

        this.gnssAntennaViewModel = (GNSSAntennaViewModel)SproutDomainViewModel.Box(selectedGNSSAntennas.First());

        // A new default calibration is boxed alongside the existing antenna; it is only added to
        // the antenna's list on Apply.
        this.gnssAntennaCalibrationViewModel = this.gnssAntennaViewModel.TryBoxAdditional<GNSSAntennaCalibrationViewModel>(this.GetDefaultGNSSAntennaCalibration());

        this.UpdateGnssAntennaCalibration(resetCalibrationSetName: true);
      }

      this.Refresh();
    }

    private void OnAcceptGNSSAntennaCalibrationFlyout(object obj) => this.IsGNSSAntennaCalibrationFlyoutOpen = ActivityItemViewModel.DeactivateFlyout(this.GNSSAntennaCalibrationFlyoutViewModel);

    private void OnCancelGNSSAntennaCalibrationFlyout(object obj) => this.IsGNSSAntennaCalibrationFlyoutOpen = ActivityItemViewModel.DeactivateFlyout(this.GNSSAntennaCalibrationFlyoutViewModel);

    private void OnOperationFinalized(IOperation o, int index)
    {
      var operation = o as Operation;

      var context = (OperationContext)operation?.Context;

      IEntity c = context?.Entity;

      if (c == null)
      {
        return;
      }

      if (!(c is GNSSAntenna gnssAntenna))
      {
        return;
      }

      // The selection points at the calibration at the captured index within the antenna, not just
      // at the antenna.
      var selectedGNSSAntenna = ObjectReference.Create<GNSSAntenna, IGNSSAntennaCalibration>(
        gnssAntenna,
        g => g.Calibrations[index]);

      this.DocumentContext.SelectionManager.Select(this, new SelectedItem(selectedGNSSAntenna));
    }

    private void OnPaneStateChanged(object sender, EventArgs e)
    {
      var eventArgs = e as PaneStateChangedEventArgs;

      if (eventArgs != null)
      {
        if (eventArgs.PaneKey == ModuleNames.Templates)
        {
          if (!eventArgs.IsVisible)
          {
            // When the templates pane is hidden while this screen is active, selection changes
            // stop driving this screen.
            if (this.IsActive)
            {
              this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
            }
          }
        }
      }
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Nothing is synced unless the current frequency calibration is a view model.
      if (!(this.gnssAntennaCalibrationViewModel.CurrentGNSSAntennaFrequencyCalibration is GNSSAntennaFrequencyCalibrationViewModel))
      {
        return;
      }

      if (e.PropertyName == "CurrentGNSSAntennaFrequencyCalibration")
      {
        // Switching to a frequency with no calibration creates a default one for it; TryAdd leaves
        // an existing entry untouched.
        var gnssAntennaFrequencyCalibration = this.GNSSAntennaCalibration.TryBoxAdditional<IGNSSAntennaFrequencyCalibration>(
          GetDefaultGNSSAntennaFrequencyCalibration()) as GNSSAntennaFrequencyCalibrationViewModel;

        if (this.GNSSAntennaCalibration.CalibrationValues.TryAdd(
          this.GNSSAntennaCalibration.CurrentGNSSFrequency,
          gnssAntennaFrequencyCalibration))
        {
          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibration);
        }
      }

      else if (e.PropertyName == "CurrentGNSSFrequency")
      {
        this.GNSSAntennaCalibration.Refresh("GNSSAntennaFrequencyCalibration");

        this.GNSSAntennaCalibration.Refresh("CalibrationValues");

        this.UpdateGNSSAntennaFrequencyCalibrationCorections();
      }

      else if (e.PropertyName == "GNSSAntennaFrequencyCalibration")
      {
        this.GNSSAntennaCalibration.Refresh("CurrentGNSSAntennaFrequencyCalibration");

        this.GNSSAntennaCalibration.Refresh("CalibrationValues");

        this.UpdateGNSSAntennaFrequencyCalibrationCorections();
      }
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      this.ValidationContext.DisableValidation();

      // Selection changes are ignored once the perspective is gone or disposed.
      if (!(this.DocumentContext.Perspective is IPerspective perspective) || perspective.IsDisposed)
      {
        return;
      }

      IList<IObjectReference> selectedDomainObjectReferences = e.SelectedEntityReferences;

      // An empty selection resets the screen to creating a new antenna.
      if (selectedDomainObjectReferences.Count != 0)
      {
        this.GetSelectedGNSSAntenna(selectedDomainObjectReferences);
        return;
      }

      this.SetDefaultGNSSAntennaViewModel(true);
    }

    private void ReloadCalibrationSets()
    {
      this.calibrationSets.Clear();

      var data = new HashSet<string>();

      // Set names are collected from all cached antennas without duplicates and sorted; the "new"
      // entry always comes last.
      foreach (var c in this.DocumentContext.QueryCache.GNSSAntennas.SelectMany(g => g.Calibrations))
      {
        data.Add(c.GetGNSSAntennaCalibrationSetName());
      }

      this.calibrationSets.AddRange(data.OrderBy(n => n));

      // add default calibration set name
      this.calibrationSets.Add(Resources.GNSSManager_New);
      // Clearing the stored name makes the SelectedCalibrationSetName getter fall back to the
      // first available set.
      this.selectedCalibrationSetName = string.Empty;

      this.NotifyOfPropertyChange(() => this.AvailableCalibrationSets);
      this.NotifyOfPropertyChange(() => this.SelectedCalibrationSetName);
    }

    private void SetDefaultGNSSAntennaViewModel(bool refresh)
    {
      this.IsCreateMode = true;

      var gnssAntenna = new GNSSAntenna
                          {
                            IGSName = this.DocumentContext.Perspective.NameBuilder.CreateNewGNSSAntennaName(null)
                          };

      gnssAntenna.Calibrations.Add(this.GetDefaultGNSSAntennaCalibration());

      this.gnssAntennaViewModel = (GNSSAntennaViewModel)SproutDomainViewModel.Box(gnssAntenna);

      this.gnssAntennaCalibrationViewModel = this.gnssAntennaViewModel.Calibrations.FirstOrDefault() as GNSSAntennaCalibrationViewModel;

      this.UpdateGnssAntennaCalibration(false);

      if (refresh)
      {
        this.Refresh();
      }
    }

    private void UpdateCalibrationSetName(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return;
      }

      // Names ending in no correction-kind translation, such as the "new" entry, leave the agency
      // empty and the kind set to antenna.
      this.gnssAntennaCalibrationViewModel.Agency = string.Empty;

      this.gnssAntennaCalibrationViewModel.CorrectionKind = AntennaCorrectionKind.Antenna;

      foreach (AntennaCorrectionKind correctionKind in Enum.GetValues(typeof(AntennaCorrectionKind)))
      {
        string translation = EnumTranslationProvider.GetTranslation(correctionKind);

        // A set name is read as agency followed by the translated correction kind; the kind suffix
        // is removed and the rest trimmed to give the agency.
        if (value.EndsWith(translation))
        {
          this.gnssAntennaCalibrationViewModel.Agency = value.Replace(translation, string.Empty).Trim();

          this.gnssAntennaCalibrationViewModel.CorrectionKind = correctionKind;

          this.NotifyOfPropertyChange(() => this.GNSSAntennaCalibration);
        }
      }
    }

    private void UpdateGnssAntennaCalibration(bool resetCalibrationSetName)
    {
      if (this.gnssAntennaCalibrationViewModel != null)
      {
        if (resetCalibrationSetName)
        {
          // The set name is cleared before reading it back, so the getter picks the first
          // available set for the new antenna.
          this.selectedCalibrationSetName = string.Empty;

          this.NotifyOfPropertyChange(() => this.SelectedCalibrationSetName);
        }

        // The unknown value is hidden from the kind and method choices so the user cannot pick it.
        this.gnssAntennaCalibrationViewModel.CorrectionKindViewModel.DisplayPredicate = o => (AntennaCorrectionKind)o != AntennaCorrectionKind.Unknown;
        this.gnssAntennaCalibrationViewModel.MethodViewModel.DisplayPredicate = o => (AntennaCalibrationMethod)o != AntennaCalibrationMethod.Unknown;

        this.UpdateCalibrationSetName(this.SelectedCalibrationSetName);

        this.gnssAntennaCalibrationViewModel.PropertyChanged += this.OnPropertyChanged;
      }

      this.UpdateGNSSAntennaCalibrationFlyout();
    }

    private void UpdateGNSSAntennaCalibrationFlyout()
    {
      // The flyout is built once and afterwards retargeted to the current calibration.
      if (this.GNSSAntennaCalibrationFlyoutViewModel == null)
      {
#if OTHER_DOMAIN_VERSION
        this.GNSSAntennaCalibrationFlyoutViewModel = new GNSSAntennaCalibrationFlyoutViewModel(this.gnssAntennaCalibrationViewModel, this.DocumentContext)
                                                        {
                                                          IsReadOnly = false
                                                        };
#endif

        return;
      }

      this.GNSSAntennaCalibrationFlyoutViewModel.Update(this.gnssAntennaCalibrationViewModel);
    }

    private void UpdateGNSSAntennaFrequencyCalibrationCorections()
    {
      var currentGNSSAntennaFrequencyCalibration = this.gnssAntennaCalibrationViewModel.CurrentGNSSAntennaFrequencyCalibration as GNSSAntennaFrequencyCalibrationViewModel;

      if (currentGNSSAntennaFrequencyCalibration == null)
      {
        return;
      }

      int corrections1 = currentGNSSAntennaFrequencyCalibration.Corrections?.GetLength(0) ?? 0;

      int corrections2 = currentGNSSAntennaFrequencyCalibration.Corrections?.GetLength(1) ?? 0;

      // Zenith grid spans 0 to 90 degrees inclusive of both ends; with the default 5 degree
      // interval this gives ceil((pi/2)/(5 deg in radians)) + 1 = 18 + 1 = 19 columns, matching
      // the 19 columns of the default correction grid.
      int zenithCorrections =
        (int)Math.Ceiling(Math.PI * 0.5 / this.gnssAntennaCalibrationViewModel.ZenithInterval) + 1;

      // Azimuth grid covers a full turn; the extra row for the closing azimuth is dropped only
      // when the interval is almost zero in radians. With the default 360 degree interval,
      // ceil(2pi/2pi) + 1 = 2 rows.
      int azimuthCorrections = (int)Math.Ceiling(Math.PI * 2 / this.gnssAntennaCalibrationViewModel.AzimuthInterval) + ((MathPrecision.AlmostZero(this.gnssAntennaCalibrationViewModel.AzimuthInterval.ToAngle(AngularUnit.Radians))) ? 0 : 1);

      // Grids already at the required size are kept so existing correction values are not
      // discarded.
      if (corrections2 == zenithCorrections && corrections1 == azimuthCorrections)
      {
        return;
      }

      // Resizing replaces every frequency's grid with a new zero-filled array, so all previously
      // entered corrections on this calibration are lost.
      foreach (var gnssAntennaFrequencyCalibration in this.gnssAntennaCalibrationViewModel.CalibrationValues.Values)
      {
        gnssAntennaFrequencyCalibration.Corrections = new double[azimuthCorrections, zenithCorrections];
      }
    }

    private string ValidateGNSSAntennaCalibrationAgency()
    {
      if (this.GNSSAntennaCalibrationAgency.IsNullOrEmpty())
      {
        return Resources.ToolTip_Field_Name_Is_Empty;
      }

      // A duplicate agency and kind on the same antenna is only checked when typing a new set;
      // chosen existing sets are already filtered to ones the antenna lacks.
      if (this.IsNewCalibrationSet)
      {
        if (!this.IsCreateMode)
        {

          // Agency is compared ignoring case here.
          if (this.gnssAntennaViewModel.Calibrations.Any(
            c => string.Equals(c.Agency, this.GNSSAntennaCalibrationAgency, StringComparison.InvariantCultureIgnoreCase) && c.CorrectionKind == this.gnssAntennaCalibrationViewModel.CorrectionKind))
          {
            return Resources.ToolTip_Field_Antenna_Already_Exists;

          }
        }
      }

      return string.Empty;
    }

    private string ValidateIGSName()
    {
      if (this.IGSCode.IsNullOrEmpty())
      {
        return Resources.ToolTip_Field_Name_Is_Empty;
      }

      if (this.IsCreateMode)
      {

        // When creating, an existing antenna with the same IGS name, ignoring case, is an error
        // only if it already has a calibration with this agency and correction kind.
        GNSSAntenna foundAntenna = this.DocumentContext.QueryCache.GNSSAntennas.FirstOrDefault(a => string.Equals(a.IGSName, this.gnssAntennaViewModel.IGSName, StringComparison.InvariantCultureIgnoreCase));

        if (foundAntenna != null)
        {
          // This agency comparison is ordinal and case-sensitive.
          if (foundAntenna.Calibrations.FirstOrDefault(c => string.Equals(c.Agency, this.GNSSAntennaCalibrationAgency) && c.CorrectionKind == this.gnssAntennaCalibrationViewModel.CorrectionKind) != null)
          {
            return Resources.ToolTip_Field_Antenna_Already_Exists;
          }
        }
      }

      return string.Empty;
    }
    #endregion
  }
}
