/*
 * A settings screen that lets the user edit four groups of project settings: meshing, contour,
 * cut/fill map and project. For each group the constructor takes an editable settings object from
 * the mediator bound to the active project. When the mediator has no settings, it uses a writable
 * clone of the defaults instead. The public properties read and write those objects directly and
 * raise change notifications, and the EnumViewModel wrappers supply the choice lists the view
 * binds to. OnOk calls Store to push each edited object back through its mediator before closing,
 * while OnCancel closes without calling Store.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Meshing.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Resources = Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources;
  public sealed class SurfaceSettingsViewModel : Screen
  {
    /// <summary>
    /// Shared by every instance and resolved from the service provider on first use. The
    /// constructor's last line forces that first use.
    /// </summary>
    private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>((Func<IDocumentContextManager>) (() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value));
    /// <summary>
    /// Each settings field below is paired with the mediator it came from, because Store needs the
    /// mediator again to write the edits back.
    /// </summary>
    private readonly ContourSettings contourSettings;
    private readonly ActiveProjectSettingMediator<ContourSettings> contourSettingsMediator;
    private readonly CutFillMapSettings cutFillMapSettings;
    private readonly ActiveProjectSettingMediator<CutFillMapSettings> cutFillMapSettingsMediator;
    private readonly MeshingSettings meshingSettings;
    private readonly ActiveProjectSettingMediator<MeshingSettings> meshingSettingsMediator;
    private readonly ProjectSettings projectSettings;
    private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
    private readonly EnumViewModel calculationOptions;
    private readonly EnumViewModel colorDistributionKind;
    /// <summary>
    /// Not readonly because the CalculationOptions setter replaces this list whenever the options
    /// change.
    /// </summary>
    private EnumViewModel colorModeViewModel;
    private readonly EnumViewModel cutFillDefinitionKinds;
    private readonly EnumViewModel directionKind;
    /// <summary>
    /// Captured once at construction; later changes to the project document context are not picked
    /// up by this screen.
    /// </summary>
    private readonly IDocumentContext documentContext;
    private readonly EnumViewModel smoothingKind;
    /// <summary>
    /// Not readonly because the private setter of SmoothingIntensityKindViewModel can replace it.
    /// </summary>
    private EnumViewModel smoothingIntensityKind;

    public SurfaceSettingsViewModel()
    {
      // Starts at Continuous instead of reading the stored ColorDistributionKind.
      this.colorDistributionKind = new EnumViewModel(typeof (ColorDistributionKind), (object) ColorDistributionKind.Continuous);
      // Starts at TopToBottom instead of the stored direction, and the filter drops Default from
      // the choices.
      this.directionKind = new EnumViewModel(typeof (CutFillMapDirectionKind), (object) CutFillMapDirectionKind.TopToBottom, (Func<object, bool>) (o => (CutFillMapDirectionKind) o != CutFillMapDirectionKind.Default));
      this.DisplayImageKey = "Alrinor.Sprout.Windows.Components.Meshing.Resources.Images.SettingsFolderSurface_48.png";
      this.DisplayName = Resources.SurfaceSettings_Meshing;
      this.meshingSettingsMediator = ActiveProjectSettingMediator.Create<MeshingSettings>((Func<ProjectPerspective, ISettingGovernor<MeshingSettings>>) (p => p.MeshingSettings));
      // With no project settings available, edits go into a clone of the defaults. Store's
      // null-conditional update then has nothing to write them to, so those edits are not saved.
      this.meshingSettings = this.meshingSettingsMediator.Settings == null ? this.meshingSettingsMediator.DefaultSettings.CreateWritableClone<MeshingSettings>() : this.meshingSettingsMediator.Settings.GetWritableSettings();
      this.contourSettingsMediator = ActiveProjectSettingMediator.Create<ContourSettings>((Func<ProjectPerspective, ISettingGovernor<ContourSettings>>) (p => p.ContourSettings));
      this.contourSettings = this.contourSettingsMediator.Settings == null ? this.contourSettingsMediator.DefaultSettings.CreateWritableClone<ContourSettings>() : this.contourSettingsMediator.Settings.GetWritableSettings();
      this.cutFillMapSettingsMediator = new ActiveProjectSettingMediator<CutFillMapSettings>((Func<ProjectPerspective, ISettingGovernor<CutFillMapSettings>>) (p => p.CutFillMapSettings));
      this.cutFillMapSettings = this.cutFillMapSettingsMediator.Settings == null ? this.cutFillMapSettingsMediator.DefaultSettings.CreateWritableClone<CutFillMapSettings>() : this.cutFillMapSettingsMediator.Settings.GetWritableSettings();
      this.projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>((Func<ProjectPerspective, ISettingGovernor<ProjectSettings>>) (p => p.ProjectSettings));
      this.projectSettings = this.projectSettingsMediator.Settings == null ? this.projectSettingsMediator.DefaultSettings.CreateWritableClone<ProjectSettings>() : this.projectSettingsMediator.Settings.GetWritableSettings();
      // None is filtered out of the choices. Display names come from CutFillMapViewModel, and
      // tooltips come from this class.
      this.calculationOptions = new EnumViewModel(typeof (CutFillMapCalculationOptions), (object) this.CalculationOptions, (Func<object, bool>) (o => (CutFillMapCalculationOptions) o != CutFillMapCalculationOptions.None), new Func<object, string>(CutFillMapViewModel.CutFillMapCalculationOptionsNameSelector), new Func<object, string>(SurfaceSettingsViewModel.CutFillMapCalculationOptionsToolTipSelector));
      // The name selector returns null for every value. Which modes appear depends on
      // IsColorModeDisplayed, which checks the current CalculationOptions.
      this.colorModeViewModel = new EnumViewModel(typeof (ColorMode), (object) this.ColorMode, new Func<object, bool>(this.IsColorModeDisplayed), (Func<object, string>) (o => (string) null), new Func<object, string>(SurfaceSettingsViewModel.ColorModeToolTipSelector));
      this.cutFillDefinitionKinds = new EnumViewModel(typeof (CutFillDefinitionKind), (object) this.CutFillDefinitionKind, new Func<object, bool>(this.FilterCutFillDefinitionKind));
      this.smoothingKind = new EnumViewModel(typeof (ContourSmoothingKind), (object) this.SmoothingKind);
      this.smoothingIntensityKind = new EnumViewModel(typeof (ContourSmoothingIntensityKind), (object) this.SmoothingIntensityKind);
      this.documentContext = ((IDocumentContextManager) SurfaceSettingsViewModel.DocumentContextManager.Value).GetProjectDocumentContext();
    }

    /// <summary>
    /// True only when fill tolerance is at most zero and cut tolerance is positive. For example,
    /// fill 0 and cut 0.5 gives true, while cut 0 gives false whatever the fill.
    /// </summary>
    public bool AllowMaxValueOfMaxFillTolerance => this.MaxFillTolerance <= 0.0 && this.MaxCutTolerance > 0.0;

    public bool AllowMinValueOfMaxCutTolerance
    {
      get
      {
        // For example, cut 0 with fill -0.2 gives true, while fill 0 gives false because fill must
        // be strictly negative.
        return this.MaxCutTolerance >= 0.0 && this.MaxFillTolerance < 0.0;
      }
    }

    public CutFillMapCalculationOptions CalculationOptions
    {
      get
      {
        return this.cutFillMapSettings.CalculationOptions;
      }
      set
      {
        // Returning early on an unchanged value avoids rebuilding the color mode list and
        // resetting the mode below.
        if (this.cutFillMapSettings.CalculationOptions.Equals((object) value))
          return;
        this.cutFillMapSettings.CalculationOptions = value;
        // Keeps the list's selection in step with the value set in code.
        this.CalculationOptionsViewModel.Value = (object) value;
        this.NotifyOfPropertyChange("CanShowToleranceValues");
        this.NotifyOfPropertyChange("ColorMode");
        // The set of color modes shown depends on the calculation options, so the list is rebuilt
        // with its filter applied against the new options.
        this.colorModeViewModel = new EnumViewModel(typeof (ColorMode), (object) this.ColorMode, new Func<object, bool>(this.IsColorModeDisplayed), (Func<object, string>) (o => (string) null), new Func<object, string>(SurfaceSettingsViewModel.ColorModeToolTipSelector));
        this.NotifyOfPropertyChange("ColorModeViewModel");
        // Resets the mode after each options change. Options carrying the Tolerance bit pick
        // Tolerance, and any others pick Default. If the mode is already that value, the setter
        // returns early, but the new list was already built with it.
        this.ColorMode = this.CanShowToleranceValues ? ColorMode.Tolerance : ColorMode.Default;
      }
    }

    public EnumViewModel CalculationOptionsViewModel => this.calculationOptions;

    public bool CanShowToleranceValues
    {
      get
      {
        // A bitwise test, so any options value that includes the Tolerance bit counts, not only
        // Tolerance on its own.
        return (this.CalculationOptions & CutFillMapCalculationOptions.Tolerance) > CutFillMapCalculationOptions.None;
      }
    }

    public ColorDistributionKind ColorDistributionKind
    {
      get
      {
        return this.cutFillMapSettings.ColorDistributionKind;
      }
      set
      {
        if (this.cutFillMapSettings.ColorDistributionKind == value)
          return;
        this.cutFillMapSettings.ColorDistributionKind = value;
        this.NotifyOfPropertyChange(nameof (ColorDistributionKind));
      }
    }

    public EnumViewModel ColorDistributionKindViewModel => this.colorDistributionKind;

    public ColorMode ColorMode
    {
      get
      {
        return this.cutFillMapSettings.ColorMode;
      }
      set
      {
        // Compared as boxed objects; an equal value returns before the list and notifications are
        // touched.
        if (object.Equals((object) this.cutFillMapSettings.ColorMode, (object) value))
          return;
        this.cutFillMapSettings.ColorMode = value;
        // Moves the current list's selection so it agrees with the stored mode.
        this.colorModeViewModel.Value = (object) value;
        this.NotifyOfPropertyChange("ColorModeViewModel");
        this.NotifyOfPropertyChange(nameof (ColorMode));
      }
    }

    public EnumViewModel ColorModeViewModel
    {
      get => this.colorModeViewModel;
      private set => this.colorModeViewModel = value;
    }

    public ColorRamp ColorRamp
    {
      get
      {
        ColorRamp colorRamp;
        // Ramps are stored per color mode, so switching ColorMode changes which ramp is returned.
        // A mode with no entry yields null.
        return !this.cutFillMapSettings.ColorRamps.TryGetValue(this.ColorMode, out colorRamp) ? (ColorRamp) null : colorRamp;
      }
      set
      {
        // The indexer adds or replaces the entry for the current mode only; ramps stored for other
        // modes are left as they are.
        this.cutFillMapSettings.ColorRamps[this.ColorMode] = value;
        this.NotifyOfPropertyChange("ColorRamp");
      }
    }

    public CutFillDefinitionKind CutFillDefinitionKind
    {
      get
      {
        return this.projectSettings.CutFillDefinitionKind;
      }
      set
      {
        // The view is only notified when the value actually changes.
        if (this.projectSettings.CutFillDefinitionKind == value)
          return;
        this.projectSettings.CutFillDefinitionKind = value;
        this.NotifyOfPropertyChange(nameof (CutFillDefinitionKind));
      }
    }

    public EnumViewModel CutFillDefinitionKindViewModel => this.cutFillDefinitionKinds;

    public ContourSettings DefaultContourSettings => this.contourSettingsMediator.DefaultSettings;

    public CutFillMapSettings DefaultCutFillMapSettings
    {
      get => this.cutFillMapSettingsMediator.DefaultSettings;
    }

    public MeshingSettings DefaultMeshingSettings => this.meshingSettingsMediator.DefaultSettings;

    public ProjectSettings DefaultProjectSettings => this.projectSettingsMediator.DefaultSettings;

    public CutFillMapDirectionKind DirectionKind
    {
      get
      {
        return this.cutFillMapSettings.DirectionKind;
      }
      set
      {
        if (object.Equals((object) this.cutFillMapSettings.DirectionKind, (object) value))
          return;
        this.cutFillMapSettings.DirectionKind = value;
        this.NotifyOfPropertyChange(nameof (DirectionKind));
      }
    }

    public EnumViewModel DirectionKindViewModel => this.directionKind;

    public IDocumentContext DocumentContext => this.documentContext;

    /// <summary>
    /// Has no equality check, so every assignment raises the notification, even an unchanged one.
    /// MaxEdgeLength, MinNumberOfPoints and SmoothingIntensity behave the same way.
    /// </summary>
    public int MajorFrequency
    {
      get => this.contourSettings.MajorFrequency;
      set
      {
        this.contourSettings.MajorFrequency = value;
        this.NotifyOfPropertyChange("MajorFrequency");
      }
    }

    public double MaxCutTolerance
    {
      get => this.cutFillMapSettings.MaxCutTolerance;
      set
      {
        // AlmostEqual compares within a tolerance, so a change too small to pass it is dropped
        // without notification.
        if (this.cutFillMapSettings.MaxCutTolerance.AlmostEqual(value))
          return;
        this.cutFillMapSettings.MaxCutTolerance = value;
        // Also raises CalculationOptions and MinContourLength so bindings that depend on the cut
        // tolerance refresh.
        this.NotifyOfPropertyChange("CalculationOptions");
        this.NotifyOfPropertyChange(nameof (MaxCutTolerance));
        this.NotifyOfPropertyChange("MinContourLength");
      }
    }

    public double MaxEdgeLength
    {
      get => this.contourSettings.MaxEdgeLength;
      set
      {
        this.contourSettings.MaxEdgeLength = value;
        this.NotifyOfPropertyChange("MaxEdgeLength");
      }
    }

    public double MaxFillTolerance
    {
      get => this.cutFillMapSettings.MaxFillTolerance;
      set
      {
        if (this.cutFillMapSettings.MaxFillTolerance.AlmostEqual(value))
          return;
        this.cutFillMapSettings.MaxFillTolerance = value;
        this.NotifyOfPropertyChange(nameof (MaxFillTolerance));
        // Raises MaxCutTolerance too, since AllowMinValueOfMaxCutTolerance and
        // AllowMaxValueOfMaxFillTolerance both read the fill tolerance.
        this.NotifyOfPropertyChange("MaxCutTolerance");
        this.NotifyOfPropertyChange("MinContourLength");
      }
    }

    public double MaxTriangleSize
    {
      get => this.meshingSettings.MaxTriangleSize;
      set
      {
        if (this.meshingSettings.MaxTriangleSize.AlmostEqual(value))
          return;
        this.meshingSettings.MaxTriangleSize = value;
        this.NotifyOfPropertyChange(nameof (MaxTriangleSize));
      }
    }

    public double MinContourLength
    {
      get => this.cutFillMapSettings.MinContourLength;
      set
      {
        if (this.cutFillMapSettings.MinContourLength.AlmostEqual(value))
          return;
        this.cutFillMapSettings.MinContourLength = value;
        // Keeps the decimation tolerance equal to the minimum length. Setting 0.5, for example,
        // stores 0.5 in both.
        this.cutFillMapSettings.ContourDecimationTolerance = value;
        this.NotifyOfPropertyChange(nameof (MinContourLength));
      }
    }

    public double MinEdgeLength
    {
      get => this.contourSettings.MinEdgeLength;
      set
      {
        if (this.contourSettings.MinEdgeLength.AlmostEqual(value))
          return;
        this.contourSettings.MinEdgeLength = value;
        this.NotifyOfPropertyChange("MinEdgeLength");
      }
    }

    public int MinNumberOfPoints
    {
      get => this.contourSettings.MinNumberOfPoints;
      set
      {
        this.contourSettings.MinNumberOfPoints = value;
        this.NotifyOfPropertyChange("MinNumberOfPoints");
      }
    }

    public double MinorInterval
    {
      get => this.contourSettings.MinorInterval;
      set
      {
        if (this.contourSettings.MinorInterval.AlmostEqual(value))
          return;
        this.contourSettings.MinorInterval = value;
        this.NotifyOfPropertyChange("MinorInterval");
      }
    }

    public double MinTriangleSize
    {
      get => this.meshingSettings.MinTriangleSize;
      set
      {
        if (this.meshingSettings.MinTriangleSize.AlmostEqual(value))
          return;
        this.meshingSettings.MinTriangleSize = value;
        this.NotifyOfPropertyChange(nameof (MinTriangleSize));
      }
    }

    public ProjectSettings ProjectSettings => this.projectSettings;

    public int SmoothingIntensity
    {
      get => this.contourSettings.SmoothingIntensity;
      set
      {
        this.contourSettings.SmoothingIntensity = value;
        // Raises a CalculationOptions notification, not one named SmoothingIntensity.
        this.NotifyOfPropertyChange("CalculationOptions");
      }
    }

    public ContourSmoothingKind SmoothingKind
    {
      get => this.contourSettings.SmoothingKind;
      set
      {
        if (this.contourSettings.SmoothingKind == value)
          return;
        this.contourSettings.SmoothingKind = value;
        this.NotifyOfPropertyChange("CalculationOptions");
      }
    }

    public ContourSmoothingIntensityKind SmoothingIntensityKind
    {
      get => this.contourSettings.SmoothingIntensityKind;
      set
      {
        if (this.contourSettings.SmoothingIntensityKind == value)
          return;
        this.contourSettings.SmoothingIntensityKind = value;
        this.NotifyOfPropertyChange("CalculationOptions");
      }
    }

    public EnumViewModel SmoothingKindViewModel => this.smoothingKind;

    public EnumViewModel SmoothingIntensityKindViewModel
    {
      get => this.smoothingIntensityKind;
      private set => this.smoothingIntensityKind = value;
    }

    /// <summary>
    /// Exposes the unit settings of the editable project settings object, not those of the
    /// defaults.
    /// </summary>
    public IUnitSettings UnitSettings => (IUnitSettings) this.projectSettings.UnitSettings;

    public bool ApplyMinEdgeLength
    {
      get
      {
        return this.contourSettings.ApplyMinEdgeLength;
      }
      set
      {
        if (this.contourSettings.ApplyMinEdgeLength == value)
          return;
        this.contourSettings.ApplyMinEdgeLength = value;
        this.NotifyOfPropertyChange(nameof (ApplyMinEdgeLength));
      }
    }

    /// <summary>
    /// Depends on enum order. Only kinds whose underlying value is not above PlanimetricFill appear
    /// in the definition kind list.
    /// </summary>
    public bool FilterCutFillDefinitionKind(object o)
    {
      return (CutFillDefinitionKind) o <= CutFillDefinitionKind.PlanimetricFill;
    }

    /// <summary>
    /// Closes without calling Store, so nothing is passed to the mediators.
    /// </summary>
    public void OnCancel() => this.CloseScreen(new bool?(false));

    /// <summary>
    /// Store must run before the screen closes. Both this and OnCancel pass false to CloseScreen.
    /// </summary>
    public void OnOk()
    {
      this.Store();
      this.CloseScreen(new bool?(false));
    }

    /// <summary>
    /// Only Default and Tolerance have tooltips; other modes and arguments that are not a ColorMode
    /// get an empty string.
    /// </summary>
    private static string ColorModeToolTipSelector(object arg)
    {
      if (!(arg is ColorMode colorMode))
        return string.Empty;
      if (colorMode == ColorMode.Default)
        return Resources.ColorMode_Default_ToolTip;
      return colorMode == ColorMode.Tolerance ? Resources.ColorMode_CutFillMapTolerance_ToolTip : string.Empty;
    }

    /// <summary>
    /// Tolerance gets its own tooltip, and every other options value, None included, falls through
    /// to the UseMaxDistance tooltip.
    /// </summary>
    private static string CutFillMapCalculationOptionsToolTipSelector(object arg)
    {
      if (!(arg is CutFillMapCalculationOptions calculationOptions))
        return string.Empty;
      return calculationOptions == CutFillMapCalculationOptions.Tolerance ? Resources.CutFillMapCalculationOptions_Tolerance_ToolTip : Resources.CutFillMapCalculationOptions_UseMaxDistance_ToolTip;
    }

    /// <summary>
    /// Each mediator's current settings are updated from the matching edited object. A mediator
    /// whose Settings is null is skipped by the null-conditional call, so nothing is written for
    /// that group.
    /// </summary>
    private void Store()
    {
      this.contourSettings.SmoothingKind = this.SmoothingKind;
      this.meshingSettingsMediator.Settings?.Update(this.meshingSettings);
      this.contourSettingsMediator.Settings?.Update(this.contourSettings);
      this.cutFillMapSettingsMediator.Settings?.Update(this.cutFillMapSettings);
      this.projectSettingsMediator.Settings?.Update(this.projectSettings);
    }

    /// <summary>
    /// Reads CalculationOptions each time it is called, so the list's filter uses the options
    /// current when it is evaluated.
    /// </summary>
    private bool IsColorModeDisplayed(object o)
    {
      return CutFillMapViewModel.ColorModeDisplayPredicate(o, this.CalculationOptions);
    }
  }
}
