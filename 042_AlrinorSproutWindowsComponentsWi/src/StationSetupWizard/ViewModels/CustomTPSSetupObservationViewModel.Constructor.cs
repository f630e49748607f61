/*
 * Builds one observation row of the station setup's custom list. The constructor records the
 * observation and the shared computation, and reads the coordinate order from the perspective with
 * a fallback. It casts the observation's target to a technical point when it is one, and creates
 * the select-point flyout and its accept and cancel commands once per row.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Dom.Windows;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Dom.Windows.Tps.Applications;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

  public sealed partial class CustomTPSSetupObservationViewModel
  {
    private readonly DomainItemViewModelContext context;
    private readonly StationSetupComputationViewModel stationSetupComputationViewModel;
    private readonly CoordinateOrder coordinateOrder;
    private TechnicalPointViewModel technicalPointViewModel;
    private bool isFlyoutOpen;
    private bool isDisposed;
    // Every axis is within tolerance until the computation reports otherwise.
    private bool? toleranceStatus = true;
    /// <summary>
    /// Unlike the overall status these are plain bool, so they have no unknown state; there is one
    /// per checked quantity.
    /// </summary>
    private bool toleranceAzimuth = true;
    private bool toleranceEasting = true;
    private bool toleranceNorthing = true;
    private bool toleranceHeight = true;
    private bool toleranceHorizontalDistance = true;
    private bool toleranceSlopeDistance = true;

    /// <summary>
    /// One row of the station setup's observation list: the observation, the computation that is redone when its target or
    /// usage changes, and the image of its target point.
    /// </summary>
    public CustomTPSSetupObservationViewModel(DomainItemViewModelContext context, TPSSetupObservationViewModel tpsSetupObservationViewModel, StationSetupComputationViewModel stationSetupComputationViewModel, TPSSetupMethod setupMethod, string imageKey)
    {
      this.context = context;
      this.stationSetupComputationViewModel = stationSetupComputationViewModel;
      TPSSetupObservationViewModel = tpsSetupObservationViewModel;
      ImageKey = imageKey;
      // Each link of the chain may be null, and any missing link falls back to NorthingEasting;
      // the context itself may be null here.
      coordinateOrder = context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.NorthingEasting;
      // Null when the target source is not a TechnicalPointViewModel; the observation must not be
      // null, since it is dereferenced here.
      technicalPointViewModel = tpsSetupObservationViewModel.TargetSource as TechnicalPointViewModel;
      SelectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel();
      AcceptPointCommand = new DelegateCommand(OnAcceptPoint);
      CancelSelectPointCommand = new DelegateCommand(OnCancelSelectPoint);
    }
  }
}
