namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
  using System;
  using System.Linq;
  using System.Windows.Input;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Dom.Windows;
  using Alrinor.Sprout.Dom.Windows.Tps;
  using Alrinor.Sprout.Dom.Windows.Tps.Applications;
  using Alrinor.Sprout.Geomatics.Tps;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
  using Alrinor.Sprout.Windows.Components.Wizards.Properties;
  using Alrinor.Sprout.Windows.UserControls.Wizard;
  using Alrinor.Sprout.Workspace;
  using Caliburn.Micro;

  /// <summary>
  /// Station & Method view for the station setup wizard.
  /// </summary>
  public partial class StationAndMethodViewModel : WizardPageViewModelBase
  {
    #region Fields

    /// <summary>
    /// The parent view model.
    /// </summary>
    private readonly StationSetupWizardViewModel parent;

    /// <summary>
    /// Backing field for the <see cref="IsFlyoutOpen"/> property.
    /// </summary>
    private bool isFlyoutOpen;

    /// <summary>
    /// Backing field for the <see cref="IsValidToCompute"/> property.
    /// </summary>
    private bool isValidToCompute;

    /// <summary>
    /// Selected station.
    /// </summary>
    private TPSInstrumentSetupViewModel selectedStation;

    /// <summary>
    /// Selected setup method.
    /// </summary>
    private TPSSetupMethod setupMethod;

    /// <summary>
    /// Command to accept the selected point in the select points flyout.
    /// </summary>
    private readonly ICommand acceptPointCommand;

    /// <summary>
    /// Command to cancel the selection in the select points flyout .
    /// </summary>
    private readonly ICommand cancelSelectPointCommand;

    /// <summary>
    /// Backing field for the first help text info.
    /// </summary>
    private string firstHelpTextInfo;

    /// <summary>
    /// Backing field for the second help text info.
    /// </summary>
    private string secondHelpTextInfo;

    /// <summary>
    /// Flyout to select technical point from workspace.
    /// </summary>
    private readonly SelectTechnicalPointFlyoutViewModel selectTechnicalPointFlyout;

    /// <summary>
    /// The setup method view model.
    /// </summary>
    private EnumViewModel setupMethodViewModel;
    #endregion
    #region Properties

    /// <summary>
    /// Gets the command that is used when the point selection is accepted in the select points flyout.
    /// </summary>
    public ICommand AcceptPointCommand
    {
     get { return this.acceptPointCommand; }
    }

    /// <summary>
    /// Gets the command that is used when the point selection is canceled in the select points flyout.
    /// </summary>
    public ICommand CancelSelectPointCommand
    {
      get { return this.cancelSelectPointCommand; }
    }
    /// <summary>
    /// Gets a value indicating whether the station id can be changed.
    /// </summary>
    /// <value><c>true</c> if the station id can be changed, otherwise <c>false</c>.</value>
    public bool CanChangeStationId
    {
      get
      {
        // This reads the parent's method, not the local field.
        // FreeStationInSpaceFromOneExistingObservation always allows changing the id, whatever the
        // station's read-only flag says.
        return this.parent.TPSSetupMethod == TPSSetupMethod.FreeStationInSpaceFromOneExistingObservation ||
               (!this.selectedStation.IsStationSourceReadOnly && this.parent.TPSSetupMethod != TPSSetupMethod.Unknown);
      }
    }

    /// <summary>
    /// Gets the first help text info.
    /// </summary>
    /// <value>The first help text info.</value>
    public string FirstHelpTextInfo
    {
      get
      {
        return this.firstHelpTextInfo;
      }

      private set
      {
        this.firstHelpTextInfo = value;
      }
    }

    /// <summary>
    /// Gets the image key.
    /// </summary>
    /// <value>The image key.</value>
    public string ImageKey
    {
      get { return this.SelectedStation?.TechnicalPoint != null ? (string)this.SelectedStation.TechnicalPoint.Representation().ImageKey : "Options.ProjectCategory.Image"; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the select station flyout is open or closed.
    /// </summary>
    public bool IsFlyoutOpen
    {
      get
      {
        return this.isFlyoutOpen;
      }

      set
      {
        if (this.isFlyoutOpen == value)
        {
          return;
        }

        this.isFlyoutOpen = value;
        this.NotifyOfPropertyChange(() => this.IsFlyoutOpen);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the position of the selected point is visible to the user or not.
    /// </summary>
    /// <value><c>true</c>, if the position is visible to the user, otherwise <c>false</c>.</value>
    public bool IsPositionVisible
    {
      get
      {
        if (this.setupMethod == TPSSetupMethod.FreeStationInSpaceFromOneExistingObservation)
        {
          return true;
        }

        // A read-only position is still shown for FreeStationInSpaceFromOneExistingObservation
        // because of the early return above. Unknown hides it in all other cases.
        return !this.selectedStation.IsPositionReadOnly && this.setupMethod != TPSSetupMethod.Unknown;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the station id of the selected setup is read only or not.
    /// </summary>
    public bool IsStationIdReadOnly
    {
      get
      {
        return this.selectedStation.IsStationIdReadOnly;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this setup is valid for a computation or not.
    /// </summary>
    public bool IsValidToCompute
    {
      get
      {
        return this.isValidToCompute;
      }

      set
      {
        if (this.isValidToCompute == value)
        {
          return;
        }

        this.isValidToCompute = value;
        this.NotifyOfPropertyChange(() => this.IsValidToCompute);
        this.NotifyOfPropertyChange(() => this.PageFinished);
      }
    }

    /// <inheritdoc />
    public override bool IsWelcomePage
    {
      get { return true; }
    }

    /// <inheritdoc />
    public override bool PageFinished
    {
      get { return this.IsValidToCompute; }
    }

    /// <summary>
    /// Gets the second help text info.
    /// </summary>
    /// <value>The second help text info.</value>
    public string SecondHelpTextInfo
    {
      get
      {
        return this.secondHelpTextInfo;
      }

      private set
      {
        this.secondHelpTextInfo = value;
      }
    }

    /// <summary>
    /// Gets or sets the station of the setup.
    /// </summary>
    public TPSInstrumentSetupViewModel SelectedStation
    {
      get
      {
        return this.selectedStation;
      }

      set
      {
        // Stations are compared by entity id, so a different instance with the same id is treated
        // as the same selection and sends no notifications.
        if (EntityIdComparer.Instance.Equals(this.selectedStation, value))
        {
          return;
        }

        this.selectedStation = value;

        if (this.selectedStation != null && this.selectedStation.SetupApplication == null)
        {
          // A fresh application starts at Unknown, so a new station is not valid to compute until
          // a method is chosen.
          var application = new TPSSetupApplication { SetupMethod = TPSSetupMethod.Unknown };
          this.selectedStation.SetupApplication = this.selectedStation.TryBoxAdditional<TPSSetupApplicationViewModel>(application);
        }

        this.NotifyOfPropertyChange(() => this.UserEnteredStation);
        this.NotifyOfPropertyChange(() => this.ImageKey);
        this.NotifyOfPropertyChange(() => this.SelectedStation);
      }
    }

    /// <summary>
    /// Gets the select station flyout.
    /// </summary>
    /// <value>The select station flyout.</value>
    public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout
    {
      get { return this.selectTechnicalPointFlyout; }
    }

    /// <summary>
    /// Gets the setup method view model.
    /// </summary>
    /// <value>The setup method view model.</value>
    public EnumViewModel SetupMethodViewModel
    {
      get
      {
        return this.setupMethodViewModel;
      }

      private set
      {
        this.setupMethodViewModel = value;
      }
    }

    /// <summary>
    /// Gets or sets the setup method.
    /// </summary>
    public TPSSetupMethod TPSSetupMethod
    {
      get
      {
        // This throws if no station is selected, because SelectedStation and its SetupApplication
        // are dereferenced without checks.
        return this.SelectedStation.SetupApplication.SetupMethod;
      }

      set
      {
        // Re-picking the same method skips the resets below so user-chosen calculation options
        // survive, but it still refreshes IsValidToCompute. Unknown is excluded so that choosing
        // it always runs the full reset path.
        if (value != TPSSetupMethod.Unknown && this.setupMethod == value)
        {
          this.IsValidToCompute = this.setupMethod != TPSSetupMethod.Unknown;
          return;
        }

        this.setupMethod = value;
        if (this.SelectedStation != null)
        {
          this.SelectedStation.SetupApplication.SetupMethod = this.setupMethod;

          // The calculation options are replaced by the method's defaults unless the azimuth comes
          // from an applied source value and the current options are explicit and valid for the new
          // method. This keeps the options consistent with the method whenever it changes.
          if (this.SelectedStation.OrientationAzimuthSource != OrientationAzimuthSource.ApplySourceValue ||
              this.SelectedStation.SetupApplication.SetupCalculationOptions == SetupCalculationOptions.None ||
              this.SelectedStation.SetupApplication.SetupCalculationOptions == SetupCalculationOptions.Default ||
              !TPSSetupNumerics.AreValidSetupCalculationOptions(this.SelectedStation.SetupApplication.SetupCalculationOptions, this.setupMethod))
          {
            this.SelectedStation.SetupApplication.SetupCalculationOptions = TPSSetupNumerics.ToSetupComputationParameters(this.setupMethod);
          }
        }

        this.GetHelpTextInfo(this.setupMethod);
        // The parent must hold the new method before the filter is rebuilt and before the display
        // predicate and CanChangeStationId read parent.TPSSetupMethod.
        this.parent.TPSSetupMethod = this.setupMethod;
        this.SelectTechnicalPointFlyout.TechnicalPointFilter = this.StationTechnicalPointFilter;

        this.NotifyOfPropertyChange(() => this.FirstHelpTextInfo);
        this.NotifyOfPropertyChange(() => this.SecondHelpTextInfo);
        this.NotifyOfPropertyChange(() => this.IsPositionVisible);
        this.NotifyOfPropertyChange(() => this.IsStationIdReadOnly);
        this.NotifyOfPropertyChange(() => this.CanChangeStationId);
        this.NotifyOfPropertyChange(() => this.TPSSetupMethod);

        // This is set last so PageFinished is raised only after every dependent property has been
        // refreshed for the new method.
        this.IsValidToCompute = this.setupMethod != TPSSetupMethod.Unknown;
      }
    }
    /// <summary>
    /// Gets or sets the user entered station.
    /// </summary>
    public string UserEnteredStation
    {
      get
      {
        return this.selectedStation != null ? this.selectedStation.PointId() : string.Empty;
      }

      set
      {
        if (this.selectedStation == null)
        {
          return;
        }

        if (string.Equals(this.selectedStation.PointId(), value))
        {
          return;
        }

        ((ITechnicalPoint)this.selectedStation.TechnicalPoint).AbstractPoint.PointId = value;
        this.NotifyOfPropertyChange(() => this.UserEnteredStation);
      }
    }

    /// <summary>
    /// Gets a predicate to find valid station points from the current workspace.
    /// </summary>
    /// <value>The station technical point filter.</value>
    private Func<ITechnicalPoint, bool> StationTechnicalPointFilter
    {
      get
      {
        // A station whose position already has XYZ needs three-dimensional candidates. Otherwise
        // the method's minimum source dimension decides which points qualify.
        var dimensionFilter = SelectTechnicalPointFlyoutViewModel.CreateMinimumDimensionFilter(
            this.selectedStation.Position() != null && this.selectedStation.Position().HasXYZ()
            ? DimensionKind.ThreeDimensional
            : TPSSetupApplicationMetadata.GetMinimumSourceDimension(this.setupMethod));

        if (dimensionFilter != null)
        {
          // A candidate must not be a target of any measurement in the wizard, and it needs both a
          // local grid position and an orthometric height in the document's perspective.
          return tp => dimensionFilter(tp)
                        && !this.parent.AllMeasurements.Any(m => m.Target != null && m.TargetTechnicalPoint().IsIdentical(tp))
                        && ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.parent.DocumentContext.Perspective)
                        && ExtendedTechnicalPoint.HasOrthometricHeight(tp, this.parent.DocumentContext.Perspective);
        }

        // When no dimension filter is created, only the target, grid-position and height checks
        // apply.
        return tp => !this.parent.AllMeasurements.Any(m => m.Target != null && m.TargetTechnicalPoint().IsIdentical(tp))
                     && ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.parent.DocumentContext.Perspective)
                     && ExtendedTechnicalPoint.HasOrthometricHeight(tp, this.parent.DocumentContext.Perspective);
      }
    }
    #endregion
    #region Methods

    /// <summary>
    /// Opens the select technical point flyout.
    /// </summary>
    public void OnSelectTechnicalPoint()
    {
      // The flyout is marked open before the null check, so the flag is raised even when there is
      // no flyout to activate.
      this.IsFlyoutOpen = true;
      if (this.SelectTechnicalPointFlyout == null)
      {
        return;
      }
      ((IActivate)this.SelectTechnicalPointFlyout).Activate();
    }

    /// <summary>
    /// Called when activating.
    /// </summary>
    protected override void OnActivate()
    {
      base.OnActivate();
      // This assigns through the property so that a station without a setup application gets one.
      // Without it, TPSSetupMethod would dereference a null SetupApplication.
      this.SelectedStation = (TPSInstrumentSetupViewModel)this.parent.TPSInstrumentSetup;

      // This runs before the azimuth check below, so a station with an initial or computed azimuth
      // is first pushed through the setter with its stored method and then forced to Unknown.
      this.TPSSetupMethod = this.selectedStation?.SetupApplication?.SetupMethod ?? TPSSetupMethod.FreeStationInSpaceFromManyExistingObservation;

      if (this.selectedStation != null)
      {
        if (this.selectedStation.OrientationAzimuthSource == OrientationAzimuthSource.InitialSetup ||
            this.selectedStation.OrientationAzimuthSource == OrientationAzimuthSource.Computed)
        {
          // An azimuth that is already initial or computed leaves no method preselected. With
          // Unknown, IsValidToCompute is false and the page cannot finish until the user chooses a
          // method.
          this.TPSSetupMethod = TPSSetupMethod.Unknown;
        }
      }

      // The enum view model is built after the method is settled because the display predicate
      // reads the parent's method, which the setter has just updated.
      this.SetupMethodViewModel = new EnumViewModel(typeof(TPSSetupMethod), this.setupMethod, SetupMethodDisplayPredicate);
      this.parent.InformationArea.Clear();
    }

    /// <summary>
    /// Called when deactivating.
    /// </summary>
    /// <param name="close">if set to <c>true</c> [close].</param>
    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);

      // With no station there is nothing to commit, so the wizard is sent back instead.
      if (this.selectedStation == null)
      {
        this.parent.GoBack();
        return;
      }

      var automatic = this.selectedStation.TechnicalPoint as TechnicalPointViewModel;
      // Edits made to the station point during this page are committed when leaving it. Only the
      // TechnicalPointViewModel wrapper tracks IsDirty.
      if (automatic != null && automatic.IsDirty)
      {
        automatic.Commit();
      }
    }

    /// <summary>
    /// Gets the help text information.
    /// </summary>
    /// <param name="method">The method.</param>
    private void GetHelpTextInfo(TPSSetupMethod method)
    {
      // ReSharper disable once SwitchStatementMissingSomeCases
      switch (method)
      {
        case TPSSetupMethod.FreeStationInSpaceFromManyExistingObservation:
        case TPSSetupMethod.RemoteElevation:
        case TPSSetupMethod.FreeStationInSpaceFromOneExistingObservation:
        case TPSSetupMethod.FreeStationInSpaceFromTwoExistingObservation:
          this.FirstHelpTextInfo = Resources.StationSetup_StationMethod_HelpLabel1;
          this.SecondHelpTextInfo = Resources.StationSetup_StationMethod_HelpLabel2;
          break;
        case TPSSetupMethod.PositionalInitialisation:
        case TPSSetupMethod.RemoteHeight:
        case TPSSetupMethod.FreeStationInPlane:
        case TPSSetupMethod.ResectionWorkspaceSeven:
          this.FirstHelpTextInfo = Resources.StationSetup_StationMethod_HelpLabel3;
          this.SecondHelpTextInfo = Resources.StationSetup_StationMethod_HelpLabel4;
          break;
      }
    }

    /// <summary>
    /// Called when [accept point] is executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    private void OnAcceptPoint(object sender)
    {
      // Accepting with nothing selected leaves the station unchanged but still closes the flyout.
      if (this.SelectTechnicalPointFlyout.SelectedTechnicalPoint != null)
      {
        this.SelectedStation.TechnicalPoint = this.SelectedStation.TryBoxAdditional<ITechnicalPoint>(this.SelectTechnicalPointFlyout.SelectedTechnicalPoint);

        // An accepted position without a quality gets an empty one, so later code reading
        // Position.Quality finds a value.
        if (this.SelectedStation.TechnicalPoint.Position != null && this.SelectedStation.TechnicalPoint.Position.Quality == null)
        {
          this.SelectedStation.TechnicalPoint.Position.Quality = this.SelectedStation.TryBoxAdditional<IQuality>(new Quality());
        }

        this.NotifyOfPropertyChange("ImageKey");
        this.NotifyOfPropertyChange("UserEnteredStation");
      }

      this.IsFlyoutOpen = false;

      if (this.SelectTechnicalPointFlyout == null)
      {
        return;
      }
      ((IDeactivate)this.SelectTechnicalPointFlyout).Deactivate(true);
    }

    /// <summary>
    /// Called when [cancel point selection] is executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    private void OnCancelSelectPoint(object sender)
    {
      if (this.SelectTechnicalPointFlyout != null)
      {
        ((IDeactivate)this.SelectTechnicalPointFlyout).Deactivate(true);
      }

      this.IsFlyoutOpen = false;
    }

    /// <summary>
    /// Setups method display predicate. The methods handled explicitly are only displayed when they are the wizard's
    /// setup method, all others are hidden while the setup method is the resection with 7.
    /// </summary>
    /// <param name="o"> The setup method</param>
    /// <returns> True or false based on the condition</returns>
    private bool SetupMethodDisplayPredicate(object o)
    {
        TPSSetupMethod method = (TPSSetupMethod)o;

        if (method == TPSSetupMethod.Unknown)
        {
            // Unknown is listed only while it is the current method, so it cannot be picked once
            // another method is set.
            return parent.TPSSetupMethod == TPSSetupMethod.Unknown;
        }

        switch (method)
        {
            // These three methods are listed only while they are the current method. This lets the
            // current method appear in the list without being offered as a new choice.
            case TPSSetupMethod.FreeStationInSpaceFromTwoExistingObservation:
                return parent.TPSSetupMethod == TPSSetupMethod.FreeStationInSpaceFromTwoExistingObservation;

            case TPSSetupMethod.FreeStationInPlane:
                return parent.TPSSetupMethod == TPSSetupMethod.FreeStationInPlane;

            case TPSSetupMethod.ResectionWorkspaceSeven:
                return parent.TPSSetupMethod == TPSSetupMethod.ResectionWorkspaceSeven;

            // All remaining methods are hidden while the method is ResectionWorkspaceSeven, so
            // that setup cannot be switched to another method here.
            default:
                return !(parent.TPSSetupMethod == TPSSetupMethod.ResectionWorkspaceSeven);
        }
    }
    #endregion
  }
}
