using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    /// <summary>
    ///   Contains the logic and data for the "Settings" group where you can change the different project settings.
    /// </summary>
    public sealed class SurfacesParametersViewModel : SettingGroupBase, IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>
    {
        /// <summary>
        /// Resolved lazily from the service provider the first time a project is activated, then
        /// shared by all instances.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(
                () => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        private readonly ActiveProjectSettingMediator<ContourSettings> contourSettingsMediator;
        private readonly ActiveProjectSettingMediator<CutFillMapSettings> cutFillMapSettingsMediator;
        private readonly ActiveProjectSettingMediator<MeshingSettings> meshingSettingsMediator;
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        private Lazy<ContourSettings> contourSettings;
        private Lazy<CutFillMapSettings> cutFillMapSettings;
        private Lazy<MeshingSettings> meshingSettings;
        private Lazy<ProjectSettings> projectSettings;
        private EnumViewModel calculationOptionsViewModel;
        private readonly EnumViewModel colorDistributionKindViewModel;
        private EnumViewModel colorModeViewModel;
        private EnumViewModel cutFillDefinitionKindViewModel;
        private readonly EnumViewModel directionKindViewModel;
        private IDocumentContext documentContext;
        private EnumViewModel smoothingIntensityKindViewModel;

        /// <summary>
        ///   Gets a value indicating whether [allow maximum value of maximum fill tolerance].
        /// </summary>
        /// <value><c>true</c> if [allow maximum value of maximum fill tolerance]; otherwise, <c>false</c>.</value>
        public bool AllowMaxValueOfMaxFillTolerance
        {
            // Both Allow flags depend on the two tolerances together. For example, with
            // MaxFillTolerance at -0.5 and MaxCutTolerance at 0.2, both are true. With
            // MaxFillTolerance at 0.1, both are false. For this reason each tolerance setter
            // raises both.
            get { return MaxFillTolerance <= 0.0 && MaxCutTolerance > 0.0; }
        }

        /// <summary>
        ///   Gets a value indicating whether [allow minimum value of maximum cut tolerance].
        /// </summary>
        /// <value><c>true</c> if [allow minimum value of maximum cut tolerance]; otherwise, <c>false</c>.</value>
        public bool AllowMinValueOfMaxCutTolerance
        {
            // Fill-side tolerances are negative and cut-side tolerances are non-negative in this
            // check. A zero cut tolerance still counts here, while a zero fill tolerance counts
            // only in AllowMaxValueOfMaxFillTolerance.
            get { return MaxCutTolerance >= 0.0 && MaxFillTolerance < 0.0; }
        }

        /// <summary>
        ///   Gets the CalculationOptions.
        /// </summary>
        /// <value>The CalculationOptions.</value>
        public CutFillMapCalculationOptions CalculationOptions
        {
            get { return cutFillMapSettings.Value.CalculationOptions; }
            set
            {
                if (!Equals(CalculationOptions, value))
                {
                    cutFillMapSettings.Value.CalculationOptions = value;
                    CalculationOptionsViewModel.Value = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "CalculationOptions");
                    // The colour mode list is rebuilt rather than updated because its display
                    // predicate captures CalculationOptions. A new instance with a raised property
                    // change is what makes the view re-query which colour modes to show.
                    ColorModeViewModel = new EnumViewModel(typeof (ColorMode), ColorMode, o =>
                        Alrinor.Sprout.Dom.Windows.Features.CutFillMapViewModel.
                            ColorModeDisplayPredicate(o, CalculationOptions), o => null, ColorModeToolTipSelector);
                    NotifyOfPropertyChange("ColorModeViewModel");
                    // Changing the calculation options resets the colour mode. It becomes
                    // Tolerance when the Tolerance flag is now set and Default otherwise, so any
                    // colour mode the user picked earlier is discarded. This runs after the new
                    // ColorModeViewModel is built, so the setter updates the fresh view model.
                    ColorMode = CanShowToleranceValues ? ColorMode.Tolerance : ColorMode.Default;
                    NotifyOfPropertyChange("CanShowToleranceValues");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the calculation options view model.
        /// </summary>
        /// <value>The calculation options view model.</value>
        public EnumViewModel CalculationOptionsViewModel
        {
            get { return calculationOptionsViewModel; }
            private set { calculationOptionsViewModel = value; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance can set the default cut fill settings.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can set the default cut fill settings; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetDefaultCutFillMapSettings
        {
            get
            {
                // Null means no active project, so the reset is disabled.
                ISettingGovernor<CutFillMapSettings> settings = cutFillMapSettingsMediator.Settings;
                return settings != null && !settings.EqualsDefault;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance can set the default cut / fill definition kind.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can set the default cut / fill definition kind; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetDefaultCutFillSettings
        {
            get
            {
                ISettingGovernor<ProjectSettings> settings = projectSettingsMediator.Settings;
                // Compares only CutFillDefinitionKind rather than EqualsDefault, because the
                // matching reset touches only that field. Other differences in ProjectSettings
                // must not enable the reset button.
                return settings == null
                    ? false
                    : settings.Current.CutFillDefinitionKind != settings.Default.CutFillDefinitionKind;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance can set default values contours.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can set default values contours; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetDefaultValuesContours
        {
            get
            {
                ISettingGovernor<ContourSettings> settings = contourSettingsMediator.Settings;
                return settings != null && !settings.EqualsDefault;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance can set default values meshing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can set default values meshing; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetDefaultValuesMeshing
        {
            get
            {
                ISettingGovernor<MeshingSettings> settings = meshingSettingsMediator.Settings;
                return settings != null && !settings.EqualsDefault;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance can show tolerance values.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can show tolerance values; otherwise, <c>false</c>.
        /// </value>
        public bool CanShowToleranceValues
        {
            // Tests a single bit of the flags enum. Any combination that includes Tolerance yields
            // true.
            get { return (CalculationOptions & CutFillMapCalculationOptions.Tolerance) > 0; }
        }

        /// <summary>
        ///   Gets or sets the color distribution mode.
        /// </summary>
        /// <value>
        ///   The color distribution mode.
        /// </value>
        public ColorDistributionKind ColorDistributionKind
        {
            get { return cutFillMapSettings.Value.ColorDistributionKind; }
            set
            {
                if (!Equals(cutFillMapSettings.Value.ColorDistributionKind, value))
                {
                    cutFillMapSettings.Value.ColorDistributionKind = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "ColorDistributionKind");
                }
            }
        }

        /// <summary>
        ///   Gets the color distribution mode view model.
        /// </summary>
        /// <value>
        ///   The color distribution mode view model.
        /// </value>
        public EnumViewModel ColorDistributionKindViewModel
        {
            get { return colorDistributionKindViewModel; }
        }

        /// <summary>
        ///   Gets or sets the color mode.
        /// </summary>
        /// <value>The color mode.</value>
        public ColorMode ColorMode
        {
            get { return cutFillMapSettings.Value.ColorMode; }
            set
            {
                if (!Equals(cutFillMapSettings.Value.ColorMode, value))
                {
                    cutFillMapSettings.Value.ColorMode = value;
                    ColorModeViewModel.Value = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "ColorMode");
                    // The ramp is looked up by colour mode, so a mode change must also refresh
                    // ColorRamp.
                    NotifyOfPropertyChange("ColorRamp");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the color mode view model.
        /// </summary>
        /// <value>The color mode view model.</value>
        public EnumViewModel ColorModeViewModel
        {
            get { return colorModeViewModel; }
            private set { colorModeViewModel = value; }
        }

        /// <summary>
        ///   Gets or sets the color ramp mode.
        /// </summary>
        /// <value>
        ///   The color ramp mode.
        /// </value>
        public ColorRamp ColorRamp
        {
            get
            {
                ColorRamp ramp;
                // A colour mode without a stored ramp yields null rather than throwing.
                if (cutFillMapSettings.Value.ColorRamps.TryGetValue(ColorMode, out ramp))
                {
                    return ramp;
                }

                return null;
            }
            set
            {
                // Stores the ramp under the current colour mode, so each colour mode keeps its own
                // ramp. There is no equality check, so every assignment saves.
                cutFillMapSettings.Value.ColorRamps[cutFillMapSettings.Value.ColorMode] = value;
                SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "ColorRamp");
            }
        }

        /// <summary>
        ///   Gets or sets the cut fill definition kind.
        /// </summary>
        /// <value>
        ///   The cut fill definition kind.
        /// </value>
        public CutFillDefinitionKind CutFillDefinitionKind
        {
            get { return projectSettings.Value.CutFillDefinitionKind; }
            set
            {
                if (!Equals(projectSettings.Value.CutFillDefinitionKind, value))
                {
                    projectSettings.Value.CutFillDefinitionKind = value;
                    SaveAndNotify(projectSettingsMediator, projectSettings, "CutFillDefinitionKind");
                    // SaveAndNotify already raises this name, so the property is announced twice.
                    NotifyOfPropertyChange("CutFillDefinitionKind");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the cut fill definition kind view model.
        /// </summary>
        /// <value>
        ///   The cut fill definition kind view model.
        /// </value>
        public EnumViewModel CutFillDefinitionKindViewModel
        {
            get { return cutFillDefinitionKindViewModel; }
            private set { cutFillDefinitionKindViewModel = value; }
        }

        /// <summary>
        ///   Gets the default contour settings.
        /// </summary>
        /// <value>
        ///   The default contour settings.
        /// </value>
        public ContourSettings DefaultContourSettings
        {
            get { return contourSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        ///   Gets the default cut fill map settings.
        /// </summary>
        /// <value>
        ///   The default cut fill map settings.
        /// </value>
        public CutFillMapSettings DefaultCutFillMapSettings
        {
            get { return cutFillMapSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        ///   Gets the default meshing settings.
        /// </summary>
        /// <value>
        ///   The default meshing settings.
        /// </value>
        public MeshingSettings DefaultMeshingSettings
        {
            get { return meshingSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        ///   Gets or sets the direction kind.
        /// </summary>
        /// <value>
        ///   The direction kind.
        /// </value>
        public CutFillMapDirectionKind DirectionKind
        {
            get { return cutFillMapSettings.Value.DirectionKind; }
            set
            {
                if (!Equals(cutFillMapSettings.Value.DirectionKind, value))
                {
                    cutFillMapSettings.Value.DirectionKind = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "DirectionKind");
                }
            }
        }

        /// <summary>
        ///   Gets the direction kind view model.
        /// </summary>
        /// <value>
        ///   The direction kind view model.
        /// </value>
        public EnumViewModel DirectionKindViewModel
        {
            get { return directionKindViewModel; }
        }

        /// <summary>
        ///   Gets or sets the document context.
        /// </summary>
        /// <value>
        ///   The document context.
        /// </value>
        public IDocumentContext DocumentContext
        {
            get { return documentContext; }
            private set { documentContext = value; }
        }

        /// <summary>
        ///   Gets or sets the major frequency.
        /// </summary>
        /// <value>
        ///   The major frequency.
        /// </value>
        public int MajorFrequency
        {
            get { return contourSettings.Value.MajorFrequency; }
            set
            {
                if (!Equals(contourSettings.Value.MajorFrequency, value))
                {
                    contourSettings.Value.MajorFrequency = value;
                    SaveAndNotify(contourSettingsMediator, contourSettings, "MajorFrequency");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the maximum cut tolerance.
        /// </summary>
        /// <value>
        ///   The maximum cut tolerance.
        /// </value>
        public double MaxCutTolerance
        {
            get { return cutFillMapSettings.Value.MaxCutTolerance; }
            set
            {
                // Doubles are compared with a tolerance, so tiny floating-point differences from
                // UI conversion do not trigger a save.
                if (!MathPrecision.AlmostEqual(cutFillMapSettings.Value.MaxCutTolerance, value))
                {
                    cutFillMapSettings.Value.MaxCutTolerance = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "MaxCutTolerance");
                    NotifyOfPropertyChange("AllowMaxValueOfMaxFillTolerance");
                    NotifyOfPropertyChange("AllowMinValueOfMaxCutTolerance");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the maximum fill tolerance.
        /// </summary>
        /// <value>
        ///   The maximum cut fill tolerance.
        /// </value>
        public double MaxFillTolerance
        {
            get { return cutFillMapSettings.Value.MaxFillTolerance; }
            set
            {
                if (!MathPrecision.AlmostEqual(cutFillMapSettings.Value.MaxFillTolerance, value))
                {
                    cutFillMapSettings.Value.MaxFillTolerance = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "MaxFillTolerance");
                    NotifyOfPropertyChange("AllowMaxValueOfMaxFillTolerance");
                    NotifyOfPropertyChange("AllowMinValueOfMaxCutTolerance");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the maximum triangle size.
        /// </summary>
        /// <value>
        ///   The maximum triangle size.
        /// </value>
        public double MaxTriangleSize
        {
            get { return meshingSettings.Value.MaxTriangleSize; }
            set
            {
                if (!MathPrecision.AlmostEqual(meshingSettings.Value.MaxTriangleSize, value))
                {
                    meshingSettings.Value.MaxTriangleSize = value;
                    SaveAndNotify(meshingSettingsMediator, meshingSettings, "MaxTriangleSize");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the minimum contour length.
        /// </summary>
        /// <value>
        ///   The minimum contour length.
        /// </value>
        public double MinContourLength
        {
            get { return cutFillMapSettings.Value.MinContourLength; }
            set
            {
                if (!MathPrecision.AlmostEqual(cutFillMapSettings.Value.MinContourLength, value))
                {
                    cutFillMapSettings.Value.MinContourLength = value;
                    // The decimation tolerance is kept equal to the minimum contour length. There
                    // is no separate property for it on this page.
                    cutFillMapSettings.Value.ContourDecimationTolerance = value;
                    SaveAndNotify(cutFillMapSettingsMediator, cutFillMapSettings, "MinContourLength");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the minimum edge length.
        /// </summary>
        /// <value>
        ///   The minimum edge length.
        /// </value>
        public double MinEdgeLength
        {
            get { return contourSettings.Value.MinEdgeLength; }
            set
            {
                if (!MathPrecision.AlmostEqual(contourSettings.Value.MinEdgeLength, value))
                {
                    contourSettings.Value.MinEdgeLength = value;
                    SaveAndNotify(contourSettingsMediator, contourSettings, "MinEdgeLength");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the minor interval.
        /// </summary>
        /// <value>
        ///   The minor interval.
        /// </value>
        public double MinorInterval
        {
            get { return contourSettings.Value.MinorInterval; }
            set
            {
                if (!MathPrecision.AlmostEqual(contourSettings.Value.MinorInterval, value))
                {
                    contourSettings.Value.MinorInterval = value;
                    SaveAndNotify(contourSettingsMediator, contourSettings, "MinorInterval");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the minimum triangle size.
        /// </summary>
        /// <value>
        ///   The minimum triangle size.
        /// </value>
        public double MinTriangleSize
        {
            get { return meshingSettings.Value.MinTriangleSize; }
            set
            {
                if (!MathPrecision.AlmostEqual(meshingSettings.Value.MinTriangleSize, value))
                {
                    meshingSettings.Value.MinTriangleSize = value;
                    SaveAndNotify(meshingSettingsMediator, meshingSettings, "MinTriangleSize");
                }
            }
        }

        /// <summary>
        ///   Gets the current project settings.
        /// </summary>
        /// <value>The current project settings.</value>
        public ProjectSettings ProjectSettings
        {
            get { return projectSettings.Value; }
        }

        /// <summary>
        ///   Gets or sets the smoothing intensity kind.
        /// </summary>
        /// <value>
        ///   The smoothing intensity kind.
        /// </value>
        public ContourSmoothingIntensityKind SmoothingIntensityKind
        {
            get { return contourSettings.Value.SmoothingIntensityKind; }
            set
            {
                if (!Equals(contourSettings.Value.SmoothingIntensityKind, value))
                {
                    contourSettings.Value.SmoothingIntensityKind = value;
                    SaveAndNotify(contourSettingsMediator, contourSettings, "SmoothingIntensityKind");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the smoothing intensity kind view model.
        /// </summary>
        /// <value>
        ///   The smoothing intensity kind view model.
        /// </value>
        public EnumViewModel SmoothingIntensityKindViewModel
        {
            get { return smoothingIntensityKindViewModel; }
            private set { smoothingIntensityKindViewModel = value; }
        }

        /// <summary>
        ///   Gets the unit settings.
        /// </summary>
        /// <value>
        ///   The unit settings.
        /// </value>
        public IUnitSettings UnitSettings
        {
            // Casts the project's unit settings. This throws if the stored object does not
            // implement IUnitSettings.
            get { return (IUnitSettings)ProjectSettings.UnitSettings; }
        }

        /// <summary>
        ///   Gets a value indicating whether the minimum edge length is to be applied.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [apply minimum edge length]; otherwise, <c>false</c>.
        /// </value>
        public bool ApplyMinEdgeLength
        {
            get { return contourSettings.Value.ApplyMinEdgeLength; }
            set
            {
                // A bool can be compared exactly, so no tolerance helper is needed here.
                if (contourSettings.Value.ApplyMinEdgeLength != value)
                {
                    contourSettings.Value.ApplyMinEdgeLength = value;
                    SaveAndNotify(contourSettingsMediator, contourSettings, "ApplyMinEdgeLength");
                }
            }
        }

        /// <summary>
        ///   Sets the default cut map settings.
        /// </summary>
        public void SetDefaultCutFillMapSettings()
        {
            // Without an active project there is nothing to update. The local copy is still
            // re-cloned from the defaults below.
            if (cutFillMapSettingsMediator.Settings != null)
            {
                cutFillMapSettingsMediator.Settings.Update(cutFillMapSettingsMediator.DefaultSettings);
            }

            // A reset replaces the Lazy, so the next read takes a fresh writable copy from the
            // mediator instead of the stale edited clone. When no project is active, that copy is
            // a new clone of the defaults.
            InitializeCutFillMapSettings();
            Refresh();
        }

        /// <summary>
        ///   Sets the default cut definition kind.
        /// </summary>
        public void SetDefaultCutFillSettings()
        {
            ProjectSettings defaultProjectSettings;

            var projectSettingsMediatorSettings = projectSettingsMediator.Settings;

            if (projectSettingsMediatorSettings == null)
            {
                defaultProjectSettings = null;
            }
            else
            {
                // Only CutFillDefinitionKind is reset, not the whole ProjectSettings. The current
                // writable copy is taken and just that one field is overwritten, so unit and other
                // project settings survive the reset.
                defaultProjectSettings = projectSettingsMediatorSettings.GetWritableSettings();
            }

            // Leaves the method with no effect when no project is active. Unlike the other resets,
            // it does not reinitialise or refresh.
            if (defaultProjectSettings == null)
            {
                return;
            }

            defaultProjectSettings.CutFillDefinitionKind = projectSettingsMediator.DefaultSettings.CutFillDefinitionKind;

            projectSettingsMediator.Settings.Update(defaultProjectSettings);

            InitializeProjectSettings();

            Refresh();
        }

        /// <summary>
        ///   Sets the default values contours.
        /// </summary>
        public void SetDefaultValuesContours()
        {
            if (contourSettingsMediator.Settings != null)
            {
                contourSettingsMediator.Settings.Update(contourSettingsMediator.DefaultSettings);
            }

            InitializeContourSettings();
            Refresh();
        }

        /// <summary>
        ///   Sets the default values meshing.
        /// </summary>
        public void SetDefaultValuesMeshing()
        {
            if (meshingSettingsMediator.Settings != null)
            {
                meshingSettingsMediator.Settings.Update(meshingSettingsMediator.DefaultSettings);
            }

            InitializeMeshingSettings();
            Refresh();
        }

        /// <summary>
        /// Clears the context on deactivation so bindings stop referring to the outgoing project.
        /// The cached settings copies are not reinitialised here.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            DocumentContext = null;
            Refresh();
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // Resolves the document context for the newly activated project through the shared
            // manager, which is fetched once on first use.
            DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            InitializeProjectSettings();
            InitializeContourSettings();
            InitializeCutFillMapSettings();
            InitializeMeshingSettings();
            Refresh();
        }

        /// <summary>
        ///   Method that gets executed on activation.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The settings must be initialised before the enum view models below, because those
            // read the Lazy values at construction.
            InitializeProjectSettings();

            InitializeContourSettings();

            InitializeCutFillMapSettings();

            InitializeMeshingSettings();

            // Only definition kinds up to CellDriven are offered; see FilterCutFillDefinitionKind.
            CutFillDefinitionKindViewModel = new EnumViewModel(typeof (CutFillDefinitionKind),
                projectSettings.Value.CutFillDefinitionKind, FilterCutFillDefinitionKind);

            SmoothingIntensityKindViewModel = new EnumViewModel(typeof (ContourSmoothingIntensityKind),
                contourSettings.Value.SmoothingIntensityKind);

            // Activation hides Difference from the selectable calculation options. The tool-tip
            // selector still handles it.
            CalculationOptionsViewModel = new EnumViewModel(typeof (CutFillMapCalculationOptions), CalculationOptions,
                o => (CutFillMapCalculationOptions)o != CutFillMapCalculationOptions.Difference,
                Alrinor.Sprout.Dom.Windows.Features.CutFillMapViewModel.CutFillMapCalculationOptionsNameSelector,
                CutFillMapCalculationOptionsToolTipSelector);

            ColorModeViewModel = new EnumViewModel(typeof (ColorMode), ColorMode,
                o =>
                    Alrinor.Sprout.Dom.Windows.Features.CutFillMapViewModel.ColorModeDisplayPredicate(o,
                        CalculationOptions), o => null, ColorModeToolTipSelector);

            Refresh();
        }

        /// <summary>
        /// Non-ColorMode arguments and modes other than Default and Tolerance get an empty tool
        /// tip.
        /// </summary>
        private static string ColorModeToolTipSelector(object arg)
        {
            if (!(arg is ColorMode))
            {
                return string.Empty;
            }

            var value = (ColorMode)arg;
            if (value == ColorMode.Default)
            {
                return Resources.ColorMode_Default_ToolTip;
            }

            return value == ColorMode.Tolerance
                ? Resources.ColorMode_CutFillMapTolerance_ToolTip
                : string.Empty;
        }

        private static string CutFillMapCalculationOptionsToolTipSelector(object arg)
        {
            if (!(arg is CutFillMapCalculationOptions))
            {
                return string.Empty;
            }

            var value = (CutFillMapCalculationOptions)arg;
            if (value == CutFillMapCalculationOptions.Tolerance)
            {
                return Resources.CutFillMapCalculationOptions_Tolerance_ToolTip;
            }

            // Both branches return the same resource, so every option other than Tolerance shows
            // the same tool tip.
            return value == CutFillMapCalculationOptions.Difference
                ? Resources.CutFillMapCalculationOptions_UseMaxDistance_ToolTip
                : Resources.CutFillMapCalculationOptions_UseMaxDistance_ToolTip;
        }

        private bool FilterCutFillDefinitionKind(object o)
        {
            // Relies on the enum's numeric order. Members declared after CellDriven are hidden, so
            // reordering the enum changes which kinds appear.
            return (CutFillDefinitionKind)o <= CutFillDefinitionKind.CellDriven;
        }

        /// <summary>
        /// Each call discards the cached copy. The Lazy defers the choice between the project's
        /// writable settings and a clone of the defaults until first read, so the value reflects
        /// whichever project is active at that moment.
        /// </summary>
        private void InitializeContourSettings()
        {
            contourSettings = new Lazy<ContourSettings>(() => contourSettingsMediator.Settings == null
                ? contourSettingsMediator.DefaultSettings.CreateWritableClone()
                : contourSettingsMediator.Settings.GetWritableSettings());
        }

        private void InitializeCutFillMapSettings()
        {
            cutFillMapSettings = new Lazy<CutFillMapSettings>(() => cutFillMapSettingsMediator.Settings == null
                ? cutFillMapSettingsMediator.DefaultSettings.CreateWritableClone()
                : cutFillMapSettingsMediator.Settings.GetWritableSettings());

            // This filter hides Difference, matching the view model that OnActivate builds, so the
            // list a user sees is the same after activation and after a reset.
            CalculationOptionsViewModel = new EnumViewModel(typeof (CutFillMapCalculationOptions), CalculationOptions,
                o => (CutFillMapCalculationOptions)o != CutFillMapCalculationOptions.Difference,
                Alrinor.Sprout.Dom.Windows.Features.CutFillMapViewModel.CutFillMapCalculationOptionsNameSelector,
                CutFillMapCalculationOptionsToolTipSelector);

            ColorModeViewModel = new EnumViewModel(typeof (ColorMode), ColorMode,
                o =>
                    Alrinor.Sprout.Dom.Windows.Features.CutFillMapViewModel.ColorModeDisplayPredicate(o,
                        CalculationOptions), o => null, ColorModeToolTipSelector);
        }

        private void InitializeMeshingSettings()
        {
            meshingSettings = new Lazy<MeshingSettings>(() => meshingSettingsMediator.Settings == null
                ? meshingSettingsMediator.DefaultSettings.CreateWritableClone()
                : meshingSettingsMediator.Settings.GetWritableSettings());
        }

        private void InitializeProjectSettings()
        {
            projectSettings = new Lazy<ProjectSettings>(() => projectSettingsMediator.Settings == null
                ? projectSettingsMediator.DefaultSettings.CreateWritableClone()
                : projectSettingsMediator.Settings.GetWritableSettings());
        }

        /// <summary>
        /// Writes the edited copy back to the active project only when one exists; with no project
        /// the edit stays in the local clone and is shown but not persisted. Every setter funnels
        /// through here, so all four CanSetDefault flags are re-raised on each change, because a
        /// single edit can move any one group away from or back to its defaults.
        /// </summary>
        private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting,
            string propertyName) where T : PersistenceSettings, new()
        {
            if (settingsMediator.Settings != null)
            {
                settingsMediator.Settings.Update(setting.Value);
            }

            NotifyOfPropertyChange(propertyName);
            NotifyOfPropertyChange("CanSetDefaultValuesContours");
            NotifyOfPropertyChange("CanSetDefaultCutFillMapSettings");
            NotifyOfPropertyChange("CanSetDefaultValuesMeshing");
            NotifyOfPropertyChange("CanSetDefaultCutFillSettings");
        }
    }
}
