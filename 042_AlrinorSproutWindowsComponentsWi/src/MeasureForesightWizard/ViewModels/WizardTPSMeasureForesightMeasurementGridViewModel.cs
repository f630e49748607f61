/*
 * Presents one total-station measurement as a row under a foresight target, with its raw readings,
 * face differences, residuals against the target's reduced measurement, and six tolerance flags.
 * SetTPSMeasurement resets the row, copies the readings and face kind, then calls SetStatistics.
 * SetStatistics takes face differences from the observation and, for an active row, computes
 * residuals and runs GetToleranceStatus, which reports each failing value to the owning target
 * row. Update re-checks single values when a parameter property changes. IsActive is mirrored into
 * the observation and a companion row, and can raise MeasurementUsageChanged.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  using System;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geomatics.Tps;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// WizardTPSMeasureForesightMeasurementGridViewModel class.
  /// </summary>
  public partial class WizardTPSMeasureForesightMeasurementGridViewModel : BaseViewModel
  {
    #region Fields

    /// <summary>
    /// Observation behind this row: its face differences feed the statistics and its IsActive is
    /// kept equal to this row's. When it is null, the local isActive field decides whether
    /// residuals are computed.
    /// </summary>
    private readonly ITPSMeasureForesightObservation tpsMeasureForesightObservation;
    /// <summary>
    /// Owning target row: it supplies UseTolerance, the reduced measurement and the tolerance
    /// parameters, and receives every UpdateToleranceStatus report. Where it is null, UseTolerance
    /// reads false and no residuals are computed.
    /// </summary>
    private readonly WizardTPSMeasureForesightTargetGridViewModel tpsMeasureForesightTargetGridViewModel;
    /// <summary>
    /// Paired row whose IsActive is kept equal to this one's through the IsActive setter.
    /// </summary>
    private WizardTPSMeasureForesightMeasurementGridViewModel companion;
    private DateTime dateTime;
    private bool faceDifferenceHorizontalAngleInTolerance;
    private bool faceDifferenceSlopeDistanceInTolerance;
    private bool faceDifferenceVerticalAngleInTolerance;
    private bool isActive;
    private bool isEnabled;
    /// <summary>
    /// Gates MeasurementUsageChanged. It is cleared around IsActive changes made on another row's
    /// behalf so that only the row the change started from raises the event.
    /// </summary>
    private bool isNotifyingMeasurementUsageChange;
    /// <summary>
    /// Face kind as an enum value; FaceKind holds its translated display text.
    /// </summary>
    private FaceKind measurementFaceKind;
    private bool residualHorizontalAngleInTolerance;
    private bool residualSlopeDistanceInTolerance;
    private bool residualVerticalAngleInTolerance;
    private int setNumber;

    #endregion

    /// <summary>
    /// Starts with an empty handler so Invoke never meets a null delegate, even with no
    /// subscribers.
    /// </summary>
    internal event EventHandler<EventArgs> MeasurementUsageChanged = (sender, e) => { };

    /// <summary>
    /// Gets the date time.
    /// </summary>
    /// <value>
    /// The date time.
    /// </value>
    public override DateTime DateTime
    {
      get
      {
        return dateTime;
      }
    }

    #region Properties

    /// <summary>
    /// Gets the face difference horizontal angle.
    /// </summary>
    /// <value>
    /// The face difference horizontal angle.
    /// </value>
    public double FaceDifferenceHorizontalAngle { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [face difference horizontal angle in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [face difference horizontal angle in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool FaceDifferenceHorizontalAngleInTolerance
    {
      get
      {
        // When UseTolerance is false every flag reads true whatever is stored, so no value shows
        // as failing. The stored field still holds the last computed result.
        return UseTolerance ? faceDifferenceHorizontalAngleInTolerance : true;
      }

      private set
      {
        // Compares against the stored field, not the getter's UseTolerance-masked value, so a
        // hidden failure is still recorded and notified correctly.
        if (Equals(faceDifferenceHorizontalAngleInTolerance, value))
        {
          return;
        }

        faceDifferenceHorizontalAngleInTolerance = value;
        NotifyOfPropertyChange(nameof(FaceDifferenceHorizontalAngleInTolerance));
      }
    }

    /// <summary>
    /// Gets the face difference slope distance.
    /// </summary>
    /// <value>
    /// The face difference slope distance.
    /// </value>
    public double FaceDifferenceSlopeDistance { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [face difference slope distance in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [face difference slope distance in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool FaceDifferenceSlopeDistanceInTolerance
    {
      get
      {
        return UseTolerance ? faceDifferenceSlopeDistanceInTolerance : true;
      }

      private set
      {
        if (Equals(faceDifferenceSlopeDistanceInTolerance, value))
        {
          return;
        }

        faceDifferenceSlopeDistanceInTolerance = value;
        NotifyOfPropertyChange(nameof(FaceDifferenceSlopeDistanceInTolerance));
      }
    }

    /// <summary>
    /// Gets the face difference vertical angle.
    /// </summary>
    /// <value>
    /// The face difference vertical angle.
    /// </value>
    public double FaceDifferenceVerticalAngle { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [face difference vertical angle in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [face difference vertical angle in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool FaceDifferenceVerticalAngleInTolerance
    {
      get
      {
        return UseTolerance ? faceDifferenceVerticalAngleInTolerance : true;
      }

      private set
      {
        if (Equals(faceDifferenceVerticalAngleInTolerance, value))
        {
          return;
        }

        faceDifferenceVerticalAngleInTolerance = value;
        NotifyOfPropertyChange(nameof(FaceDifferenceVerticalAngleInTolerance));
      }
    }

    /// <summary>
    /// Gets the face kind.
    /// </summary>
    /// <value>
    /// The face kind.
    /// </value>
    public string FaceKind { get; private set; }

    /// <summary>
    /// Gets the horizontal angle.
    /// </summary>
    /// <value>
    /// The horizontal angle.
    /// </value>
    public double HorizontalAngle { get; private set; }

    /// <summary>
    /// Gets the horizontal distance.
    /// </summary>
    /// <value>
    /// The horizontal distance.
    /// </value>
    public double HorizontalDistance { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this instance is active.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
    /// </value>
    public bool IsActive
    {
      get
      {
        return isActive;
      }

      // The new value is stored before the observation and companion are updated. If the companion
      // points back at this row, its setter therefore finds this row already at the value, skips
      // it, and the pair does not recurse.
      set
      {
        if (object.Equals(value, isActive))
        {
          return;
        }

        isActive = value;

        if (tpsMeasureForesightObservation != null)
        {
          // Writes to the observation only when it differs, so the observation sees no redundant
          // assignment.
          if (!Equals(value, tpsMeasureForesightObservation.IsActive))
          {
            tpsMeasureForesightObservation.IsActive = value;
          }
        }

        if (companion != null)
        {
          if (!object.Equals(value, companion.isActive))
          {
            // The companion's event is suppressed so that a pair raises MeasurementUsageChanged
            // once, from this row. Its gate is set to true afterwards regardless of its earlier
            // value.
            companion.IsNotifyingMeasurementUsageChange = false;
            companion.IsActive = value;
            companion.IsNotifyingMeasurementUsageChange = true;
          }
        }

        // Raised after the observation and companion already hold the new value, so handlers see a
        // consistent pair.
        if (isNotifyingMeasurementUsageChange)
        {
          MeasurementUsageChanged.Invoke(this, EventArgs.Empty);
        }

        NotifyOfPropertyChange(nameof(this.IsActive));
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsEnabled
    {
      get
      {
        return isEnabled;
      }

      set
      {
        if (isEnabled == value)
        {
          return;
        }

        isEnabled = value;

        NotifyOfPropertyChange(nameof(IsEnabled));
      }
    }

    /// <summary>
    /// Gets the residual horizontal angle.
    /// </summary>
    /// <value>
    /// The residual horizontal angle.
    /// </value>
    public double ResidualHorizontalAngle { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [residual horizontal angle in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [residual horizontal angle in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool ResidualHorizontalAngleInTolerance
    {
      get
      {
        return UseTolerance ? residualHorizontalAngleInTolerance : true;
      }

      private set
      {
        if (Equals(residualHorizontalAngleInTolerance, value))
        {
          return;
        }

        residualHorizontalAngleInTolerance = value;
        NotifyOfPropertyChange(nameof(ResidualHorizontalAngleInTolerance));
      }
    }

    /// <summary>
    /// Gets the residual slope distance.
    /// </summary>
    /// <value>
    /// The residual slope distance.
    /// </value>
    public double ResidualSlopeDistance { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [residual slope distance in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [residual slope distance in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool ResidualSlopeDistanceInTolerance
    {
      get
      {
        return UseTolerance ? residualSlopeDistanceInTolerance : true;
      }

      private set
      {
        if (Equals(residualSlopeDistanceInTolerance, value))
        {
          return;
        }

        residualSlopeDistanceInTolerance = value;
        NotifyOfPropertyChange(nameof(ResidualSlopeDistanceInTolerance));
      }
    }

    /// <summary>
    /// Gets the residual vertical angle.
    /// </summary>
    /// <value>
    /// The residual vertical angle.
    /// </value>
    public double ResidualVerticalAngle { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [residual vertical angle in tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [residual vertical angle in tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool ResidualVerticalAngleInTolerance
    {
      get
      {
        return UseTolerance ? residualVerticalAngleInTolerance : true;
      }

      private set
      {
        if (Equals(residualVerticalAngleInTolerance, value))
        {
          return;
        }

        residualVerticalAngleInTolerance = value;
        NotifyOfPropertyChange(nameof(ResidualVerticalAngleInTolerance));
      }
    }

    /// <summary>
    /// Gets the set number.
    /// </summary>
    /// <value>
    /// The set number.
    /// </value>
    public int SetNumber
    {
      get
      {
        return setNumber;
      }

      set
      {
        if (Equals(value, setNumber))
        {
          return;
        }

        setNumber = value;

        NotifyOfPropertyChange(nameof(SetNumber));
      }
    }

    /// <summary>
    /// Gets the slope distance.
    /// </summary>
    /// <value>
    /// The slope distance.
    /// </value>
    public double SlopeDistance { get; private set; }

    /// <summary>
    /// Gets the tps measurement.
    /// </summary>
    /// <value>
    /// The tps measurement.
    /// </value>
    public ITPSMeasurement TPSMeasurement { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [use tolerance].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [use tolerance]; otherwise, <c>false</c>.
    /// </value>
    public bool UseTolerance
    {
      get
      {
        // Without an owning target row the tolerance checks are treated as switched off.
        return this.tpsMeasureForesightTargetGridViewModel != null ? tpsMeasureForesightTargetGridViewModel.UseTolerance : false;
      }
    }

    /// <summary>
    /// Gets the vertical angle.
    /// </summary>
    /// <value>
    /// The vertical angle.
    /// </value>
    public double VerticalAngle { get; private set; }

    internal WizardTPSMeasureForesightMeasurementGridViewModel Companion
    {
      get
      {
        return companion;
      }

      // Assigning a companion copies no state; the two rows only converge on the next IsActive
      // change.
      set
      {
        if (Equals(companion, value))
        {
          return;
        }

        companion = value;
      }
    }

    internal bool IsNotifyingMeasurementUsageChange
    {
      get
      {
        return isNotifyingMeasurementUsageChange;
      }

      set
      {
        if (Equals(isNotifyingMeasurementUsageChange, value))
        {
          return;
        }

        isNotifyingMeasurementUsageChange = value;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// The six flags depend on UseTolerance through their getters. This raises change notifications
    /// for all of them without recomputing anything, so bindings re-read the masked values.
    /// </summary>
    internal void NotifyUseTolerance()
    {
      NotifyOfPropertyChange(nameof(FaceDifferenceSlopeDistanceInTolerance));
      NotifyOfPropertyChange(nameof(FaceDifferenceVerticalAngleInTolerance));
      NotifyOfPropertyChange(nameof(ResidualHorizontalAngleInTolerance));
      NotifyOfPropertyChange(nameof(ResidualSlopeDistanceInTolerance));
      NotifyOfPropertyChange(nameof(ResidualVerticalAngleInTolerance));
      NotifyOfPropertyChange(nameof(FaceDifferenceHorizontalAngleInTolerance));
    }

    /// <summary>
    /// Clears the derived statistics to NaN and the flags to true through their fields, so no
    /// per-property notifications fire here. Raw readings are not re-read from TPSMeasurement. When
    /// a measurement is present, statistics and tolerances are recomputed before base.Refresh is
    /// called.
    /// </summary>
    internal void Refresh()
    {
      FaceDifferenceHorizontalAngle = double.NaN;
      FaceDifferenceSlopeDistance = double.NaN;
      FaceDifferenceVerticalAngle = double.NaN;
      ResidualHorizontalAngle = double.NaN;
      ResidualSlopeDistance = double.NaN;
      ResidualVerticalAngle = double.NaN;
      faceDifferenceHorizontalAngleInTolerance = true;
      faceDifferenceSlopeDistanceInTolerance = true;
      faceDifferenceVerticalAngleInTolerance = true;
      residualHorizontalAngleInTolerance = true;
      residualSlopeDistanceInTolerance = true;
      residualVerticalAngleInTolerance = true;

      if (TPSMeasurement != null)
      {
        SetStatistics();
      }

      base.Refresh();
    }

    /// <summary>
    /// PropertyChanged handler for a foresight parameter. Each recognised property name
    /// re-evaluates one flag against the new threshold, using the statistic already stored, and
    /// reports it with false as the last argument. Names that match none of the six are ignored.
    /// </summary>
    internal void Update(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      var tpsMeasureForesightParameter = sender as ITPSMeasureForesightParameter;

      if (tpsMeasureForesightParameter == null)
      {
        return;
      }

      if (tpsMeasureForesightTargetGridViewModel == null)
      {
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasureForesightObservation.HorizontalAngleFaceDifference)))
      {
        FaceDifferenceHorizontalAngleInTolerance = !GetFaceDifferenceHorizontalAngleToleranceStatus(tpsMeasureForesightParameter);
        // The literal nameof is passed here, while later branches pass e.PropertyName; both are
        // the same string because the name has just matched.
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasureForesightObservation.HorizontalAngleFaceDifference), false);
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasureForesightObservation.VerticalAngleFaceDifference)))
      {
        FaceDifferenceVerticalAngleInTolerance = !GetFaceDifferenceVerticalAngleToleranceStatus(tpsMeasureForesightParameter);
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, e.PropertyName, false);
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasureForesightObservation.SlopeDistanceFaceDifference)))
      {
        FaceDifferenceSlopeDistanceInTolerance = !GetFaceDifferenceSlopeDistanceToleranceStatus(tpsMeasureForesightParameter);
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, e.PropertyName, false);
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasurement.HorizontalAngle)))
      {
        ResidualHorizontalAngleInTolerance = !GetResidualHorizontalAngleToleranceStatus(tpsMeasureForesightParameter);
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, e.PropertyName, false);
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasurement.VerticalAngle)))
      {
        ResidualVerticalAngleInTolerance = !GetResidualVerticalAngleToleranceStatus(tpsMeasureForesightParameter);
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, e.PropertyName, false);
        return;
      }

      if (string.Equals(e.PropertyName, nameof(ITPSMeasurement.SlopeDistance)))
      {
        ResidualSlopeDistanceInTolerance = !GetResidualSlopeDistanceToleranceStatus(tpsMeasureForesightParameter);
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, e.PropertyName, false);
      }
    }

    /// <summary>
    /// These six checks return true when a value is outside tolerance, so callers negate the
    /// result. A NaN statistic counts as within tolerance. The comparison is strict: with a
    /// threshold of 0.0002, 0.0003 fails but exactly 0.0002 passes.
    /// </summary>
    private bool GetFaceDifferenceHorizontalAngleToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      if (double.IsNaN(FaceDifferenceHorizontalAngle))
      {
        return false;
      }

      return System.Math.Abs(FaceDifferenceHorizontalAngle) > tpsMeasureForesightParameter.HorizontalAngleFaceDifference;
    }

    private bool GetFaceDifferenceSlopeDistanceToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      if (double.IsNaN(FaceDifferenceSlopeDistance))
      {
        return false;
      }

      return System.Math.Abs(FaceDifferenceSlopeDistance) > tpsMeasureForesightParameter.SlopeDistanceFaceDifference;
    }

    private bool GetFaceDifferenceVerticalAngleToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      if (double.IsNaN(FaceDifferenceVerticalAngle))
      {
        return false;
      }

      return System.Math.Abs(FaceDifferenceVerticalAngle) > tpsMeasureForesightParameter.VerticalAngleFaceDifference;
    }

    private bool GetResidualHorizontalAngleToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      if (double.IsNaN(ResidualHorizontalAngle))
      {
        return false;
      }

      return System.Math.Abs(ResidualHorizontalAngle) > tpsMeasureForesightParameter.HorizontalAngleResidual;
    }

    private bool GetResidualSlopeDistanceToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      // When the slope-distance residual is switched off in the parameters, it always counts as
      // within tolerance. The horizontal residual and the face differences have no such switch.
      if (!tpsMeasureForesightParameter.UseSlopeDistanceResidual)
      {
        return false;
      }

      if (double.IsNaN(ResidualSlopeDistance))
      {
        return false;
      }

      return System.Math.Abs(ResidualSlopeDistance) > tpsMeasureForesightParameter.SlopeDistanceResidual;
    }

    private bool GetResidualVerticalAngleToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      // Same switch as the slope residual, for the vertical angle residual.
      if (!tpsMeasureForesightParameter.UseVerticalAngleResidual)
      {
        return false;
      }

      if (double.IsNaN(ResidualVerticalAngle))
      {
        return false;
      }

      return System.Math.Abs(ResidualVerticalAngle) > tpsMeasureForesightParameter.VerticalAngleResidual;
    }

    /// <summary>
    /// Sets all six flags in turn and reports only the failing ones, with true as the last
    /// argument; passing values are not reported here. With a null parameter nothing changes and
    /// the flags keep their earlier values. The target row is not null-checked because a non-null
    /// parameter can only come from it.
    /// </summary>
    private void GetToleranceStatus(ITPSMeasureForesightParameter tpsMeasureForesightParameter)
    {
      if (tpsMeasureForesightParameter == null)
      {
        return;
      }

      FaceDifferenceHorizontalAngleInTolerance = !GetFaceDifferenceHorizontalAngleToleranceStatus(tpsMeasureForesightParameter);

      // Tests the field, not the property. The getter would read true whenever UseTolerance is
      // false, so failures reach the target row even while tolerances are not applied.
      if (!faceDifferenceHorizontalAngleInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasureForesightObservation.HorizontalAngleFaceDifference), true);
      }

      FaceDifferenceVerticalAngleInTolerance = !GetFaceDifferenceVerticalAngleToleranceStatus(tpsMeasureForesightParameter);

      if (!faceDifferenceVerticalAngleInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasureForesightObservation.VerticalAngleFaceDifference), true);
      }

      FaceDifferenceSlopeDistanceInTolerance = !GetFaceDifferenceSlopeDistanceToleranceStatus(tpsMeasureForesightParameter);

      if (!faceDifferenceSlopeDistanceInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasureForesightObservation.SlopeDistanceFaceDifference), true);
      }

      ResidualHorizontalAngleInTolerance = !GetResidualHorizontalAngleToleranceStatus(tpsMeasureForesightParameter);

      if (!residualHorizontalAngleInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasurement.HorizontalAngle), true);
      }

      ResidualVerticalAngleInTolerance = !GetResidualVerticalAngleToleranceStatus(tpsMeasureForesightParameter);

      if (!residualVerticalAngleInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasurement.VerticalAngle), true);
      }

      ResidualSlopeDistanceInTolerance = !GetResidualSlopeDistanceToleranceStatus(tpsMeasureForesightParameter);

      if (!residualSlopeDistanceInTolerance)
      {
        tpsMeasureForesightTargetGridViewModel.UpdateToleranceStatus(this, nameof(ITPSMeasurement.SlopeDistance), true);
      }
    }

    /// <summary>
    /// Blanks the row through fields, so most values change without notification; only IsEnabled
    /// goes through its setter. isActive is cleared directly, which does not touch the observation
    /// or companion and raises no usage event.
    /// </summary>
    private void Reset()
    {
      dateTime = DateTime.MinValue;
      FaceKind = string.Empty;
      HorizontalAngle = double.NaN;
      HorizontalDistance = double.NaN;
      isActive = false;
      IsEnabled = false;
      measurementFaceKind = Alrinor.Sprout.Dom.Tps.FaceKind.Undefined;
      ResidualHorizontalAngle = double.NaN;
      ResidualSlopeDistance = double.NaN;
      ResidualVerticalAngle = double.NaN;
      setNumber = 0;
      SlopeDistance = double.NaN;
      VerticalAngle = double.NaN;
      FaceDifferenceHorizontalAngle = double.NaN;
      FaceDifferenceSlopeDistance = double.NaN;
      FaceDifferenceVerticalAngle = double.NaN;
      faceDifferenceHorizontalAngleInTolerance = true;
      faceDifferenceSlopeDistanceInTolerance = true;
      faceDifferenceVerticalAngleInTolerance = true;
      residualHorizontalAngleInTolerance = true;
      residualSlopeDistanceInTolerance = true;
      residualVerticalAngleInTolerance = true;
    }

    /// <summary>
    /// Callers invoke this only with TPSMeasurement set, so it is not null-checked below. Face
    /// differences are stored as absolute values and are filled even for inactive rows.
    /// </summary>
    private void SetStatistics()
    {
      ITPSReducedMeasurement tpsReducedMeasurement;

      if (tpsMeasureForesightObservation != null)
      {
        FaceDifferenceHorizontalAngle = System.Math.Abs(tpsMeasureForesightObservation.HorizontalAngleFaceDifference);
        FaceDifferenceSlopeDistance = System.Math.Abs(tpsMeasureForesightObservation.SlopeDistanceFaceDifference);
        FaceDifferenceVerticalAngle = System.Math.Abs(tpsMeasureForesightObservation.VerticalAngleFaceDifference);
      }

      // Activity comes from the observation when present, otherwise from the local field. For an
      // inactive row, residuals stay at the NaN left by Reset or Refresh and GetToleranceStatus is
      // skipped, so the flags keep their reset value of true.
      if (!(tpsMeasureForesightObservation?.IsActive ?? isActive))
      {
        return;
      }

      var tpsMeasureForesight = tpsMeasureForesightTargetGridViewModel?.TPSMeasureForesightTarget;

      // The residual is the measured value minus the reduced value. For example, a slope distance
      // of 100.004 against a reduced 100.000 gives 0.004; a value below the reduced one gives a
      // negative residual.
      if (tpsMeasureForesight != null && (tpsReducedMeasurement = tpsMeasureForesight.Reduced) != null)
      {
        ResidualSlopeDistance = TPSMeasurement.SlopeDistance - ((ITPSMeasurement)tpsReducedMeasurement).SlopeDistance;

        // A face-two reading is converted to face one before the comparison, so both faces are
        // compared with the reduced value in the same frame.
        if (TPSMeasurement.IsFace2())
        {
          ResidualHorizontalAngle = Angle.RelativeDifferenceWithSign(((ITPSMeasurement)tpsReducedMeasurement).HorizontalAngle, Numerics.HorizontalAngleToFaceOne(TPSMeasurement.HorizontalAngle));
          ResidualVerticalAngle = Angle.RelativeDifferenceWithSign(((ITPSMeasurement)tpsReducedMeasurement).VerticalAngle, Numerics.VerticalAngleToFaceOne(TPSMeasurement.VerticalAngle));
        }
        else
        {
          ResidualHorizontalAngle = Angle.RelativeDifferenceWithSign(((ITPSMeasurement)tpsReducedMeasurement).HorizontalAngle, TPSMeasurement.HorizontalAngle);
          ResidualVerticalAngle = Angle.RelativeDifferenceWithSign(((ITPSMeasurement)tpsReducedMeasurement).VerticalAngle, TPSMeasurement.VerticalAngle);
        }
      }

      // Uses the target row's parameters. When there is no target row or parameter, the flags stay
      // as they were.
      GetToleranceStatus(this.tpsMeasureForesightTargetGridViewModel?.TPSMeasureForesightParameter);
    }

    /// <summary>
    /// Reset runs first, so a null measurement leaves a blank row: readings are NaN, FaceKind is
    /// empty and the row is inactive and disabled.
    /// </summary>
    private void SetTPSMeasurement(ITPSMeasurement newTPSMeasurement)
    {
      Reset();

      TPSMeasurement = newTPSMeasurement;

      if (TPSMeasurement == null)
      {
        return;
      }

      dateTime = TPSMeasurement.DateTime;
      HorizontalAngle = TPSMeasurement.HorizontalAngle;
      HorizontalDistance = TPSMeasurement.HorizontalDistance;
      SlopeDistance = TPSMeasurement.SlopeDistance;
      VerticalAngle = TPSMeasurement.VerticalAngle;

      // An instrument measurement carries its own face kind. Otherwise the face is inferred from
      // the reading as One or Two, so the inferred path never yields Undefined.
      var tpsInstrumentMeasurement = TPSMeasurement as ITPSInstrumentMeasurement;

      if (tpsInstrumentMeasurement != null)
      {
        measurementFaceKind = tpsInstrumentMeasurement.FaceKind;
      }
      else
      {
        measurementFaceKind = TPSMeasurement.IsFace2() ? Alrinor.Sprout.Dom.Tps.FaceKind.Two : Alrinor.Sprout.Dom.Tps.FaceKind.One;
      }

      FaceKind = EnumTranslationProvider.GetTranslation(measurementFaceKind);

      if (tpsMeasureForesightObservation != null)
      {
        // Copied into the field rather than through IsActive, so loading a measurement does not
        // write back to the observation, change the companion or raise MeasurementUsageChanged.
        isActive = tpsMeasureForesightObservation.IsActive;
      }

      SetStatistics();
    }

    /// <summary>
    /// Follows a usage change on a target row. A disabled target is ignored. An active target
    /// activates this row only when OverrideMeasurementUsage is set, and leaves an already active
    /// row alone. An inactive target always deactivates the row.
    /// </summary>
    private void TPSMeasureForesightTargetUsageChanged(object sender, EventArgs e)
    {
      var wizardTPSMeasureForesightTargetGridViewModel = sender as WizardTPSMeasureForesightTargetGridViewModel;

      if (wizardTPSMeasureForesightTargetGridViewModel == null)
      {
        return;
      }

      if (!wizardTPSMeasureForesightTargetGridViewModel.IsEnabled)
      {
        return;
      }

      if (wizardTPSMeasureForesightTargetGridViewModel.IsActive)
      {
        if (isActive)
        {
          return;
        }

        if (wizardTPSMeasureForesightTargetGridViewModel.OverrideMeasurementUsage)
        {
          // The event is suppressed so that a change driven by the target is not reported back as
          // a measurement usage change. The companion is still updated through the setter. The
          // gate is set to true afterwards regardless of its earlier value.
          isNotifyingMeasurementUsageChange = false;
          IsActive = true;
          isNotifyingMeasurementUsageChange = true;
        }

        return;
      }

      if (isActive)
      {
        // Deactivation uses the same suppression. Clearing the row also clears the observation and
        // companion through the setter.
        isNotifyingMeasurementUsageChange = false;
        IsActive = false;
        isNotifyingMeasurementUsageChange = true;
      }
    }

    #endregion
  }
}
