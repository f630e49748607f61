/*
 * Lets the user edit the GNSS accuracy part of the adjustment settings. Every numeric and enum
 * property reads from the AdjustmentSettings object held by the base class and writes straight
 * back to it. Each setter raises a change notification only when the value really changes. The two
 * enum selections decide the CanEdit flags, so their setters notify those flags as well.
 * Initialize always sets the display name and image key. It builds the two filtered EnumViewModel
 * lists only when lazy is false, and both constructors call it with the default of true.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;

#endregion

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
  [SuppressMessage(
    "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It's a view model."
  )]
  public sealed class GNSSAccuracyInformationViewModel : AdjustmentSettingsBase
  {
    /// <summary>
    /// Sets display data only, because Initialize runs lazily here. Both enum list properties stay
    /// null until Initialize runs with lazy false.
    /// </summary>
    public GNSSAccuracyInformationViewModel()
    {
      Initialize();
    }
      
    /// <summary>
    /// Passes both setting mediators to the base class. As with the parameterless constructor, only
    /// the display data is set here.
    /// </summary>
    public GNSSAccuracyInformationViewModel(
      ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
      ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
      : base(projectSettingMediator, adjustmentSettingMediator)
    {
      Initialize();
    }

    public EnumViewModel AdjustmentGNSSCentringAndHeightErrorUsageViewModel { get; private set; }

    public EnumViewModel AdjustmentGNSSStandardDeviationUsageViewModel { get; private set; }

    public double AprioriGNSS
    {
      get { return AdjustmentSettings.AprioriGNSS; }

      set
      {
        // double.Equals compares exact values, so entering the same value again sends no
        // notification. Unlike ==, NaN.Equals(NaN) is true, so setting NaN twice also returns
        // here.
        if (value.Equals(AdjustmentSettings.AprioriGNSS))
        {
          return;
        }

        AdjustmentSettings.AprioriGNSS = value;
        NotifyOfPropertyChange(() => AprioriGNSS);
      }
    }

    public bool CanEditGNSSCentringAndHeightErrors
    {
      // True only for Introduce. Ignore, for example, gives false, so editors bound to this flag
      // are disabled.
      get { return SelectedGNSSCentringAndHeightErrorsUsage == CentringAndHeightErrorUsage.Introduce; }
    }

    public bool CanEditGNSSStandardDeviation
    {
      get { return SelectedGNSSStandardDeviationUsage == StandardDeviationUsage.Baseline; }
    }

    /// <summary>
    /// Returns the same instance as AdjustmentGNSSCentringAndHeightErrorUsageViewModel under a
    /// second name for binding.
    /// </summary>
    public EnumViewModel GNSSCentringAndHeightErrorsUsages
    {
      get { return AdjustmentGNSSCentringAndHeightErrorUsageViewModel; }
    }

    public double GNSSReferenceCentringError
    {
      get { return AdjustmentSettings.GNSSReferenceCentringError; }

      set
      {
        if (value.Equals(AdjustmentSettings.GNSSReferenceCentringError))
        {
          return;
        }

        AdjustmentSettings.GNSSReferenceCentringError = value;
        NotifyOfPropertyChange(() => GNSSReferenceCentringError);
      }
    }

    public double GNSSReferenceHeightError
    {
      get { return AdjustmentSettings.GNSSReferenceHeightError; }

      set
      {
        if (value.Equals(AdjustmentSettings.GNSSReferenceHeightError))
        {
          return;
        }

        AdjustmentSettings.GNSSReferenceHeightError = value;
        NotifyOfPropertyChange(() => GNSSReferenceHeightError);
      }
    }

    public double GNSSRoverCentringError
    {
      get { return AdjustmentSettings.GNSSRoverCentringError; }

      set
      {
        if (value.Equals(AdjustmentSettings.GNSSRoverCentringError))
        {
          return;
        }

        AdjustmentSettings.GNSSRoverCentringError = value;
        NotifyOfPropertyChange(() => GNSSRoverCentringError);
      }
    }

    public double GNSSRoverHeightError
    {
      get { return AdjustmentSettings.GNSSRoverHeightError; }

      set
      {
        if (value.Equals(AdjustmentSettings.GNSSRoverHeightError))
        {
          return;
        }

        AdjustmentSettings.GNSSRoverHeightError = value;
        NotifyOfPropertyChange(() => GNSSRoverHeightError);
      }
    }

    /// <summary>
    /// Same instance as AdjustmentGNSSStandardDeviationUsageViewModel, so it is null while that one
    /// is unbuilt.
    /// </summary>
    public EnumViewModel GNSSStandardDeviationUsages { get { return AdjustmentGNSSStandardDeviationUsageViewModel; } }

    public CentringAndHeightErrorUsage SelectedGNSSCentringAndHeightErrorsUsage
    {
      get { return AdjustmentSettings.GNSSCentringAndHeightErrorUsage; }

      set
      {
        if (value == AdjustmentSettings.GNSSCentringAndHeightErrorUsage)
        {
          return;
        }

        AdjustmentSettings.GNSSCentringAndHeightErrorUsage = value;
        NotifyOfPropertyChange(() => SelectedGNSSCentringAndHeightErrorsUsage);
        // CanEditGNSSCentringAndHeightErrors is computed from this selection and has no setter of
        // its own. Without this notification, bound editors would keep their old enabled state.
        NotifyOfPropertyChange(() => CanEditGNSSCentringAndHeightErrors);
      }
    }

    public StandardDeviationUsage SelectedGNSSStandardDeviationUsage
    {
      get { return AdjustmentSettings.GNSSStandardDeviationUsage; }

      set
      {
        if (value == AdjustmentSettings.GNSSStandardDeviationUsage)
        {
          return;
        }

        AdjustmentSettings.GNSSStandardDeviationUsage = value;
        NotifyOfPropertyChange(() => SelectedGNSSStandardDeviationUsage);
        // CanEditGNSSStandardDeviation depends on this selection, so it is re-announced after
        // every real change.
        NotifyOfPropertyChange(() => CanEditGNSSStandardDeviation);
      }
    }

    public double StandardDeviationGNSSBaselineAbsolute
    {
      get { return AdjustmentSettings.AbsoluteStandardDeviationGNSSBaseline; }

      set
      {
        if (value.Equals(AdjustmentSettings.AbsoluteStandardDeviationGNSSBaseline))
        {
          return;
        }

        AdjustmentSettings.AbsoluteStandardDeviationGNSSBaseline = value;
        NotifyOfPropertyChange(() => StandardDeviationGNSSBaselineAbsolute);
      }
    }

    public double StandardDeviationGNSSBaselineRelative
    {
      get { return AdjustmentSettings.RelativeStandardDeviationGNSSBaseline; }

      set
      {
        if (value.Equals(AdjustmentSettings.RelativeStandardDeviationGNSSBaseline))
        {
          return;
        }

        AdjustmentSettings.RelativeStandardDeviationGNSSBaseline = value;
        NotifyOfPropertyChange(() => StandardDeviationGNSSBaselineRelative);
      }
    }

    /// <summary>
    /// Filter for the centring enum list. It shows only Ignore and Introduce and hides any other
    /// member. o must be a boxed CentringAndHeightErrorUsage, otherwise the cast throws.
    /// </summary>
    public bool FilterGNSSCentringAndHeightErrorUsage(object o)
    {
      switch ((CentringAndHeightErrorUsage)o)
      {
        case CentringAndHeightErrorUsage.Ignore:
        case CentringAndHeightErrorUsage.Introduce:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Filter for the standard deviation enum list. It keeps only Estimated and Baseline, which
    /// matches CanEditGNSSStandardDeviation being true only for Baseline.
    /// </summary>
    public bool FilterGNSSStandardDeviationUsage(object o)
    {
      switch ((StandardDeviationUsage)o)
      {
        case StandardDeviationUsage.Estimated:
        case StandardDeviationUsage.Baseline:
          return true;
        default:
          return false;
      }
    }

    protected override void Initialize(bool lazy = true)
    {
      DisplayName = Properties.Resources.AdjustmentParameterView_GNSS_Accuracy_Information;
      DisplayImageKey = "GNSSAccuracyInformation";

      // With lazy true the method returns before AdjustmentSettings is read. This lets the
      // constructors run without touching the settings.
      if (lazy)
      {
        return;
      }

      // Each list is seeded with the currently stored selection and restricted by its filter
      // method. Both are passed as delegates bound to this instance.
      AdjustmentGNSSStandardDeviationUsageViewModel = new EnumViewModel(
        typeof(StandardDeviationUsage),
        AdjustmentSettings.GNSSStandardDeviationUsage,
        FilterGNSSStandardDeviationUsage);

      AdjustmentGNSSCentringAndHeightErrorUsageViewModel = new EnumViewModel(
        typeof(CentringAndHeightErrorUsage),
        AdjustmentSettings.GNSSCentringAndHeightErrorUsage,
        FilterGNSSCentringAndHeightErrorUsage);
    }
  }
}
