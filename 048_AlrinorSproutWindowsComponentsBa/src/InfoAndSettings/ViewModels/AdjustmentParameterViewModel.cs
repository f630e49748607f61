/*
 * Presents a project's adjustment settings as one flat set of bindable properties, and conducts
 * seven child settings view models that stay active alongside it. Most getters read through the
 * matching child. Setters compare the new value with a writable AdjustmentSettings copy held in a
 * Lazy field, write it there, pass the copy to the mediator's Settings through Update when one
 * exists, and raise change notifications. Both Lazy fields are built in the constructor and
 * rebuilt on every activation, so the writable copy is fetched afresh the first time it is read
 * after activation. Four reset methods copy a group of values from the mediator's defaults, and
 * the matching CanSet properties compare the current copy with those defaults.
 */
#region Using directives

using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;

#endregion

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
  /// <summary>
  /// Uses the AllActive collection conductor, so every child in Items is activated and deactivated
  /// together with this screen rather than one at a time. The view binds to this single object, and
  /// its pass-through properties expose the children's members under one name each.
  /// </summary>
  public sealed class AdjustmentParameterViewModel : Conductor<AdjustmentSettingsBase>.Collection.AllActive
  {
    #region static methods

    /// <summary>
    /// Takes object rather than ParameterUsage so it can serve where a boxed item is handed to a
    /// predicate. The argument is unboxed to the enum, so a null argument throws
    /// NullReferenceException. A boxed value that is neither ParameterUsage nor its underlying
    /// integer type throws InvalidCastException.
    /// </summary>
    public static bool FilterAdvancedTerrestrialParameterUsage(object o)
    {
      var usage = (ParameterUsage)o;
      // Compares the underlying enum numbers, so the result depends on how ParameterUsage values
      // are numbered relative to Unknown, not on their names; Unknown itself passes.
      return usage <= ParameterUsage.Unknown;
    }

    #endregion

    #region private fields

    /// <summary>
    /// Gives access to the active project's adjustment settings and to their defaults. When its
    /// Settings is null, Update is skipped everywhere in this class, so edits stay only in the
    /// local writable copy.
    /// </summary>
    private readonly ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator;
    /// <summary>
    /// Exposed through the refraction and scale-factor-correction pass-through properties.
    /// </summary>
    private readonly AdvancedTerrestrialParametersViewModel advancedTerrestrialParametersViewModel;
    /// <summary>
    /// Holds coordinate system, height kind, rotation and scale state. It is the only child whose
    /// PropertyChanged is forwarded by this class.
    /// </summary>
    private readonly CoordinateSystemViewModel coordinateSystemViewModel;
    private readonly GeneralSettingsViewModel generalSettingsViewModel;
    private readonly GNSSAccuracyInformationViewModel gnssAccuracyInformationViewModel;
    private readonly LevelAccuracyInformationViewModel levelAccuracyInformationViewModel;
    /// <summary>
    /// Used here only to build the projectSettings copy; it is otherwise handed to the children.
    /// </summary>
    private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator;
    private readonly TestingCriteriaViewModel testingCriteriaViewModel;
    private readonly TPSAccuracyInformationViewModel tpsAccuracyInformationViewModel;
    /// <summary>
    /// Not readonly because InitializeAdjustmentSettings replaces it on every activation. Every
    /// setter reads Value, so the factory runs on the first property read or write after each
    /// replacement.
    /// </summary>
    private Lazy<AdjustmentSettings> adjustmentSettings;
    /// <summary>
    /// Rebuilt on activation in the same way as adjustmentSettings; read only by the
    /// ProjectSettings property.
    /// </summary>
    private Lazy<ProjectSettings> projectSettings;

    #endregion

    #region constructors

    public AdjustmentParameterViewModel()
    {
      // The selector reads AdjustmentSettings from its argument. Both mediators must exist before
      // the Lazy fields are created, because those factories read them.
      this.adjustmentSettingMediator =
        ActiveProjectSettingMediator.Create<AdjustmentSettings>(
          p => p.AdjustmentSettings);
      this.projectSettingMediator = ActiveProjectSettingMediator.Create<ProjectSettings>(p => p.ProjectSettings);
      // Both Lazy fields are assigned before any child exists, so a property read cannot meet a
      // null field. The factories themselves run later, on first access to Value, not here.
      this.InitializeProjectSettings();
      this.InitializeAdjustmentSettings();
      // Each child receives the same two mediator instances that this class uses, so all of them
      // work against the same project's settings and defaults.
      this.generalSettingsViewModel = new GeneralSettingsViewModel(this.projectSettingMediator,
                                                                   this.adjustmentSettingMediator);
      this.tpsAccuracyInformationViewModel = new TPSAccuracyInformationViewModel(this.projectSettingMediator,
        this.adjustmentSettingMediator);
      this.gnssAccuracyInformationViewModel = new GNSSAccuracyInformationViewModel(this.projectSettingMediator,
        this.adjustmentSettingMediator);
      this.levelAccuracyInformationViewModel = new LevelAccuracyInformationViewModel(this.projectSettingMediator,
        this.adjustmentSettingMediator);
      this.testingCriteriaViewModel = new TestingCriteriaViewModel(this.projectSettingMediator,
                                                                   this.adjustmentSettingMediator);
      this.advancedTerrestrialParametersViewModel =
        new AdvancedTerrestrialParametersViewModel(this.projectSettingMediator, this.adjustmentSettingMediator);
      this.coordinateSystemViewModel = new CoordinateSystemViewModel(this.projectSettingMediator,
                                                                     this.adjustmentSettingMediator);
      // Adding to Items places the children under this conductor, which activates them as part of
      // AllActive. Items keeps the children in the order they are added.
      this.Items.Add(this.generalSettingsViewModel);
      this.Items.Add(this.tpsAccuracyInformationViewModel);
      this.Items.Add(this.gnssAccuracyInformationViewModel);
      this.Items.Add(this.levelAccuracyInformationViewModel);
      this.Items.Add(this.testingCriteriaViewModel);
      this.Items.Add(this.advancedTerrestrialParametersViewModel);
      this.Items.Add(this.coordinateSystemViewModel);
    }

    #endregion

    #region public properties

    /// <summary>
    /// Holds the squared factor but shows its integer square root, truncated. For example, a stored
    /// 10 gives Sqrt 3.16…, which displays as 3, and a stored 9 also displays as 3.
    /// </summary>
    public int AbsoluteErrorEllipseVisualisationScaleFactor
    {
      get
      {
        return (int)System.Math.Sqrt(this.adjustmentSettings.Value.AbsoluteErrorEllipseVisualisationScaleFactor);
      }

      set
      {
        // Squares the entered value to get the stored factor, so 3 becomes 9 and -3 also becomes
        // 9. Entries above 46340 exceed the int range once squared.
        var newValue = value * value;

        // Compares with the stored factor truncated to int, not with the displayed root. If 10 is
        // stored and shows as 3, entering 3 gives 9, which differs from 10, so 9 is written.
        if (newValue != (int)this.adjustmentSettings.Value.AbsoluteErrorEllipseVisualisationScaleFactor)
        {
          // An entry of zero stores the default factor as it stands, without squaring it again; it
          // is the stored form that the getter then takes the root of.
          this.adjustmentSettings.Value.AbsoluteErrorEllipseVisualisationScaleFactor = newValue == 0 ? this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor : newValue;

          // Reads the mediator's Settings once into a local and calls Update only when it is
          // non-null. Otherwise the new factor lives only in the writable copy.
          var settingsMediatorSettings = this.adjustmentSettingMediator.Settings;

          if (settingsMediatorSettings != null)
          {
            settingsMediatorSettings.Update(this.adjustmentSettings.Value);
          }
        }
      }
    }

    /// <summary>
    /// Shows the default factor the same way as the live value, as a truncated square root, so a
    /// stored default of 10 displays as 3.
    /// </summary>
    public int AbsoluteErrorEllipseVisualisationScaleFactorDefault
    {
      get
      {
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor);
      }
    }

    /// <summary>
    /// This property and the ones like it return a child view model's member unchanged, so the view
    /// can bind every settings group through this one object.
    /// </summary>
    public EnumViewModel AdjustmentDimensions
    {
      get { return this.generalSettingsViewModel.AdjustmentDimensionViewModel; }
    }

    public IList<EnumValue> AdjustmentDimensionsValues
    {
      get { return this.generalSettingsViewModel.AdjustmentDimensionsValues; }
    }

    public EnumViewModel AdjustmentKnownStationStochasticsKind
    {
      get { return this.generalSettingsViewModel.AdjustmentKnownStationStochasticsKindViewModel; }
    }

    public IList<EnumValue> AdjustmentKnownStationStochasticsKindValues
    {
      get { return this.generalSettingsViewModel.AdjustmentKnownStationStochasticsKindValues; }
    }

    public EnumViewModel AposterioriValues
    {
      get { return this.testingCriteriaViewModel.AposterioriValues; }
    }

    /// <summary>
    /// Reads the value reported by the GNSS child but compares and writes the value in this class's
    /// writable copy.
    /// </summary>
    public double AprioriGNSS
    {
      get
      {
        return this.gnssAccuracyInformationViewModel.AprioriGNSS;
      }

      set
      {
        // double.Equals treats NaN as equal to NaN, unlike ==, so assigning NaN over a stored NaN
        // is a no-op, and so is assigning the same number again.
        if (!value.Equals(this.adjustmentSettings.Value.AprioriGNSS))
        {
          this.adjustmentSettings.Value.AprioriGNSS = value;

          // Passes the whole writable copy to the mediator. It then raises this name and the four
          // CanSet names, so the reset guards re-evaluate after the edit.
          this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.AprioriGNSS));
        }
      }
    }

    public bool CanEditGNSSCentringAndHeightErrors
    {
      get { return this.gnssAccuracyInformationViewModel.CanEditGNSSCentringAndHeightErrors; }
    }

    public bool CanEditGNSSStandardDeviation
    {
      get { return this.gnssAccuracyInformationViewModel.CanEditGNSSStandardDeviation; }
    }

    public bool CanEditLevelStandardDeviation
    {
      get { return this.levelAccuracyInformationViewModel.CanEditLevelStandardDeviation; }
    }

    /// <summary>
    /// Like the other CanEdit flags for rotation, scale, height kind and parameters, this reads the
    /// coordinate system child. Its changes reach bindings through the forwarding that OnInitialize
    /// sets up.
    /// </summary>
    public bool CanEditRotationX
    {
      get { return this.coordinateSystemViewModel.CanEditRotationX; }
    }

    public bool CanEditRotationY
    {
      get { return this.coordinateSystemViewModel.CanEditRotationY; }
    }

    public bool CanEditRotationZ
    {
      get { return this.coordinateSystemViewModel.CanEditRotationZ; }
    }

    public bool CanEditScale
    {
      get { return this.coordinateSystemViewModel.CanEditScale; }
    }

    public bool CanEditTPSCentringAndHeightErrors
    {
      get { return this.tpsAccuracyInformationViewModel.CanEditTPSCentringAndHeightErrors; }
    }

    public bool CanEditTPSStandardDeviation
    {
      get { return this.tpsAccuracyInformationViewModel.CanEditTPSStandardDeviation; }
    }

    public bool CanSelectHeightKind
    {
      get { return this.coordinateSystemViewModel.CanSelectHeightKind; }
    }

    public bool CanSelectParameters
    {
      get { return this.coordinateSystemViewModel.CanSelectParameters; }
    }

    /// <summary>
    /// Returns false instead of throwing when the Lazy field or its Value is null. Reading Value
    /// here runs the Lazy factory if no property has touched it since the last activation.
    /// </summary>
    public bool CanSetGeneralDefaultValues
    {
      get
      {
        var adjustmentSettings = this.adjustmentSettings;

        if (adjustmentSettings == null)
        {
          return false;
        }

        var settings = adjustmentSettings.Value;

        if (settings == null)
        {
          return false;
        }

        // True when at least one value that AreGeneralSettingsEqual compares differs from the
        // mediator's defaults. Under Caliburn.Micro's Can-prefix convention, this property guards
        // SetGeneralDefaultValues.
        return !AdjustmentSettings.AreGeneralSettingsEqual(settings, this.adjustmentSettingMediator.DefaultSettings);
      }
    }

    /// <summary>
    /// Uses the same null guards as the general check but compares only the GNSS group, and it
    /// guards SetGnssDefaultValues.
    /// </summary>
    public bool CanSetGnssDefaultValues
    {
      get
      {
        var adjustmentSettings = this.adjustmentSettings;

        if (adjustmentSettings == null)
        {
          return false;
        }

        var settings = adjustmentSettings.Value;

        if (settings == null)
        {
          return false;
        }

        return !AdjustmentSettings.AreGNSSSettingsEqual(settings, this.adjustmentSettingMediator.DefaultSettings);
      }
    }

    /// <summary>
    /// Uses the same null guards but compares only the levelling group, and it guards
    /// SetLevelDefaultValues.
    /// </summary>
    public bool CanSetLevelDefaultValues
    {
      get
      {
        var adjustmentSettings = this.adjustmentSettings;

        if (adjustmentSettings == null)
        {
          return false;
        }

        var settings = adjustmentSettings.Value;

        if (settings == null)
        {
          return false;
        }

        return !AdjustmentSettings.AreLevelSettingsEqual(settings, this.adjustmentSettingMediator.DefaultSettings);
      }
    }

    /// <summary>
    /// Uses the same null guards but compares only the TPS group, and it guards
    /// SetTpsDefaultValues.
    /// </summary>
    public bool CanSetTpsDefaultValues
    {
      get
      {
        var adjustmentSettings = this.adjustmentSettings;

        if (adjustmentSettings == null)
        {
          return false;
        }

        var settings = adjustmentSettings.Value;

        if (settings == null)
        {
          return false;
        }

        return !AdjustmentSettings.AreTPSSettingsEqual(settings, this.adjustmentSettingMediator.DefaultSettings);
      }
    }

    public EnumViewModel CentringAndHeightErrorsUsages
    {
      get { return this.tpsAccuracyInformationViewModel.AdjustmentCentringAndHeightErrorUsageViewModel; }
    }

    /// <summary>
    /// Lists the coordinate systems offered by the coordinate system child;
    /// SelectedCoordinateSystem chooses among them.
    /// </summary>
    public IList<AdjustmentCoordinateSystemViewModel> CoordinateSystems
    {
      get { return this.coordinateSystemViewModel.CoordinateSystems; }
    }

    /// <summary>
    /// Comes from the mediator rather than from a copy. It supplies the zero-substitution defaults
    /// and the values shown by the *Default properties.
    /// </summary>
    public AdjustmentSettings DefaultAdjustmentSettings
    {
      get { return this.adjustmentSettingMediator.DefaultSettings; }
    }

    public EnumViewModel GNSSCentringAndHeightErrorsUsages
    {
      get { return this.gnssAccuracyInformationViewModel.AdjustmentGNSSCentringAndHeightErrorUsageViewModel; }
    }

    /// <summary>
    /// Unlike most pass-through properties, this one reads straight from the writable copy instead
    /// of from a child view model.
    /// </summary>
    public double GNSSReferenceCentringError
    {
      get
      {
        return this.adjustmentSettings.Value.GNSSReferenceCentringError;
      }

      set
      {
        // Returns before writing or notifying when the value is unchanged, including NaN over NaN.
        if (value.Equals(this.adjustmentSettings.Value.GNSSReferenceCentringError))
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSReferenceCentringError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.GNSSReferenceCentringError));
      }
    }

    /// <summary>
    /// Reads and writes the writable copy directly and follows the same compare, write and
    /// SaveAndNotify steps as the other GNSS error fields.
    /// </summary>
    public double GNSSReferenceHeightError
    {
      get
      {
        return this.adjustmentSettings.Value.GNSSReferenceHeightError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.GNSSReferenceHeightError))
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSReferenceHeightError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.GNSSReferenceHeightError));
      }
    }

    public double GNSSRoverCentringError
    {
      get
      {
        return this.adjustmentSettings.Value.GNSSRoverCentringError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.GNSSRoverCentringError))
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSRoverCentringError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.GNSSRoverCentringError));
      }
    }

    public double GNSSRoverHeightError
    {
      get
      {
        return this.adjustmentSettings.Value.GNSSRoverHeightError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.GNSSRoverHeightError))
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSRoverHeightError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.GNSSRoverHeightError));
      }
    }

    public EnumViewModel GNSSStandardDeviationUsages
    {
      get { return this.gnssAccuracyInformationViewModel.AdjustmentGNSSStandardDeviationUsageViewModel; }
    }

    public EnumViewModel HeightKinds
    {
      get { return this.coordinateSystemViewModel.HeightKinds; }
    }

    /// <summary>
    /// Reads through the general settings child but compares against the raw value in the writable
    /// copy.
    /// </summary>
    public double IterationCriteria
    {
      get { return this.generalSettingsViewModel.IterationCriteria; }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.IterationCriteria))
        {
          return;
        }

        // Zero is replaced by the default criterion. The equality check above sees the raw input,
        // so entering 0 still writes the default and raises a change notification. That
        // notification makes the bound field show the default value instead of the 0 that was
        // typed.
        this.adjustmentSettings.Value.IterationCriteria = value.Equals(0.0) ? this.adjustmentSettingMediator.DefaultSettings.IterationCriteria : value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.IterationCriteria));
      }
    }

    public EnumViewModel LevelofConfidence1D
    {
      get { return this.generalSettingsViewModel.AdjustmentLevelofConfidence1DValueViewModel; }
    }

    public EnumViewModel LevelofConfidence2D
    {
      get { return this.generalSettingsViewModel.AdjustmentLevelofConfidence2DValueViewModel; }
    }

    public EnumViewModel LevelofSignificanceValues
    {
      get { return this.testingCriteriaViewModel.AdjustmentLevelofSignificanceValueViewModel; }
    }

    public EnumViewModel LevelStandardDeviationUsages
    {
      get { return this.levelAccuracyInformationViewModel.AdjustmentStandardDeviationUsageViewModel; }
    }

    /// <summary>
    /// Stores the value as given, with no substitution, so zero or a negative count is written
    /// unchanged.
    /// </summary>
    public int MaxNumberOfIterations
    {
      get { return this.generalSettingsViewModel.MaxNumberOfIterations; }

      set
      {
        if (value == this.adjustmentSettings.Value.MaxIterationCount)
        {
          return;
        }

        this.adjustmentSettings.Value.MaxIterationCount = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.MaxNumberOfIterations));
      }
    }

    public EnumViewModel PowerOfTestValues
    {
      get { return this.testingCriteriaViewModel.AdjustmentPowerOfTestViewModel; }
    }

    /// <summary>
    /// The first read after construction or activation runs the Lazy factory: it takes the writable
    /// project settings from the mediator, or a writable clone of the defaults when the mediator
    /// has no Settings.
    /// </summary>
    public ProjectSettings ProjectSettings
    {
      get { return this.projectSettings.Value; }
    }

    public double RefractionCoefficientCorrection
    {
      get
      {
        return this.advancedTerrestrialParametersViewModel.RefractionCoefficientCorrection;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RefractionCoefficientCorrection))
        {
          return;
        }

        this.adjustmentSettings.Value.RefractionCoefficientCorrection = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RefractionCoefficientCorrection));
      }
    }

    /// <summary>
    /// Stores the squared factor and shows the truncated root, as the absolute variant does; a
    /// stored 20 displays as 4.
    /// </summary>
    public int RelativeErrorEllipseVisualisationScaleFactor
    {
      get
      {
        return (int)System.Math.Sqrt(this.adjustmentSettings.Value.RelativeErrorEllipseVisualisationScaleFactor);
      }

      set
      {
        // Entering 4 stores 16, and entering 0 falls back to the default factor below.
        var newValue = value * value;

        if (newValue != (int)this.adjustmentSettings.Value.RelativeErrorEllipseVisualisationScaleFactor)
        {
          this.adjustmentSettings.Value.RelativeErrorEllipseVisualisationScaleFactor = newValue == 0 ? this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor : newValue;
          
          var settingsMediatorSettings = this.adjustmentSettingMediator.Settings;

          if (settingsMediatorSettings != null)
          {
            settingsMediatorSettings.Update(this.adjustmentSettings.Value);
          }

          // The expression form takes the property name from the lambda. The notification is
          // raised directly rather than through SaveAndNotify, so the CanSet names are not raised
          // by this setter.
          this.NotifyOfPropertyChange(() => this.RelativeErrorEllipseVisualisationScaleFactor);
        }
      }
    }

    public int RelativeErrorEllipseVisualisationScaleFactorDefault
    {
      get
      {
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor);
      }
    }

    /// <summary>
    /// Works like the absolute scale factor: it stores the square, shows the truncated root, and
    /// turns zero into the default.
    /// </summary>
    public int ReliabilityBoxVisualisationScaleFactor
    {
      get
      {
        return (int)System.Math.Sqrt(this.adjustmentSettings.Value.ReliabilityBoxVisualisationScaleFactor);
      }

      set
      {
        var newValue = value * value;

        if (newValue != (int)this.adjustmentSettings.Value.ReliabilityBoxVisualisationScaleFactor)
        {
          this.adjustmentSettings.Value.ReliabilityBoxVisualisationScaleFactor = newValue == 0 ? this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor : newValue;

          var settingsMediatorSettings = this.adjustmentSettingMediator.Settings;

          if (settingsMediatorSettings != null)
          {
            settingsMediatorSettings.Update(this.adjustmentSettings.Value);
          }
        }
      }
    }

    /// <summary>
    /// Displays the truncated square root of the default factor.
    /// </summary>
    public int ReliabilityBoxVisualisationScaleFactorDefault
    {
      get
      {
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor);
      }
    }

    /// <summary>
    /// Reads through the coordinate system child and writes the writable copy. The usage setter
    /// below can also change this value, turning NaN into 0.
    /// </summary>
    public double RotationX
    {
      get
      {
        return this.coordinateSystemViewModel.RotationX;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RotationX))
        {
          return;
        }

        this.adjustmentSettings.Value.RotationX = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationX));
      }
    }

    public EnumViewModel RotationXUsage
    {
      get { return this.coordinateSystemViewModel.RotationXUsage; }
    }

    /// <summary>
    /// Follows the same read path and setter steps as RotationX, for the Y axis.
    /// </summary>
    public double RotationY
    {
      get { return this.coordinateSystemViewModel.RotationY; }
      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RotationY))
        {
          return;
        }

        this.adjustmentSettings.Value.RotationY = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationY));
      }
    }

    public EnumViewModel RotationYUsage
    {
      get { return this.coordinateSystemViewModel.RotationYUsage; }
    }

    /// <summary>
    /// Follows the same read path and setter steps as RotationX, for the Z axis.
    /// </summary>
    public double RotationZ
    {
      get { return this.coordinateSystemViewModel.RotationZ; }
      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RotationZ))
        {
          return;
        }

        this.adjustmentSettings.Value.RotationZ = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationZ));
      }
    }

    public EnumViewModel RotationZUsage
    {
      get { return this.coordinateSystemViewModel.RotationZUsage; }
    }

    /// <summary>
    /// Reads through the coordinate system child and writes the writable copy.
    /// SelectedScaleFactorUsage can replace a NaN scale factor with 0.
    /// </summary>
    public double ScaleFactor
    {
      get { return this.coordinateSystemViewModel.ScaleFactor; }
      set
      {
        if (value.Equals(this.adjustmentSettings.Value.ScaleFactor))
        {
          return;
        }

        this.adjustmentSettings.Value.ScaleFactor = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.ScaleFactor));
      }
    }

    /// <summary>
    /// Reads through the advanced terrestrial child. SetGeneralDefaultValues resets it together
    /// with its usage.
    /// </summary>
    public double ScaleFactorCorrection
    {
      get
      {
        return this.advancedTerrestrialParametersViewModel.ScaleFactorCorrection;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.ScaleFactorCorrection))
        {
          return;
        }

        this.adjustmentSettings.Value.ScaleFactorCorrection = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.ScaleFactorCorrection));
      }
    }

    public EnumViewModel ScaleFactorCorrectionUsages
    {
      get { return this.advancedTerrestrialParametersViewModel.AdjustmentScaleFactorCorrectionUsageViewModel; }
    }

    public EnumViewModel ScaleFactorUsage
    {
      get { return this.coordinateSystemViewModel.ScaleFactorUsage; }
    }

    /// <summary>
    /// Compares with the enum stored in the writable copy, so picking the current dimension again
    /// neither saves nor notifies.
    /// </summary>
    public DimensionKind SelectedAdjustmentDimension
    {
      get
      {
        return this.generalSettingsViewModel.SelectedAdjustmentDimension;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.DimensionKind)
        {
          return;
        }

        this.adjustmentSettings.Value.DimensionKind = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedAdjustmentDimension));
      }
    }

    public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
    {
      get
      {
        return this.generalSettingsViewModel.SelectedAdjustmentKnownStationStochasticsKind;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.KnownStationStochasticsKind)
        {
          return;
        }

        this.adjustmentSettings.Value.KnownStationStochasticsKind = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedAdjustmentKnownStationStochasticsKind));
      }
    }

    /// <summary>
    /// There is no equality check, so every assignment reaches the child and the mediator. The
    /// child's own AdjustmentSettings object is passed to Update, not this class's writable copy.
    /// Any change notification comes from the child and is forwarded by the OnInitialize handler.
    /// </summary>
    public AdjustmentCoordinateSystemViewModel SelectedCoordinateSystem
    {
      get { return this.coordinateSystemViewModel.SelectedCoordinateSystem; }

      set
      {
        this.coordinateSystemViewModel.SelectedCoordinateSystem = value;

        var settingsMediatorSettings = this.adjustmentSettingMediator.Settings;

        if (settingsMediatorSettings != null)
        {
          // Passes the child's settings object, so a value held only in this class's copy is not
          // part of this update.
          settingsMediatorSettings.Update(this.coordinateSystemViewModel.AdjustmentSettings);
        }
      }
    }

    public CentringAndHeightErrorUsage SelectedGNSSCentringAndHeightErrorsUsage
    {
      get
      {
        return this.gnssAccuracyInformationViewModel.SelectedGNSSCentringAndHeightErrorsUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.GNSSCentringAndHeightErrorUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSCentringAndHeightErrorUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedGNSSCentringAndHeightErrorsUsage));
        this.NotifyOfPropertyChange("CentringAndHeightErrorUsages");
      }
    }

    public StandardDeviationUsage SelectedGNSSStandardDeviationUsage
    {
      get
      {
        return this.gnssAccuracyInformationViewModel.SelectedGNSSStandardDeviationUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.GNSSStandardDeviationUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.GNSSStandardDeviationUsage = value;

        this.SaveAndNotify(
          this.adjustmentSettingMediator,
          this.adjustmentSettings,
          nameof(this.SelectedGNSSStandardDeviationUsage));
        // Also raises the name of the GNSS standard deviation usage property, so a binding to that
        // usage view model re-reads it together with the selection.
        this.NotifyOfPropertyChange("GNSSStandardDeviationUsages");
      }
    }

    /// <summary>
    /// Uses the same route as SelectedCoordinateSystem: it sets the value on the child, then passes
    /// the child's AdjustmentSettings to Update when the mediator has Settings.
    /// </summary>
    public HeightKind SelectedHeightKind
    {
      get
      {
        return this.coordinateSystemViewModel.SelectedHeightKind;
      }

      set
      {
        this.coordinateSystemViewModel.SelectedHeightKind = value;

        // Reads the mediator's Settings twice rather than into a local; Update is called only when
        // the check finds it non-null.
        if (this.adjustmentSettingMediator.Settings != null)
        {
          this.adjustmentSettingMediator.Settings.Update(
            this.coordinateSystemViewModel.AdjustmentSettings);
        }
      }
    }

    public LevelOfConfidence1D SelectedLevelofConfidence1D
    {
      get
      {
        return this.generalSettingsViewModel.SelectedLevelofConfidence1D;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.LevelOfConfidence1D)
        {
          return;
        }

        this.adjustmentSettings.Value.LevelOfConfidence1D = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedLevelofConfidence1D));
      }
    }

    public LevelOfConfidence2D SelectedLevelofConfidence2D
    {
      get
      {
        return this.generalSettingsViewModel.SelectedLevelofConfidence2D;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.LevelOfConfidence2D)
        {
          return;
        }

        this.adjustmentSettings.Value.LevelOfConfidence2D = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedLevelofConfidence2D));
      }
    }

    public LevelOfSignificance SelectedLevelOfSignificance
    {
      get
      {
        return this.testingCriteriaViewModel.SelectedLevelOfSignificance;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.LevelOfSignificance)
        {
          return;
        }

        this.adjustmentSettings.Value.LevelOfSignificance = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedLevelOfSignificance));
      }
    }

    public StandardDeviationUsage SelectedLevelStandardDeviationUsage
    {
      get
      {
        return this.levelAccuracyInformationViewModel.SelectedLevelStandardDeviationUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.LevelStandardDeviationUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.LevelStandardDeviationUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedLevelStandardDeviationUsage));
        // Also raises the name of the levelling usage property, so its bound usage view model is
        // re-read.
        this.NotifyOfPropertyChange("LevelStandardDeviationUsages");
      }
    }

    public PowerOfTest SelectedPowerOfTest
    {
      get
      {
        return this.testingCriteriaViewModel.SelectedPowerOfTest;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.PowerOfTest)
        {
          return;
        }

        this.adjustmentSettings.Value.PowerOfTest = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedPowerOfTest));
      }
    }

    /// <summary>
    /// Stores the new usage without adjusting the correction value itself.
    /// </summary>
    public ParameterUsage SelectedRefractionCoefficientCorrectionUsage
    {
      get
      {
        return this.advancedTerrestrialParametersViewModel.SelectedRefractionCoefficientCorrectionUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.RefractionCoefficientCorrectionUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.RefractionCoefficientCorrectionUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedRefractionCoefficientCorrectionUsage));
      }
    }

    /// <summary>
    /// The early return compares the raw input with the stored usage. Choosing None while Unknown
    /// is stored therefore passes the check and goes on to save and notify.
    /// </summary>
    public ParameterUsage SelectedRotationXUsage
    {
      get
      {
        return this.coordinateSystemViewModel.SelectedRotationXUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.RotationXUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.RotationXUsage = value;

        // None is never kept. For example, if Fixed is stored and None is chosen, the stored usage
        // becomes Unknown.
        if (this.adjustmentSettings.Value.RotationXUsage == ParameterUsage.None)
        {
          this.adjustmentSettings.Value.RotationXUsage = ParameterUsage.Unknown;
        }

        // Under Unknown, a NaN rotation is replaced by 0. For example, choosing None with
        // RotationX at NaN leaves usage Unknown and RotationX 0.
        if (this.adjustmentSettings.Value.RotationXUsage == ParameterUsage.Unknown)
        {
          if (double.IsNaN(this.adjustmentSettings.Value.RotationX))
          {
            this.adjustmentSettings.Value.RotationX = 0;
          }
        }

        if (this.adjustmentSettings.Value.RotationXUsage == ParameterUsage.None)
        {
          if (!double.IsNaN(this.adjustmentSettings.Value.RotationX))
          {
            this.adjustmentSettings.Value.RotationX = double.NaN;
          }
        }

        // Each of the two calls passes the same copy to Update and raises the four CanSet names.
        // The second call also raises RotationX, so the view re-reads a rotation that may have
        // changed from NaN to 0.
        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedRotationXUsage));
        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationX));
        // Raises the name of the usage view model property so its binding picks up the new
        // selection.
        this.NotifyOfPropertyChange("RotationXUsage");
      }
    }

    /// <summary>
    /// Follows the same steps as SelectedRotationXUsage for the Y axis: None becomes Unknown, a NaN
    /// rotation becomes 0, and the copy is saved twice.
    /// </summary>
    public ParameterUsage SelectedRotationYUsage
    {
      get
      {
        return this.coordinateSystemViewModel.SelectedRotationYUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.RotationYUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.RotationYUsage = value;

        if (this.adjustmentSettings.Value.RotationYUsage == ParameterUsage.None)
        {
          this.adjustmentSettings.Value.RotationYUsage = ParameterUsage.Unknown;
        }

        if (this.adjustmentSettings.Value.RotationYUsage == ParameterUsage.Unknown)
        {
          if (double.IsNaN(this.adjustmentSettings.Value.RotationY))
          {
            this.adjustmentSettings.Value.RotationY = 0;
          }
        }

        if (this.adjustmentSettings.Value.RotationYUsage == ParameterUsage.None)
        {
          if (!double.IsNaN(this.adjustmentSettings.Value.RotationY))
          {
            this.adjustmentSettings.Value.RotationY = double.NaN;
          }
        }

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedRotationYUsage));
        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationY));
        this.NotifyOfPropertyChange("RotationYUsage");
      }
    }

    /// <summary>
    /// Follows the same steps as SelectedRotationXUsage for the Z axis.
    /// </summary>
    public ParameterUsage SelectedRotationZUsage
    {
      get
      {
        return this.coordinateSystemViewModel.SelectedRotationZUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.RotationZUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.RotationZUsage = value;

        if (this.adjustmentSettings.Value.RotationZUsage == ParameterUsage.None)
        {
          this.adjustmentSettings.Value.RotationZUsage = ParameterUsage.Unknown;
        }

        if (this.adjustmentSettings.Value.RotationZUsage == ParameterUsage.Unknown)
        {
          if (double.IsNaN(this.adjustmentSettings.Value.RotationZ))
          {
            this.adjustmentSettings.Value.RotationZ = 0;
          }
        }

        if (this.adjustmentSettings.Value.RotationZUsage == ParameterUsage.None)
        {
          if (!double.IsNaN(this.adjustmentSettings.Value.RotationZ))
          {
            this.adjustmentSettings.Value.RotationZ = double.NaN;
          }
        }

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedRotationZUsage));
        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.RotationZ));
        this.NotifyOfPropertyChange("RotationZUsage");
      }
    }

    public ParameterUsage SelectedScaleFactorCorrectionUsage
    {
      get
      {
        return this.advancedTerrestrialParametersViewModel.SelectedScaleFactorCorrectionUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.ScaleFactorCorrectionUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.ScaleFactorCorrectionUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedScaleFactorCorrectionUsage));
      }
    }

    /// <summary>
    /// Follows the rotation usage pattern. None is stored as Unknown, and under Unknown a NaN
    /// ScaleFactor becomes 0, not 1.
    /// </summary>
    public ParameterUsage SelectedScaleFactorUsage
    {
      get
      {
        return this.coordinateSystemViewModel.SelectedScaleFactorUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.ScaleFactorUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.ScaleFactorUsage = value;

        if (this.adjustmentSettings.Value.ScaleFactorUsage == ParameterUsage.None)
        {
          this.adjustmentSettings.Value.ScaleFactorUsage = ParameterUsage.Unknown;
        }

        if (this.adjustmentSettings.Value.ScaleFactorUsage == ParameterUsage.Unknown)
        {
          if (double.IsNaN(this.adjustmentSettings.Value.ScaleFactor))
          {
            this.adjustmentSettings.Value.ScaleFactor = 0;
          }
        }

        if (this.adjustmentSettings.Value.ScaleFactorUsage == ParameterUsage.None)
        {
          if (!double.IsNaN(this.adjustmentSettings.Value.ScaleFactor))
          {
            this.adjustmentSettings.Value.ScaleFactor = double.NaN;
          }
        }

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedScaleFactorUsage));
        // Raises ScaleFactor as well, because the step above may have replaced a NaN scale factor
        // with 0.
        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.ScaleFactor));
        this.NotifyOfPropertyChange("ScaleFactorUsage");
      }
    }

    /// <summary>
    /// Compares with AposterioriUsage in the writable copy, so reselecting the current value has no
    /// effect.
    /// </summary>
    public AposterioriUsage SelectedSigmaAposteriori
    {
      get
      {
        return this.testingCriteriaViewModel.SelectedSigmaAposteriori;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.AposterioriUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.AposterioriUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.SelectedSigmaAposteriori));
      }
    }

    public CentringAndHeightErrorUsage SelectedTPSCentringAndHeightErrorsUsage
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.SelectedTPSCentringAndHeightErrorsUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.TPSCentringAndHeightErrorUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.TPSCentringAndHeightErrorUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedTPSCentringAndHeightErrorsUsage));
        this.NotifyOfPropertyChange("CentringAndHeightErrorUsages");
      }
    }

    public StandardDeviationUsage SelectedTPSStandardDeviationUsage
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.SelectedTPSStandardDeviationUsage;
      }

      set
      {
        if (value == this.adjustmentSettings.Value.TPSStandardDeviationUsage)
        {
          return;
        }

        this.adjustmentSettings.Value.TPSStandardDeviationUsage = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.SelectedTPSStandardDeviationUsage));
        // Raises the name of the TPS standard deviation usage property so its bound usage view
        // model is re-read.
        this.NotifyOfPropertyChange("StandardDeviationUsages");
      }
    }

    /// <summary>
    /// The stored field is AbsoluteStandardDeviationDirection; the property name differs from the
    /// settings member it writes.
    /// </summary>
    public double StandardDeviationDirection
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.StandardDeviationDirection;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.AbsoluteStandardDeviationDirection))
        {
          return;
        }

        this.adjustmentSettings.Value.AbsoluteStandardDeviationDirection = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.StandardDeviationDirection));
      }
    }

    public double StandardDeviationGNSSBaselineAbsolute
    {
      get
      {
        return this.gnssAccuracyInformationViewModel.StandardDeviationGNSSBaselineAbsolute;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.AbsoluteStandardDeviationGNSSBaseline))
        {
          return;
        }

        this.adjustmentSettings.Value.AbsoluteStandardDeviationGNSSBaseline = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationGNSSBaselineAbsolute));
      }
    }

    public double StandardDeviationGNSSBaselineRelative
    {
      get
      {
        return this.gnssAccuracyInformationViewModel.StandardDeviationGNSSBaselineRelative;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RelativeStandardDeviationGNSSBaseline))
        {
          return;
        }

        this.adjustmentSettings.Value.RelativeStandardDeviationGNSSBaseline = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.StandardDeviationGNSSBaselineRelative));
      }
    }

    public double StandardDeviationLevelledHeightDifferenceAbsolute
    {
      get
      {
        return this.levelAccuracyInformationViewModel.StandardDeviationLevelledHeightDifferenceAbsolute;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.AbsoluteStandardDeviationLevelledHeightDifference))
        {
          return;
        }

        this.adjustmentSettings.Value.AbsoluteStandardDeviationLevelledHeightDifference = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationLevelledHeightDifferenceAbsolute));
      }
    }

    public double StandardDeviationLevelledHeightDifferenceRelative
    {
      get
      {
        return this.levelAccuracyInformationViewModel.StandardDeviationLevelledHeightDifferenceRelative;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RelativeStandardDeviationLevelledHeightDifference))
        {
          return;
        }

        this.adjustmentSettings.Value.RelativeStandardDeviationLevelledHeightDifference = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationLevelledHeightDifferenceRelative));
      }
    }

    /// <summary>
    /// Writes StandardDeviationLevelMeasurement, a settings member whose name differs from this
    /// property's name.
    /// </summary>
    public double StandardDeviationLevelMeasurementHeightDifferenceAbsolute
    {
      get
      {
        return this.levelAccuracyInformationViewModel.StandardDeviationLevelMeasurementHeightDifferenceAbsolute;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.StandardDeviationLevelMeasurement))
        {
          return;
        }

        this.adjustmentSettings.Value.StandardDeviationLevelMeasurement = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationLevelMeasurementHeightDifferenceAbsolute));
      }
    }

    public double StandardDeviationSlopeDistanceAbsolute
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceAbsolute;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.AbsoluteStandardDeviationDistance))
        {
          return;
        }

        this.adjustmentSettings.Value.AbsoluteStandardDeviationDistance = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationSlopeDistanceAbsolute));
      }
    }

    public double StandardDeviationSlopeDistanceRelative
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.StandardDeviationSlopeDistanceRelative;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.RelativeStandardDeviationDistance))
        {
          return;
        }

        this.adjustmentSettings.Value.RelativeStandardDeviationDistance = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.StandardDeviationSlopeDistanceRelative));
      }
    }

    public EnumViewModel StandardDeviationUsages
    {
      get { return this.tpsAccuracyInformationViewModel.AdjustmentStandardDeviationUsageViewModel; }
    }

    /// <summary>
    /// Writes AbsoluteStandardDeviationZenithAngle, although the property name refers to a vertical
    /// angle.
    /// </summary>
    public double StandardDeviationVerticalAngle
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.StandardDeviationVerticalAngle;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.AbsoluteStandardDeviationZenithAngle))
        {
          return;
        }

        this.adjustmentSettings.Value.AbsoluteStandardDeviationZenithAngle = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StandardDeviationVerticalAngle));
      }
    }

    /// <summary>
    /// There is no equality check, so even an unchanged assignment writes, calls Update and raises
    /// all five notifications.
    /// </summary>
    public bool StoreResultsImmediatelyAfterComputing
    {
      get
      {
        return this.generalSettingsViewModel.StoreResultsImmediatelyAfterComputing;
      }

      set
      {
        this.adjustmentSettings.Value.StoreResultsImmediately = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.StoreResultsImmediatelyAfterComputing));
      }
    }

    public double TPSInstrumentSetupCentringError
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.TPSInstrumentSetupCentringError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.TPSInstrumentSetupCentringError))
        {
          return;
        }

        this.adjustmentSettings.Value.TPSInstrumentSetupCentringError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.TPSInstrumentSetupCentringError));
      }
    }

    public double TPSInstrumentSetupHeightError
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.TPSInstrumentSetupHeightError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.TPSInstrumentSetupHeightError))
        {
          return;
        }

        this.adjustmentSettings.Value.TPSInstrumentSetupHeightError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.TPSInstrumentSetupHeightError));
      }
    }

    public double TPSTargetCentringError
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.TPSTargetCentringError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.TPSTargetCentringError))
        {
          return;
        }

        this.adjustmentSettings.Value.TPSTargetCentringError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.TPSTargetCentringError));
      }
    }

    public double TPSTargetHeightError
    {
      get
      {
        return this.tpsAccuracyInformationViewModel.TPSTargetHeightError;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.TPSTargetHeightError))
        {
          return;
        }

        this.adjustmentSettings.Value.TPSTargetHeightError = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.TPSTargetHeightError));
      }
    }

    /// <summary>
    /// Reads straight from the writable copy. Like StoreResultsImmediatelyAfterComputing, the
    /// setter has no equality check and saves on every assignment.
    /// </summary>
    public bool UseTPSReducedMeasurement
    {
      get
      {
        return this.adjustmentSettings.Value.UseTPSReducedMeasurement;
      }

      set
      {
        this.adjustmentSettings.Value.UseTPSReducedMeasurement = value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings,
                           nameof(this.UseTPSReducedMeasurement));
      }
    }

    public EnumViewModel VerticalRefractionUsages
    {
      get { return this.advancedTerrestrialParametersViewModel.AdjustmentRefractionCoefficientsUsageViewModel; }
    }

    /// <summary>
    /// Replaces zero with the default threshold in the same way as IterationCriteria. Entering 0
    /// writes the default and notifies, so the field then shows the default.
    /// </summary>
    public double VisualisationThreshold
    {
      get
      {
        return this.generalSettingsViewModel.VisualisationThreshold;
      }

      set
      {
        if (value.Equals(this.adjustmentSettings.Value.VisualisationThreshold))
        {
          return;
        }

        this.adjustmentSettings.Value.VisualisationThreshold = value.Equals(0.0) ? this.adjustmentSettingMediator.DefaultSettings.VisualisationThreshold : value;

        this.SaveAndNotify(this.adjustmentSettingMediator, this.adjustmentSettings, nameof(this.VisualisationThreshold));
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Copies values from the mediator's defaults into the writable copy one member at a time.
    /// Besides general options, these include coordinate system, height kind, datum, scale,
    /// rotations and their usages, and the terrestrial corrections. Nothing is copied when the
    /// mediator has no Settings.
    /// </summary>
    public void SetGeneralDefaultValues()
    {
      if (this.adjustmentSettingMediator.Settings != null)
      {
        var jSettings = this.adjustmentSettings.Value;

        jSettings.AbsoluteErrorEllipseVisualisationScaleFactor =
          this.adjustmentSettingMediator.DefaultSettings.AbsoluteErrorEllipseVisualisationScaleFactor;
        jSettings.ReliabilityBoxVisualisationScaleFactor =
          this.adjustmentSettingMediator.DefaultSettings.ReliabilityBoxVisualisationScaleFactor;
        jSettings.RelativeErrorEllipseVisualisationScaleFactor =
          this.adjustmentSettingMediator.DefaultSettings.RelativeErrorEllipseVisualisationScaleFactor;
        jSettings.KnownStationStochasticsKind =
          this.adjustmentSettingMediator.DefaultSettings.KnownStationStochasticsKind;
        jSettings.UseTPSReducedMeasurement = this.adjustmentSettingMediator.DefaultSettings.UseTPSReducedMeasurement;
        jSettings.VisualisationThreshold = this.adjustmentSettingMediator.DefaultSettings.VisualisationThreshold;
        jSettings.StoreResultsImmediately = this.adjustmentSettingMediator.DefaultSettings.StoreResultsImmediately;
        jSettings.LevelOfConfidence1D = this.adjustmentSettingMediator.DefaultSettings.LevelOfConfidence1D;
        jSettings.LevelOfConfidence2D = this.adjustmentSettingMediator.DefaultSettings.LevelOfConfidence2D;
        jSettings.LevelOfSignificance = this.adjustmentSettingMediator.DefaultSettings.LevelOfSignificance;
        jSettings.AposterioriUsage = this.adjustmentSettingMediator.DefaultSettings.AposterioriUsage;
        jSettings.PowerOfTest = this.adjustmentSettingMediator.DefaultSettings.PowerOfTest;
        jSettings.MaxIterationCount = this.adjustmentSettingMediator.DefaultSettings.MaxIterationCount;
        jSettings.IterationCriteria = this.adjustmentSettingMediator.DefaultSettings.IterationCriteria;
        jSettings.RefractionCoefficientCorrectionUsage =
          this.adjustmentSettingMediator.DefaultSettings.RefractionCoefficientCorrectionUsage;
        jSettings.RefractionCoefficientCorrection =
          this.adjustmentSettingMediator.DefaultSettings.RefractionCoefficientCorrection;
        jSettings.ScaleFactorCorrectionUsage =
          this.adjustmentSettingMediator.DefaultSettings.ScaleFactorCorrectionUsage;
        jSettings.ScaleFactorCorrection = this.adjustmentSettingMediator.DefaultSettings.ScaleFactorCorrection;
        jSettings.HeightKind = this.adjustmentSettingMediator.DefaultSettings.HeightKind;
        jSettings.CoordinateSystem = this.adjustmentSettingMediator.DefaultSettings.CoordinateSystem;
        jSettings.ScaleFactorUsage = this.adjustmentSettingMediator.DefaultSettings.ScaleFactorUsage;
        jSettings.ScaleFactor = this.adjustmentSettingMediator.DefaultSettings.ScaleFactor;
        jSettings.RotationZUsage = this.adjustmentSettingMediator.DefaultSettings.RotationZUsage;
        jSettings.RotationZ = this.adjustmentSettingMediator.DefaultSettings.RotationZ;
        jSettings.RotationYUsage = this.adjustmentSettingMediator.DefaultSettings.RotationYUsage;
        jSettings.RotationY = this.adjustmentSettingMediator.DefaultSettings.RotationY;
        jSettings.RotationXUsage = this.adjustmentSettingMediator.DefaultSettings.RotationXUsage;
        jSettings.RotationX = this.adjustmentSettingMediator.DefaultSettings.RotationX;
        jSettings.GeodeticDatum = this.adjustmentSettingMediator.DefaultSettings.GeodeticDatum;

        // A single Update after all the copies passes the whole group to the mediator at once
        // rather than one member at a time.
        this.adjustmentSettingMediator.Settings.Update(this.adjustmentSettings.Value);
      }

      // Refresh runs even when nothing was copied. It raises a change for every property, which
      // also re-evaluates all four CanSet guards.
      this.Refresh();
    }

    /// <summary>
    /// Copies the GNSS group from the defaults, namely the baseline deviations, centring and height
    /// errors, a priori value and usages, then makes one Update call and refreshes.
    /// </summary>
    public void SetGnssDefaultValues()
    {
      if (this.adjustmentSettingMediator.Settings != null)
      {
        var jSettings = this.adjustmentSettings.Value;

        jSettings.AbsoluteStandardDeviationGNSSBaseline =
          this.adjustmentSettingMediator.DefaultSettings.AbsoluteStandardDeviationGNSSBaseline;
        jSettings.RelativeStandardDeviationGNSSBaseline =
          this.adjustmentSettingMediator.DefaultSettings.RelativeStandardDeviationGNSSBaseline;
        jSettings.GNSSCentringAndHeightErrorUsage =
          this.adjustmentSettingMediator.DefaultSettings.GNSSCentringAndHeightErrorUsage;
        jSettings.GNSSReferenceHeightError = this.adjustmentSettingMediator.DefaultSettings.GNSSReferenceHeightError;
        jSettings.GNSSRoverHeightError = this.adjustmentSettingMediator.DefaultSettings.GNSSRoverHeightError;
        jSettings.AprioriGNSS = this.adjustmentSettingMediator.DefaultSettings.AprioriGNSS;
        jSettings.GNSSReferenceCentringError = this.adjustmentSettingMediator.DefaultSettings.GNSSReferenceCentringError;
        jSettings.GNSSRoverCentringError = this.adjustmentSettingMediator.DefaultSettings.GNSSRoverCentringError;
        jSettings.GNSSStandardDeviationUsage = this.adjustmentSettingMediator.DefaultSettings.GNSSStandardDeviationUsage;

        this.adjustmentSettingMediator.Settings.Update(this.adjustmentSettings.Value);
      }

      this.Refresh();
    }

    /// <summary>
    /// Copies the levelling group from the defaults, namely the levelled height difference
    /// deviations, the measurement deviation and the usage, then makes one Update call and
    /// refreshes.
    /// </summary>
    public void SetLevelDefaultValues()
    {
      if (this.adjustmentSettingMediator.Settings != null)
      {
        var jSettings = this.adjustmentSettings.Value;

        jSettings.AbsoluteStandardDeviationLevelledHeightDifference =
          this.adjustmentSettingMediator.DefaultSettings.AbsoluteStandardDeviationLevelledHeightDifference;
        jSettings.RelativeStandardDeviationLevelledHeightDifference =
          this.adjustmentSettingMediator.DefaultSettings.RelativeStandardDeviationLevelledHeightDifference;
        jSettings.StandardDeviationLevelMeasurement =
          this.adjustmentSettingMediator.DefaultSettings.StandardDeviationLevelMeasurement;
        jSettings.LevelStandardDeviationUsage =
          this.adjustmentSettingMediator.DefaultSettings.LevelStandardDeviationUsage;

        this.adjustmentSettingMediator.Settings.Update(this.adjustmentSettings.Value);
      }

      this.Refresh();
    }

    /// <summary>
    /// Copies the TPS group from the defaults, namely the direction, distance and zenith
    /// deviations, the instrument and target centring and height errors, and the usages, then makes
    /// one Update call and refreshes.
    /// </summary>
    public void SetTpsDefaultValues()
    {
      if (this.adjustmentSettingMediator.Settings != null)
      {
        var jSettings = this.adjustmentSettings.Value;

        jSettings.TPSCentringAndHeightErrorUsage =
          this.adjustmentSettingMediator.DefaultSettings.TPSCentringAndHeightErrorUsage;
        jSettings.TPSTargetCentringError = this.adjustmentSettingMediator.DefaultSettings.TPSTargetCentringError;
        jSettings.AbsoluteStandardDeviationDirection = this.adjustmentSettingMediator.DefaultSettings.AbsoluteStandardDeviationDirection;
        jSettings.AbsoluteStandardDeviationDistance =
          this.adjustmentSettingMediator.DefaultSettings.AbsoluteStandardDeviationDistance;
        jSettings.RelativeStandardDeviationDistance =
          this.adjustmentSettingMediator.DefaultSettings.RelativeStandardDeviationDistance;
        jSettings.AbsoluteStandardDeviationZenithAngle =
          this.adjustmentSettingMediator.DefaultSettings.AbsoluteStandardDeviationZenithAngle;
        jSettings.TPSInstrumentSetupHeightError =
          this.adjustmentSettingMediator.DefaultSettings.TPSInstrumentSetupHeightError;
        jSettings.TPSInstrumentSetupCentringError =
          this.adjustmentSettingMediator.DefaultSettings.TPSInstrumentSetupCentringError;
        jSettings.TPSTargetHeightError = this.adjustmentSettingMediator.DefaultSettings.TPSTargetHeightError;
        jSettings.TPSStandardDeviationUsage = this.adjustmentSettingMediator.DefaultSettings.TPSStandardDeviationUsage;

        this.adjustmentSettingMediator.Settings.Update(this.adjustmentSettings.Value);
      }

      this.Refresh();
    }

    #endregion

    #region protected methods

    /// <summary>
    /// Runs on each activation. Replacing both Lazy fields drops the previous writable copies, so
    /// the next property access takes settings from whatever the mediators hold at that time.
    /// Values kept only locally while the mediator had no Settings are discarded.
    /// </summary>
    protected override void OnActivate()
    {
      // The base call runs first and handles the conductor's own activation, including its
      // AllActive children.
      base.OnActivate();
      this.InitializeProjectSettings();
      this.InitializeAdjustmentSettings();
      // Makes the view re-read every property, which in turn triggers the new Lazy factories.
      this.Refresh();
    }

    /// <summary>
    /// Caliburn.Micro calls this once, before the first activation, so the handler below is
    /// attached only once even though OnActivate runs repeatedly.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

      // Re-raises each property name from the coordinate system child unchanged on this object.
      // Names that match pass-through properties here, such as CanEditRotationX or RotationX, then
      // update bindings on this class.
      this.coordinateSystemViewModel.PropertyChanged += (sender, args) => this.NotifyOfPropertyChange(args.PropertyName);
      
      this.Refresh();
    }

    #endregion

    #region private methods

    /// <summary>
    /// The factory is deferred until the first access to Value, so it sees the mediator's state at
    /// that moment. With no Settings it uses a writable clone of the defaults, and because Update
    /// is then skipped, edits stay in that clone. Otherwise it takes writable settings from the
    /// current Settings.
    /// </summary>
    private void InitializeAdjustmentSettings()
    {
      this.adjustmentSettings =
        new Lazy<AdjustmentSettings>(
          () =>
            this.adjustmentSettingMediator.Settings == null
              ? this.adjustmentSettingMediator.DefaultSettings.CreateWritableClone()
              : this.adjustmentSettingMediator.Settings.GetWritableSettings());
    }

    /// <summary>
    /// Uses the same deferred choice for project settings: a writable clone of the defaults when
    /// the mediator has no Settings, and its writable settings otherwise.
    /// </summary>
    private void InitializeProjectSettings()
    {
      this.projectSettings =
        new Lazy<ProjectSettings>(
          () =>
            this.projectSettingMediator.Settings == null
              ? this.projectSettingMediator.DefaultSettings.CreateWritableClone()
              : this.projectSettingMediator.Settings.GetWritableSettings());
    }

    /// <summary>
    /// The generic constraint matches the mediator's type parameter, although every call in this
    /// class passes the adjustment mediator. Update is skipped through the null-conditional call
    /// when there is no Settings. The edited name is raised first, followed by all four CanSet
    /// names, so every reset guard re-evaluates after each edit.
    /// </summary>
    private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, string propertyName)
      where T : PersistenceSettings, new()
    {
      settingsMediator.Settings?.Update(setting.Value);
      this.NotifyOfPropertyChange(propertyName);
      this.NotifyOfPropertyChange("CanSetGeneralDefaultValues");
      this.NotifyOfPropertyChange("CanSetLevelDefaultValues");
      this.NotifyOfPropertyChange("CanSetTpsDefaultValues");
      this.NotifyOfPropertyChange("CanSetGnssDefaultValues");
    }

    #endregion
  }
}
