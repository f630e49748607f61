/*
 * Shows one setup observation of a TPS station setup to the view and lets the user pick its target
 * point from a flyout. Coordinate deltas and tolerance flags come from the wrapped
 * TPSSetupObservationViewModel, ordered as the coordinate order demands. Accepting a point writes
 * it back as the observation's target source, refreshes the shown point and image and calls
 * stationSetupComputationViewModel.OnSet to recompute. CanRefresh hooks OnChange to the usage view
 * model and the measurement's target, and Dispose unhooks those same objects once.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
  using System;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Input;
  using Caliburn.Micro;
  using ComponentModel.ViewModels;
  using Contracts;
  using Dom;
  using Dom.Extended;
  using Dom.Persistence.Settings;
  using Dom.Tps.Applications;
  using Dom.Windows;
  using Dom.Windows.Tps;
  using Dom.Windows.Tps.Applications;
  using Flyouts.ViewModels;
  using Model;
  using Utility;
  using Workspace;


  public sealed partial class CustomTPSSetupObservationViewModel : BaseViewModel, IDisposable
  {
    public ICommand AcceptPointCommand { get; private set; }
    public ICommand CancelSelectPointCommand { get; private set; }
    /// <summary>
    /// True only when a measurement exists and the chosen target source is not identical to the
    /// measurement's own target point. OnAcceptPoint raises this again after it changes the source.
    /// </summary>
    public bool CanChangeFreeStationTargetUsage => TPSSetupObservationViewModel.Measurement != null && !TPSSetupObservationViewModel.TargetSourceTechnicalPoint().IsIdentical(TPSSetupObservationViewModel.Measurement.TargetTechnicalPoint());

    /// <summary>
    /// Fills the first display column: DeltaEasting under EastingNorthing and DeltaNorthing under
    /// NorthingEasting. Any other order, or no observation, gives NaN.
    /// </summary>
    public double DeltaFirstValue
    {
      get
      {
        if (coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          if (TPSSetupObservationViewModel != null)
            return TPSSetupObservationViewModel.DeltaEasting;
          else
            return Double.NaN;
        }
        else if (coordinateOrder == CoordinateOrder.NorthingEasting)
        {
          if (TPSSetupObservationViewModel != null)
            return TPSSetupObservationViewModel.DeltaNorthing;
          else
            return Double.NaN;
        }
        else
        {
          return double.NaN;
        }
      }
    }
    /// <summary>
    /// Mirror of DeltaFirstValue: under EastingNorthing the second column is DeltaNorthing, and
    /// under NorthingEasting it is DeltaEasting.
    /// </summary>
    public double DeltaSecondValue
    {
      get
      {
        if (coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          if (TPSSetupObservationViewModel != null)
            return TPSSetupObservationViewModel.DeltaNorthing;
          else
            return Double.NaN;
        }
        else if (coordinateOrder == CoordinateOrder.NorthingEasting)
        {
          if (TPSSetupObservationViewModel != null)
            return TPSSetupObservationViewModel.DeltaEasting;
          else
            return Double.NaN;
        }
        else
        {
          return double.NaN;
        }
      }
    }
    public ExtendedTechnicalPoint ExtendedTechnicalPoint { get; private set; }

    public bool IsFlyoutOpen
    {
      get => isFlyoutOpen;
      // Raises the change only when the value really changes, so re-closing a closed flyout
      // notifies nothing.
      set
      {
        if (isFlyoutOpen == value)
          return;

        isFlyoutOpen = value;

        NotifyOfPropertyChange(nameof(IsFlyoutOpen));
      }
    }

    public string PointRole { get; set; }
    public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout { get; }

    public TechnicalPointViewModel TechnicalPointViewModel
    {
      get => technicalPointViewModel;
      // Derives ExtendedTechnicalPoint in the document's perspective and the translated PointRole
      // from the new point. A null point clears both. The equality check skips this work when the
      // same point is set again.
      private set
      {
        if (Equals(technicalPointViewModel, value))
          return;

        technicalPointViewModel = value;

        ExtendedTechnicalPoint = technicalPointViewModel?.CreateExtended<ExtendedTechnicalPoint>(context.DocumentContext.Perspective);

        PointRole = technicalPointViewModel?.PointRole.GetTranslation();

        NotifyOfPropertyChange(nameof(TechnicalPointViewModel));
        NotifyOfPropertyChange(nameof(PointRole));
        NotifyOfPropertyChange(nameof(ExtendedTechnicalPoint));
      }
    }
    /// <summary>
    /// Every tolerance setter works this way: clearing a flag forces toleranceStatus to false, but
    /// setting it to true never restores the status. ToleranceStatus is notified each time.
    /// </summary>
    public bool ToleranceAzimuth
    {
      get => toleranceAzimuth;
      set
      {
        toleranceAzimuth = value;

        if (!value)
          toleranceStatus = false;

        NotifyOfPropertyChange(nameof(ToleranceAzimuth));
        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    public bool ToleranceEasting
    {
      get => toleranceEasting;
      set
      {
        toleranceEasting = value;

        if (!value)
          toleranceStatus = false;

        // Easting feeds both ordered views, so the first and second tolerance values are re-raised
        // as well.
        NotifyOfPropertyChange(nameof(ToleranceEasting));
        NotifyOfPropertyChange(nameof(ToleranceFirstValue));
        NotifyOfPropertyChange(nameof(ToleranceSecondValue));
        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    /// <summary>
    /// Chosen like DeltaFirstValue. Under an unknown coordinate order it reports true.
    /// </summary>
    public bool ToleranceFirstValue
    {
      get
      {
        if (coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          return ToleranceEasting;
        }
        else if (coordinateOrder == CoordinateOrder.NorthingEasting)
        {
          return ToleranceNorthing;
        }
        else
        {
          return true;
        }
      }
    }
    public bool ToleranceHeight
    {
      get => toleranceHeight;
      set
      {
        toleranceHeight = value;

        if (!value)
          toleranceStatus = false;

        NotifyOfPropertyChange(nameof(ToleranceHeight));

        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    public bool ToleranceHorizontalDistance
    {
      get => toleranceHorizontalDistance;
      set
      {
        toleranceHorizontalDistance = value;

        if (!value)
          toleranceStatus = false;

        NotifyOfPropertyChange(nameof(ToleranceHorizontalDistance));

        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    public bool ToleranceNorthing
    {
      get => toleranceNorthing;
      set
      {
        toleranceNorthing = value;

        if (!value)
          toleranceStatus = false;

        NotifyOfPropertyChange(nameof(ToleranceNorthing));
        NotifyOfPropertyChange(nameof(ToleranceFirstValue));
        NotifyOfPropertyChange(nameof(ToleranceSecondValue));
        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    public bool ToleranceSecondValue
    {
      get
      {
        if (coordinateOrder == CoordinateOrder.EastingNorthing)
        {
          return ToleranceNorthing;
        }
        else if (coordinateOrder == CoordinateOrder.NorthingEasting)
        {
          return ToleranceEasting;
        }
        else
        {
          return true;
        }
      }
    }
    public bool ToleranceSlopeDistance
    {
      get => toleranceSlopeDistance;
      set
      {
        toleranceSlopeDistance = value;

        if (!value)
          toleranceStatus = false;

        NotifyOfPropertyChange(nameof(ToleranceSlopeDistance));

        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }

    /// <summary>
    /// Nullable, so the view can show an undecided state. The setter notifies even when the value
    /// is unchanged.
    /// </summary>
    public bool? ToleranceStatus
    {
      get => toleranceStatus;
      set
      {
        toleranceStatus = value;
        NotifyOfPropertyChange(nameof(ToleranceStatus));
      }
    }
    /// <summary>
    /// Chained as-casts: a missing link or another type anywhere in the chain gives null, not an
    /// exception.
    /// </summary>
    public TPSMeasurementViewModel TPSMeasurementViewModel => TPSSetupObservationViewModel?.Measurement as TPSMeasurementViewModel;
    public TPSReflectorViewModel TPSReflectorViewModel => TPSTargetViewModel?.Reflector as TPSReflectorViewModel;
    public TPSSetupObservationViewModel TPSSetupObservationViewModel { get; }
    public TPSTargetViewModel TPSTargetViewModel => TPSMeasurementViewModel?.Target as TPSTargetViewModel;

    /// <summary>
    /// Subscribes OnChange. The direct cast throws when the measurement's target is not a
    /// TPSTargetViewModel. A second call subscribes again, and each change then runs OnChange
    /// twice.
    /// </summary>
    public void CanRefresh()
    {
      TPSSetupObservationViewModel.FreeStationTargetUsageViewModel.PropertyChanged += OnChange;
      ((TPSTargetViewModel)TPSSetupObservationViewModel.Measurement.Target).PropertyChanged += OnChange;
    }

    public void Dispose()
    {
      // The isDisposed flag turns repeated calls into no-ops, so the handlers are removed only
      // once.
      if (isDisposed)
        return;

      TPSSetupObservationViewModel.FreeStationTargetUsageViewModel.PropertyChanged -= OnChange;
      ((TPSTargetViewModel)TPSSetupObservationViewModel.Measurement.Target).PropertyChanged -= OnChange;
      isDisposed = true;
    }

    private void OnAcceptPoint(object sender)
    {
      // With nothing selected, accepting acts like cancel and only closes the flyout.
      if (SelectTechnicalPointFlyout.SelectedTechnicalPoint != null)
      {
        // TryBoxAdditional wraps the selected point before it is stored, so the as-cast below may
        // give null and clear the shown point.
        TPSSetupObservationViewModel.TargetSource = TPSSetupObservationViewModel.TryBoxAdditional<ITechnicalPoint>(SelectTechnicalPointFlyout.SelectedTechnicalPoint);

        TechnicalPointViewModel = TPSSetupObservationViewModel.TargetSource as TechnicalPointViewModel;

        // Uses the target source's image when one is set and falls back to the measurement's
        // target point otherwise.
        ImageKey = TPSSetupObservationViewModel?.TargetSource != null ? TPSSetupObservationViewModel.TargetSource.Representation().ImageKey : TPSSetupObservationViewModel.Measurement.TargetTechnicalPoint().Representation().ImageKey;

        NotifyOfPropertyChange(nameof(CanChangeFreeStationTargetUsage));

        stationSetupComputationViewModel.OnSet();
      }

      IsFlyoutOpen = false;
      (SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);
    }
    private void OnCancelSelectPoint(object sender)
    {
      IsFlyoutOpen = false;

      (SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);
    }
    private void OnChange(object sender, PropertyChangedEventArgs e)
    {
      // A change on the usage view model or the target refreshes the measurement first, so OnSet
      // recomputes from the updated values.
      TPSMeasurementViewModel.Refresh();
      stationSetupComputationViewModel.OnSet();
    }
  }
}
