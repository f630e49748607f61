using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
  public sealed class GeneralSettingsViewModel : AdjustmentSettingsBase
  {
    #region Fields

    private EnumViewModel adjustmentDimensionViewModel;

    private EnumViewModel adjustmentKnownStationStochasticsKindViewModel;

    private EnumViewModel adjustmentLevelofConfidence1DValueViewModel;

    private EnumViewModel adjustmentLevelofConfidence2DValueViewModel; 

    #endregion
    #region Constructors

    public GeneralSettingsViewModel()
    {
      this.Initialize();
    }

    /// <summary>
    ///   Initializes a new instance of the GeneralSettingsViewModel class.
    /// </summary>
    /// <param name="projectSettingMediator">The project settings.</param>
    /// <param name="adjustmentSettingMediator">
    /// The adustment settings.
    /// </param>
    public GeneralSettingsViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
      : base(projectSettingMediator, adjustmentSettingMediator)
    {
      this.Initialize();
    }

    /// <summary>
    ///   Initializes a new instance of the GeneralSettingsViewModel class over settings copies (as TPSAccuracyInformationViewModel
    ///   and TestingCriteriaViewModel do; 042's traverse wizard edits its own copies).
    /// </summary>
    public GeneralSettingsViewModel(ProjectSettings projectSettings, AdjustmentSettings adjustmentSettings)
      : base(projectSettings, adjustmentSettings)
    {
      this.Initialize();
    }


    #endregion

    #region Properties

    /// <summary>
    ///  Gets or Sets the scale factor of the absolute error ellipse as diameter.
    /// </summary>
    public int AbsoluteErrorEllipseVisualisationScaleFactor
    {
      get
      {
        // The setting stores the square of the displayed factor, so the square root recovers it. A
        // stored value of 25 shows as 5, and the int cast truncates, so a stored 30 also shows as
        // 5.
        return (int)System.Math.Sqrt(this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor);
      }

      set
      {
        // The entered factor is squared before storing, so 5 is stored as 25. A negative entry
        // squares to a positive value, so -3 stores 9. In an unchecked context, entries above
        // 46340 overflow int and wrap.
        var f = value * value;
        // The stored value is truncated to int before comparing, so only the integer square counts
        // as unchanged.
        if (f == (int)this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor )
        {
          return;
        }
        else
        {
          // A zero entry stores the default squared factor instead of zero. The UI then shows the
          // default's square root.
          this.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor = f == 0 ? this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor : f;
          // The notification name must match the property name, or bindings will not refresh.
          this.NotifyOfPropertyChange("AbsoluteErrorEllipseVisualisationScaleFactor");
        }
      }
    }

    /// <summary>
    ///  Gets value of the default absolute error ellipse scale factor.
    /// </summary>
    public int AbsoluteErrorEllipseVisualisationScaleFactorDefault
    {
      get
      {
        // Converted the same way as the setting itself, so the default and the current value are
        // shown on the same scale.
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor);
      }
    } 
    
    /// <summary>
    /// Gets the adjustment dimensions.
    /// </summary>
    public EnumViewModel AdjustmentDimensions
    {
      get
      {
        return this.AdjustmentDimensionViewModel;
      }
    }

    /// <summary>
    /// Gets the adjustment dimensions values.
    /// </summary>
    public IList<EnumValue> AdjustmentDimensionsValues
    {
      get
      {
        // Builds a new list, sorted by display name, on every get. This throws if the enum view
        // model has not been created yet by Initialize(false).
        return this.AdjustmentDimensionViewModel.Values.OrderBy(i => i.Name).ToList();
      }
    }

    /// <summary>
    /// Gets AdjustmentDimension
    /// </summary>
    public EnumViewModel AdjustmentDimensionViewModel
    {
      get
      {
        return this.adjustmentDimensionViewModel;
      }

      private set
      {
        this.adjustmentDimensionViewModel = value;
      }
    }

    /// <summary>
    /// Gets the adjustment stochastic kind for known station.
    /// </summary>
    public EnumViewModel AdjustmentKnownStationStochasticsKind
    {
      get
      {
        return this.AdjustmentKnownStationStochasticsKindViewModel;
      }
    }

    /// <summary>
    /// Gets the adjustment stochastic kind for known station values.
    /// </summary>
    public IList<EnumValue> AdjustmentKnownStationStochasticsKindValues
    {
      get
      {
        // Same rule as the dimension values: a new list sorted by name, valid only after
        // Initialize(false).
        return this.AdjustmentKnownStationStochasticsKindViewModel.Values.OrderBy(i => i.Name).ToList();
      }
    }

    /// <summary>
    /// Gets AdjustmentKnownStationStochasticsKind
    /// </summary>
    public EnumViewModel AdjustmentKnownStationStochasticsKindViewModel
    {
      get
      {
        return this.adjustmentKnownStationStochasticsKindViewModel;
      }

      private set
      {
        this.adjustmentKnownStationStochasticsKindViewModel = value;
      }
    }

    /// <summary>
    /// Gets AdjustmentLevel of Confidence 1 D Value
    /// </summary>
    public EnumViewModel AdjustmentLevelofConfidence1DValueViewModel
    {
      get
      {
        return this.adjustmentLevelofConfidence1DValueViewModel;
      }

      private set
      {
        this.adjustmentLevelofConfidence1DValueViewModel = value;
      }
    }

    /// <summary>
    /// Gets level of confidence 2d
    /// </summary>
    public EnumViewModel AdjustmentLevelofConfidence2DValueViewModel
    {
      get
      {
        return this.adjustmentLevelofConfidence2DValueViewModel;
      }

      private set
      {
        this.adjustmentLevelofConfidence2DValueViewModel = value;
      }
    }

    /// <summary>
    /// Gets the adjustment termination criteria.
    /// </summary>
    public double IterationCriteria
    {
      get
      {
        return this.AdjustmentSettings.IterationCriteria;
      }

      set
      {
        // double.Equals treats NaN as equal to NaN, so entering NaN twice raises no second
        // notification.
        if (value.Equals(this.AdjustmentSettings.IterationCriteria))
        {
          return;
        }

        // A threshold of exactly zero falls back to the default, so zero can never be stored.
        // Negative values are kept as entered.
        this.AdjustmentSettings.IterationCriteria = value.Equals(0.0) ? this.DefaultAdjustmentSettings.IterationCriteria : value;

        this.NotifyOfPropertyChange("IterationCriteria");
      }
    }

    /// <summary>
    /// Gets the level of confidence.
    /// </summary>
    public EnumViewModel LevelofConfidence1D
    {
      get
      {
        return this.AdjustmentLevelofConfidence1DValueViewModel;
      }
    }

    /// <summary>
    /// Gets the level of confidence.
    /// </summary>
    public EnumViewModel LevelofConfidence2D
    {
      get
      {
        return this.AdjustmentLevelofConfidence2DValueViewModel;
      }
    }

    /// <summary>
    /// Gets maximum number of adjustment Iterations purportedly after which the adjustment algorithm will term in any case.
    /// </summary>
    public int MaxNumberOfIterations
    {
      get
      {
        return this.AdjustmentSettings.MaxIterationCount;
      }

      set
      {
        if (value == this.AdjustmentSettings.MaxIterationCount)
        {
          return;
        }

        // Unlike the other numeric settings, zero is stored as entered here, with no fallback to a
        // default.
        this.AdjustmentSettings.MaxIterationCount = value;
        this.NotifyOfPropertyChange("MaxNumberOfIterations");
      }
    }

    /// <summary>
    ///  Gets or Sets the scale factor of the relative error ellipse as diameter.
    /// </summary>
    public int RelativeErrorEllipseVisualisationScaleFactor
    {
      get
      {
        return (int)System.Math.Sqrt(this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor);
      }

      set
      {
        // Same squared storage as the absolute ellipse factor: 4 is stored as 16, and 0 falls back
        // to the default.
        var f = value * value;
        if (f == (int)this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor)
        {
          return;
        }
        else
        {
          this.AdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor = f == 0 ? this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor : f;
          this.NotifyOfPropertyChange("RelativeErrorEllipseVisualisationScaleFactor");
        }
      }
    }
    /// <summary>
    ///  Gets value of the default relative error ellipse scale factor.
    /// </summary>
    public int RelativeErrorEllipseVisualisationScaleFactorDefault
    {
      get
      {
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.RelativeErrorEllipseVisualisationScaleFactor);
      }
    }

    /// <summary>
    ///  Gets or Sets the scale factor of the reliability box as diameter.
    /// </summary>
    public int ReliabilityBoxVisualisationScaleFactor
    {
      get
      {
        return (int)System.Math.Sqrt(this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor);
      }

      set
      {
        // Same squared storage as the ellipse factors: 3 is stored as 9, and 0 falls back to the
        // default.
        var f = value * value;
        if (f == (int)this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor)
        {
          return;
        }
        else
        {
          this.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor = f == 0 ? this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor : f;
          this.NotifyOfPropertyChange("ReliabilityBoxVisualisationScaleFactor");
        }
      }
    }

    /// <summary>
    ///  Gets value of the default Relibility box ellipse scale factor.
    /// </summary>
    public int ReliabilityBoxVisualisationScaleFactorDefault
    {
      get
      {
        return (int)System.Math.Sqrt(this.DefaultAdjustmentSettings.ReliabilityBoxVisualisationScaleFactor);
      }
    }

    /// <summary>
    /// Gets or sets the selected adjustment dimension.
    /// </summary>
    public DimensionKind SelectedAdjustmentDimension
    {
      get
      {
        return this.AdjustmentSettings.DimensionKind;
      }

      set
      {
        if (value == this.AdjustmentSettings.DimensionKind)
        {
          return;
        }
        else
        {
          this.AdjustmentSettings.DimensionKind = value;
          this.NotifyOfPropertyChange("SelectedAdjustmentDimension");
        }
      }
    }

    /// <summary>
    /// Gets or sets the selected adjustment stochastic kind for known station.
    /// </summary>
    public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
    {
      get
      {
        return this.AdjustmentSettings.KnownStationStochasticsKind;
      }

      set
      {
        if (value == this.AdjustmentSettings.KnownStationStochasticsKind)
        {
          return;
        }

        this.AdjustmentSettings.KnownStationStochasticsKind = value;
        this.NotifyOfPropertyChange("SelectedAdjustmentKnownStationStochasticsKind");
      }
    }

    /// <summary>
    /// Gets or sets the selected level of confidence 1D.
    /// </summary>
    public LevelOfConfidence1D SelectedLevelofConfidence1D
    {
      get
      {
        return this.AdjustmentSettings.LevelOfConfidence1D;
      }

      set
      {
        if (value == this.AdjustmentSettings.LevelOfConfidence1D)
        {
          return;
        }

        this.AdjustmentSettings.LevelOfConfidence1D = value;
        this.NotifyOfPropertyChange("SelectedLevelofConfidence1D");
      }
    }

    /// <summary>
    /// Gets or sets the selected level of confidence 2D.
    /// </summary>
    public LevelOfConfidence2D SelectedLevelofConfidence2D
    {
      get
      {
        return this.AdjustmentSettings.LevelOfConfidence2D;
      }

      set
      {
        if (value == this.AdjustmentSettings.LevelOfConfidence2D)
        {
          return;
        }

        this.AdjustmentSettings.LevelOfConfidence2D = value;
        this.NotifyOfPropertyChange("SelectedLevelofConfidence2D");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether StoreResultsImmediatelyAfterComputing
    /// </summary>
    public bool StoreResultsImmediatelyAfterComputing
    {
      get
      {
        return this.AdjustmentSettings.StoreResultsImmediately;
      }

      set
      {
        if (value == this.AdjustmentSettings.StoreResultsImmediately)
        {
          return;
        }

        this.AdjustmentSettings.StoreResultsImmediately = value;
        this.NotifyOfPropertyChange("StoreResultsImmediatelyAfterComputing");
      }
    }

    /// <summary>
    /// Gets VisualisationThreshold
    /// </summary>
    public double VisualisationThreshold
    {
      get
      {
        return AdjustmentSettings.VisualisationThreshold;
      }

      set
      {
        if (value.Equals(AdjustmentSettings.VisualisationThreshold))
        {
          return;
        }

        // Zero falls back to the default, the same rule as for IterationCriteria.
        AdjustmentSettings.VisualisationThreshold = value.Equals(0.0) ? DefaultAdjustmentSettings.VisualisationThreshold : value;

        this.NotifyOfPropertyChange("VisualisationThreshold");
      }
    }

    #endregion

    #region Methods
    public bool FilterAdjustmentDimension(object o)
    {
      // Unboxing throws InvalidCastException if o is not a boxed DimensionKind.
      var filterOutValue = (DimensionKind)o;
      switch (filterOutValue)
      {
        case DimensionKind.Undefined:
          {
            return false;
          }
        case DimensionKind.Z:
          {
            return true;
          }
        case DimensionKind.XY:
          {
            return false;
          }
        case DimensionKind.XYZ:
          {
            return true;
          }
        case DimensionKind.DimensionGeneric:
          {
            return true;
          }
      }

      // Enum members not listed in the switch are excluded.
      return false;
    }

    /// <summary>
    /// Provides a default filter function for adjustment dimension enums.
    /// This method returns only 2D and 3D.
    /// </summary>
    /// <param name="o">The object to be filtered.</param>
    /// <returns>true, if the given object is not to be filtered otherwise false.</returns>
    public bool FilterAdjustmentDimension2DAnd3DOnly(object o)
    {
      // Returns true to keep a value. This is the filter used for the dimension list in
      // Initialize, so the kinds it keeps are the ones offered to the user.
      var filterOutValue = (DimensionKind)o;
      switch (filterOutValue)
      {
        case DimensionKind.Undefined:
          {
            return false;
          }
        case DimensionKind.Z:
          {
            return true;
          }
        case DimensionKind.XY:
          {
            return false;
          }
        case DimensionKind.XYZ:
          {
            return true;
          }
        case DimensionKind.DimensionGeneric:
          {
            return false;
          }
      }

      // Any unlisted DimensionKind member is excluded.
      return false;
    }

    /// <summary>
    /// Defines a filter predictate for the stochastic kind of sensor orientations.
    /// </summary>
    /// <param name="o">Object to filter.</param>
    /// <returns>true, if the object is to be filtered otherwise false.</returns>
    public bool FilterAdjustmentKnownStationStochasticsKind(object o)
    {
      // Returns true to keep a value. Only None is excluded among the listed members.
      var filterOutValue = (KnownStationStochasticsKind)o;
      switch (filterOutValue)
      {
        case KnownStationStochasticsKind.None:
          {
            return false;
          }
        case KnownStationStochasticsKind.PornouStochastics:
          {
            return true;
          }
        case KnownStationStochasticsKind.FullStochastics:
          {
            return true;
          }
      }

      // Enum members not listed in the switch are excluded, so a new kind stays hidden until it is
      // added to the switch.
      return false;
    }

    /// <summary>
    /// Filter predictate.
    /// </summary>
    /// <param name="o">Object to filter.</param>
    /// <returns>true, if the object is to be filtered otherwise false.</returns>
    public bool FilterLevelOfConfidence1D(object o)
    {
      // This filter excludes by name rather than keeping by name, so every member other than
      // Undefined and Confidence100 is kept.
      var filterOutValue = (LevelOfConfidence1D)o;
      switch (filterOutValue)
      {
        case LevelOfConfidence1D.Undefined:
          {
            return false;
          }
        case LevelOfConfidence1D.Confidence100:
          {
            return false;
          }
      }

      // Unlisted members, including ones added later, are kept.
      return true;
    }

    /// <summary>
    /// Filter predictate.
    /// </summary>
    /// <param name="o">Object to filter.</param>
    /// <returns>true, if the object is to be filtered otherwise false.</returns>
    public bool FilterLevelOfConfidence2D(object o)
    {
      // Same exclusion rule as the 1D filter: only Undefined and Confidence100 are removed.
      var filterOutValue = (LevelOfConfidence2D)o;
      switch (filterOutValue)
      {
        case LevelOfConfidence2D.Undefined:
          {
            return false;
          }
        case LevelOfConfidence2D.Confidence100:
          {
            return false;
          }
      }

      return true;
    }

    /// <summary>
    /// Initializes the ViewModel.
    /// </summary>
    protected override void Initialize(bool lazy = true)
    {
      // Display name and image key are set on every call, whether or not it is lazy.
      this.DisplayName = Properties.Resources.Adjustment_General;
      this.DisplayImageKey = "AdjustmentGeneralSetting";
      // Both constructors call this with the default lazy = true, so the four enum view models
      // remain null until Initialize(false) is called. The properties that read them will throw
      // until then.
      if (!lazy)
      {
        // Each enum view model starts from the value currently stored in AdjustmentSettings, so
        // AdjustmentSettings must be available before a non-lazy call.
        this.AdjustmentDimensionViewModel = new EnumViewModel(typeof(DimensionKind), this.AdjustmentSettings.DimensionKind, FilterAdjustmentDimension2DAnd3DOnly);

        this.AdjustmentKnownStationStochasticsKindViewModel = new EnumViewModel(typeof(KnownStationStochasticsKind), this.AdjustmentSettings.KnownStationStochasticsKind, FilterAdjustmentKnownStationStochasticsKind);

        this.AdjustmentLevelofConfidence1DValueViewModel = new EnumViewModel(typeof(LevelOfConfidence1D), this.AdjustmentSettings.LevelOfConfidence1D, FilterLevelOfConfidence1D);

        this.AdjustmentLevelofConfidence2DValueViewModel = new EnumViewModel(typeof(LevelOfConfidence2D), this.AdjustmentSettings.LevelOfConfidence2D, FilterLevelOfConfidence2D);
      }
    }
    #endregion
  }
}
