using System;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
  /// <summary>
  /// View model of the infrastructure road settings.
  /// </summary>
  public sealed class InfrastructureRoadSettingsViewModel : Screen
  {
    #region Fields

    private readonly ActiveProjectSettingMediator<InfrastructureSettings> infrastructureSettingsMediator; // Mediator for infrastructure settings
    private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator; // Mediator for project settings
    /// <summary>
    /// Recreated on each activation and after a reset, so edits always start from the mediator's
    /// current settings instead of a stale copy.
    /// </summary>
    private Lazy<InfrastructureSettings> infrastructureSettings; // Workset Copy of infrastructure settings
    private Lazy<ProjectSettings> projectSettings; // Workset Copy of project settings

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="InfrastructureRoadSettingsViewModel"/> class.
    /// </summary>
    public InfrastructureRoadSettingsViewModel()
    {
      infrastructureSettingsMediator = new ActiveProjectSettingMediator<InfrastructureSettings>(p => p.InfrastructureSettings);
      projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Stays false while no project settings are active, so restoring the defaults is only offered
    /// when a saved setting differs from its default.
    /// </summary>
    public bool CanSetDefaultValues => !infrastructureSettingsMediator.Settings?.EqualsDefault ?? false;

    /// <summary>
    /// Gets the default settings.
    /// </summary>
    /// <value>The default settings.</value>
    public IRoadSettings DefaultSettings => infrastructureSettingsMediator.DefaultSettings.RoadSettings;

    /// <summary>
    /// Gets or sets the horizontal deflection.
    /// </summary>
    /// <value>The horizontal deflection.</value>
    public double HorizontalDeflection
    {
      get { return infrastructureSettings.Value.RoadSettings.HorizontalDeflection; }
      set
      {
        // Values within the math precision count as equal, which stops tiny rounding changes from
        // the view from triggering a save and a notification.
        if (MathPrecision.AlmostEqual(infrastructureSettings.Value.RoadSettings.HorizontalDeflection, value))
          return;
        infrastructureSettings.Value.RoadSettings.HorizontalDeflection = value;
        SaveAndNotify();
      }
    }

    /// <summary>
    /// Gets or sets the maximal chord tolerance.
    /// </summary>
    /// <value>The maximal chord tolerance.</value>
    public double MaximalChordTolerance
    {
      get { return infrastructureSettings.Value.RoadSettings.MaximalChordTolerance; }
      set
      {
        if (MathPrecision.AlmostEqual(infrastructureSettings.Value.RoadSettings.MaximalChordTolerance, value))
          return;
        infrastructureSettings.Value.RoadSettings.MaximalChordTolerance = value;
        SaveAndNotify();
      }
    }

    /// <summary>
    /// Gets the unit settings.
    /// </summary>
    /// <value>The unit settings.</value>
    public IUnitSettings UnitSettings => projectSettings.Value.UnitSettings;

    /// <summary>
    /// Gets or sets a value indicating whether to use horizontal deflection.
    /// </summary>
    /// <value><c>true</c> if a horizontal deviation should be used; otherwise, <c>false</c>.</value>
    public bool UseHorizontalDeflection
    {
      get { return infrastructureSettings.Value.RoadSettings.UseHorizontalDeflection; }
      set
      {
        // A repeated assignment of the same flag returns here, so no save or notification happens.
        if (Equals(infrastructureSettings.Value.RoadSettings.UseHorizontalDeflection, value))
          return;
        infrastructureSettings.Value.RoadSettings.UseHorizontalDeflection = value;
        SaveAndNotify();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to use vertical deflection.
    /// </summary>
    /// <value><c>true</c> if a vertical deviation should be used; otherwise, <c>false</c>.</value>
    public bool UseVerticalDeflection
    {
      get { return infrastructureSettings.Value.RoadSettings.UseVerticalDeflection; }
      set
      {
        if (Equals(infrastructureSettings.Value.RoadSettings.UseVerticalDeflection, value))
          return;
        infrastructureSettings.Value.RoadSettings.UseVerticalDeflection = value;
        SaveAndNotify();
      }
    }

    /// <summary>
    /// Gets or sets the vertical deflection.
    /// </summary>
    /// <value>The vertical deflection.</value>
    public double VerticalDeflection
    {
      get { return infrastructureSettings.Value.RoadSettings.VerticalDeflection; }
      set
      {
        if (MathPrecision.AlmostEqual(infrastructureSettings.Value.RoadSettings.VerticalDeflection, value))
          return;
        infrastructureSettings.Value.RoadSettings.VerticalDeflection = value;
        SaveAndNotify();
      }
    }

    #endregion Properties

    #region Public Methods

    /// <summary>
    /// Restores the default settings.
    /// </summary>
    public void SetDefaultValues()
    {
      // The defaults object is assigned as it is; the working copy is rebuilt below so later edits
      // go to a fresh writable copy.
      infrastructureSettings.Value.RoadSettings = DefaultSettings;
      var settingsGovernor = infrastructureSettingsMediator.Settings;
      // With no active project nothing is stored, but the page still refreshes to show the default
      // values.
      settingsGovernor?.Update(infrastructureSettings.Value);
      // Must come before Refresh, so the bindings re-read through the rebuilt working copy.
      InitializeInfrastructureSettings();
      Refresh();
    }


    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// The working copies are built here rather than in the constructor, so each activation picks
    /// up the project that is active at that moment.
    /// </summary>
    protected override void OnActivate()
    {
      base.OnActivate();
      InitializeInfrastructureSettings();
      InitializeProjectSettings();
      Refresh();
    }

    #endregion Protected Methods

    #region Private Methods

    private void InitializeInfrastructureSettings()
    {
      // The mediator is read only on first access; without an active project, edits go to a clone
      // of the defaults and are never saved.
      infrastructureSettings = new Lazy<InfrastructureSettings>(() => infrastructureSettingsMediator.Settings != null
          ? infrastructureSettingsMediator.Settings.GetWritableSettings()
          : infrastructureSettingsMediator.DefaultSettings.CreateWritableClone());
    }

    private void InitializeProjectSettings()
    {
      projectSettings = new Lazy<ProjectSettings>(() => projectSettingsMediator.Settings != null
          ? projectSettingsMediator.Settings.GetWritableSettings()
          : projectSettingsMediator.DefaultSettings.CreateWritableClone());
    }

    /// <summary>
    /// The caller's member name becomes the notified property, so this must be called directly from
    /// the property setter.
    /// </summary>
    private void SaveAndNotify([CallerMemberName]string propertyName = "")
    {
      var settingsGovernor = infrastructureSettingsMediator.Settings;
      if (settingsGovernor != null)
        settingsGovernor.Update(infrastructureSettings.Value);
      NotifyOfPropertyChange(propertyName);
      // Every saved change can alter whether the settings still equal their defaults, so the reset
      // command's state is re-evaluated.
      NotifyOfPropertyChange(nameof(CanSetDefaultValues));
    }

    #endregion Private Methods
  }
}
