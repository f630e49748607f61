/*
 * Presents one foresight target of the measure-foresight wizard as a grid row. It shows the
 * target's reduced values, set and face counts and tolerance state, and owns one child row view
 * model per measured face. SetTPSMeasureForesightTarget rebuilds the child rows from the target's
 * observations, Refresh re-reads the reduced values and refreshes every child, and Update passes
 * tolerance-parameter changes down to the children. Children report back in two ways.
 * UpdateToleranceStatus keeps per-criterion lists of failing measurements that decide
 * TargetInTolerance. MeasurementUsageChanged keeps the target's IsActive in step with its rows,
 * and TargetUsageChanged tells outside listeners.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;

  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geomatics.Contracts.Tps;
  using Alrinor.Sprout.Model;

  using Caliburn.Micro;
  public partial class WizardTPSMeasureForesightTargetGridViewModel : BaseViewModel
  {
    /// <summary>
    /// Decides which faces get child rows: face one unless None, face two only for Dual.
    /// </summary>
    private readonly ObservationKind observationKind;
    /// <summary>
    /// Maps a tolerance criterion name to the measurements currently out of tolerance (or
    /// force-included) for it; the target is in tolerance only while every list is empty.
    /// </summary>
    private readonly Dictionary<string, IList<ITPSMeasurement>> toleranceCache;
    private bool isEnabled;
    private bool targetInTolerance;
    private bool overrideMeasurementUsage;
    private double reducedHorizontalAngle;
    private double reducedSlopeDistance;
    private double reducedVerticalAngle;
    private string setsInUse;
    private int totalFaceOneMeasurements;
    private int totalFaceTwoMeasurements;
    private int totalObservations;
    private readonly BindableCollection<WizardTPSMeasureForesightMeasurementGridViewModel> tpsMeasureForesightMeasurementGridViewModels;
    private readonly ITPSMeasureForesightApplication tpsMeasureForesightApplication;
    private readonly ITPSMeasureForesightParameter tpsMeasureForesightParameter;
    private ITPSMeasureForesightTarget tpsMeasureForesightTarget;

    /// <summary>
    /// Raised after the target's active state changes, from the IsActive setter or from a child
    /// row's usage change; the empty delegate lets it be raised without a null check.
    /// </summary>
    internal event EventHandler<EventArgs> TargetUsageChanged = delegate { };

    /// <summary>
    /// Gets or sets a value indicating that this target is active.
    /// </summary>
    public bool IsActive
    {
      get
      {
        return this.TPSMeasureForesightTarget.IsActive;
      }

      set
      {
        if (Equals(value, this.TPSMeasureForesightTarget.IsActive)) return;

        this.TPSMeasureForesightTarget.IsActive = value;

        // Example: activating a target whose rows are all inactive sets the override to true;
        // deactivating the target always clears it.
        this.OverrideMeasurementUsage = this.TPSMeasureForesightTarget.IsActive &&
          this.TPSMeasureForesightMeasurementGridViewModels.All(m => !m.IsActive);

        this.TargetUsageChanged(this, EventArgs.Empty);

        this.NotifyOfPropertyChange(() => this.IsActive);
      }
    }

    /// <summary>
    /// Only stored and notified; child rows copy IsEnabled when they are created, so a later change
    /// reaches them only when the rows are rebuilt.
    /// </summary>
    public bool IsEnabled
    {
      get
      {
        return this.isEnabled;
      }

      set
      {
        if (this.isEnabled == value) return;

        this.isEnabled = value;

        this.NotifyOfPropertyChange(() => this.IsEnabled);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating that a measurement rather than the target is used to determine point id, reduced values etc.
    /// </summary>
    public bool OverrideMeasurementUsage
    {
      get
      {
        return this.overrideMeasurementUsage;
      }

      private set
      {
        this.overrideMeasurementUsage = value;
      }
    }

    /// <summary>
    /// This and the other values with private setters raise no change notification themselves;
    /// bound views see new values only after a later notification such as the one at the end of
    /// Refresh.
    /// </summary>
    public double ReducedHorizontalAngle
    {
      get
      {
        return this.reducedHorizontalAngle;
      }

      private set
      {
        this.reducedHorizontalAngle = value;
      }
    }

    public double ReducedSlopeDistance
    {
      get
      {
        return this.reducedSlopeDistance;
      }

      private set
      {
        this.reducedSlopeDistance = value;
      }
    }

    public double ReducedVerticalAngle
    {
      get
      {
        return this.reducedVerticalAngle;
      }

      private set
      {
        this.reducedVerticalAngle = value;
      }
    }

    public string SetsInUse
    {
      get
      {
        return this.setsInUse;
      }

      private set
      {
        this.setsInUse = value;
      }
    }

    public bool TargetInTolerance
    {
      get
      {
        // With tolerance checking off the target always reports in tolerance, whatever the cached
        // flag says.
        if (!this.UseTolerance)
          return true;

        return this.targetInTolerance;
      }

      set
      {
        if (this.targetInTolerance == value) return;

        this.targetInTolerance = value;

        this.NotifyOfPropertyChange(() => this.TargetInTolerance);
      }
    }

    public int TotalFaceOneMeasurements
    {
      get
      {
        return this.totalFaceOneMeasurements;
      }

      private set
      {
        this.totalFaceOneMeasurements = value;
      }
    }

    public int TotalFaceTwoMeasurements
    {
      get
      {
        return this.totalFaceTwoMeasurements;
      }

      private set
      {
        this.totalFaceTwoMeasurements = value;
      }
    }

    public int TotalObservations
    {
      get
      {
        return this.totalObservations;
      }

      private set
      {
        this.totalObservations = value;
      }
    }

    public BindableCollection<WizardTPSMeasureForesightMeasurementGridViewModel> TPSMeasureForesightMeasurementGridViewModels
    {
      get
      {
        return this.tpsMeasureForesightMeasurementGridViewModels;
      }
    }

    public bool UseFaceTwo
    {
      get
      {
        return this.observationKind == ObservationKind.Dual;
      }
    }

    public bool UseTolerance
    {
      get
      {
        // Only the horizontal-angle face-difference switch turns tolerance display on; with no
        // parameter it is off.
        return this.tpsMeasureForesightParameter != null && this.tpsMeasureForesightParameter.UseHorizontalAngleFaceDifference;
      }
    }

    internal ITPSMeasureForesightApplication TPSMeasureForesightApplication
    {
      get
      {
        return this.tpsMeasureForesightApplication;
      }
    }

    internal ITPSMeasureForesightParameter TPSMeasureForesightParameter
    {
      get
      {
        return this.tpsMeasureForesightParameter;
      }
    }

    internal ITPSMeasureForesightTarget TPSMeasureForesightTarget
    {
      get
      {
        return this.tpsMeasureForesightTarget;
      }

      private set
      {
        this.tpsMeasureForesightTarget = value;
      }
    }

    /// <summary>
    /// Re-reads the target's reduced values and refreshes every child row, then raises the base
    /// refresh so the view rereads the updated values.
    /// </summary>
    internal void Refresh()
    {
      // Starting from NaN means a target with no reduced measurement shows NaN instead of the
      // previous target's values.
      this.ReducedHorizontalAngle = double.NaN;
      this.ReducedSlopeDistance = double.NaN;
      this.ReducedVerticalAngle = double.NaN;
      // The flag and cache are reset without notification, so tolerance state is rebuilt from
      // scratch as children report in again.
      this.targetInTolerance = true;

      this.toleranceCache.Clear();

      var target = this.TPSMeasureForesightTarget;

      var reduced = target == null ? null : (ITPSReducedMeasurement)target.Reduced;

      if (reduced != null)
      {
        this.ReducedHorizontalAngle = reduced.HorizontalAngle;
        this.ReducedSlopeDistance = reduced.SlopeDistance;
        this.ReducedVerticalAngle = reduced.VerticalAngle;
      }

      using (var enumerator = this.TPSMeasureForesightMeasurementGridViewModels.GetEnumerator())
        while (enumerator.MoveNext())
          enumerator.Current.Refresh();

      // Runs last so the notification covers values already updated by the children.
      base.Refresh();
    }

    /// <summary>
    /// Shaped as a PropertyChanged handler for the foresight parameter; events from other senders,
    /// or arriving while there are no rows, are ignored.
    /// </summary>
    internal void Update(object sender, PropertyChangedEventArgs e)
    {
      if (this.TPSMeasureForesightMeasurementGridViewModels.Count == 0) return;

      if (!(sender is ITPSMeasureForesightParameter))
        return;

      // A change of the Observations setting only changes whether tolerance is shown, so it just
      // re-notifies the children and the two tolerance properties.
      if (string.Equals(e.PropertyName, "Observations"))
      {
        using (var enumerator = this.TPSMeasureForesightMeasurementGridViewModels.GetEnumerator())
          while (enumerator.MoveNext())
            enumerator.Current.NotifyUseTolerance();

        this.NotifyOfPropertyChange(() => this.UseTolerance);
        this.NotifyOfPropertyChange(() => this.TargetInTolerance);

        return;
      }

      // Only these six tolerance criteria are forwarded to the children; any other property name
      // is dropped.
      if (!string.Equals(e.PropertyName, "HorizontalAngleFaceDifference") &&
          !string.Equals(e.PropertyName, "VerticalAngleFaceDifference") &&
          !string.Equals(e.PropertyName, "SlopeDistanceFaceDifference") &&
          !string.Equals(e.PropertyName, "HorizontalAngleResidual") &&
          !string.Equals(e.PropertyName, "VerticalAngleResidual") &&
          !string.Equals(e.PropertyName, "SlopeDistanceResidual"))
        return;

      using (var enumerator = this.TPSMeasureForesightMeasurementGridViewModels.GetEnumerator())
        while (enumerator.MoveNext())
          enumerator.Current.Update(sender, e);

      // Children may have changed the cache through UpdateToleranceStatus, so the target's flag is
      // re-announced.
      this.NotifyOfPropertyChange(() => this.TargetInTolerance);
    }

    /// <summary>
    /// Called with one of the six criterion names as key. It adds the child's measurement to that
    /// key's list when the child is outside that tolerance or forceInclude is set, and removes it
    /// otherwise. A key outside the six still gets an empty list but changes nothing.
    /// </summary>
    internal void UpdateToleranceStatus(
      WizardTPSMeasureForesightMeasurementGridViewModel tpsMeasureForesightMeasurementGridViewModel, 
      string key, 
      bool forceInclude)
    {
      if (tpsMeasureForesightMeasurementGridViewModel == null)
      {
        return;
      }

      IList<ITPSMeasurement> measurements;

      // Lists are created on first use of a key, so a cleared cache fills up again as children
      // report.
      if (!this.toleranceCache.TryGetValue(key, out measurements))
      {
        measurements = new List<ITPSMeasurement>();
        this.toleranceCache.Add(key, measurements);
      }

      switch (key)
      {
        case @"HorizontalAngleFaceDifference":

          if (!tpsMeasureForesightMeasurementGridViewModel.FaceDifferenceHorizontalAngleInTolerance || forceInclude )
          {
            // Membership is tested by entity id, so the same measurement reported twice is listed
            // once.
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            { 
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else
          {
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        case @"VerticalAngleFaceDifference":
          if (!tpsMeasureForesightMeasurementGridViewModel.FaceDifferenceVerticalAngleInTolerance || forceInclude)
          {
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            { 
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else
          {
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        case @"SlopeDistanceFaceDifference":
          if (!tpsMeasureForesightMeasurementGridViewModel.FaceDifferenceSlopeDistanceInTolerance || forceInclude)
          {
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            { 
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else
          {
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        case @"HorizontalAngleResidual":
          if (!tpsMeasureForesightMeasurementGridViewModel.ResidualHorizontalAngleInTolerance || forceInclude)
          {
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            { 
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else
          {
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        case @"SlopeDistanceResidual":
          if (!tpsMeasureForesightMeasurementGridViewModel.ResidualSlopeDistanceInTolerance || forceInclude)
          {
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            {
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else 
          { 
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        case @"VerticalAngleResidual":
          if (!tpsMeasureForesightMeasurementGridViewModel.ResidualVerticalAngleInTolerance || forceInclude)
          {
            if (!measurements.Contains(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement, EntityIdComparer<ITPSMeasurement>.Instance))
            { 
              measurements.Add(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
            }
          }
          else 
          {
            measurements.Remove(tpsMeasureForesightMeasurementGridViewModel.TPSMeasurement);
          }
          break;
        default:
          break;
      }

      // A forced include leaves TargetInTolerance as it was; the entry only counts when a later
      // non-forced call recomputes the flag.
      if (forceInclude)
      {
        return;
      }

      // Example: one measurement in the HorizontalAngleFaceDifference list and all others empty
      // gives false; once it is back in tolerance and removed, every list is empty and the flag
      // returns to true.
      TargetInTolerance = !this.toleranceCache.Values.Any(m => m.Count > 0);
    }

    /// <summary>
    /// Keeps the target's active state consistent with its rows after a child toggles its usage.
    /// Disabled rows and senders that are not child rows are ignored.
    /// </summary>
    private void OnMeasurementUsageChanged(object sender, EventArgs e)
    {
      var gridViewModel = sender as WizardTPSMeasureForesightMeasurementGridViewModel;

      if (gridViewModel == null)
      {
        return;
      }

      if (!gridViewModel.IsEnabled)
      {
        return;
      }

      // A row switched on under an inactive target switches the target on. This writes the model
      // directly, bypassing the IsActive setter, so OverrideMeasurementUsage keeps its value here.
      if (gridViewModel.IsActive && !this.IsActive)
      {
        this.TPSMeasureForesightTarget.IsActive = true;
      }
      else if (this.TPSMeasureForesightMeasurementGridViewModels.All(m => !m.IsActive))
      {
        // user deselected last active measurement in target
        // so deactivate the target
        this.TPSMeasureForesightTarget.IsActive = false;
      }
      else
      {
        // measurement usage changed on current target, switch off override 
        this.OverrideMeasurementUsage = false;
      }

      // The model was changed directly, so IsActive is announced by name here rather than by the
      // setter.
      this.NotifyOfPropertyChange(@"IsActive");

      this.TargetUsageChanged(this, EventArgs.Empty);
    }
   
    /// <summary>
    /// Clears the displayed values and counts before a new target is loaded; the child rows and the
    /// tolerance cache are left as they are.
    /// </summary>
    private void Reset()
    {
      this.ReducedHorizontalAngle = double.NaN;
      this.ReducedSlopeDistance = double.NaN;
      this.ReducedVerticalAngle = double.NaN;

      this.targetInTolerance = true;
      this.SetsInUse = string.Empty;
      this.TotalObservations = 0;
      this.TotalFaceOneMeasurements = 0;
      this.TotalFaceTwoMeasurements = 0;
    }

    /// <summary>
    /// Loads a target and rebuilds its child rows. With a null target, only Reset runs, and the old
    /// rows and cache stay in place.
    /// </summary>
    private void SetTPSMeasureForesightTarget(ITPSMeasureForesightTarget newTPSMeasureForesightTarget)
    {
      this.Reset();

      this.TPSMeasureForesightTarget = newTPSMeasureForesightTarget;

      if (this.TPSMeasureForesightTarget == null)
      {
        return;
      }

      this.toleranceCache.Clear();

      var reduced = (ITPSReducedMeasurement)this.TPSMeasureForesightTarget.Reduced;

      if (reduced != null) 
      { 
        this.ReducedHorizontalAngle = reduced.HorizontalAngle;
        this.ReducedSlopeDistance = reduced.SlopeDistance;
        this.ReducedVerticalAngle = reduced.VerticalAngle;
      }
      
      var observations = this.TPSMeasureForesightTarget.Observations;

      if (observations != null && observations.Count > 0)
      {
        using (var measurementGridViewModels = new BindableCollectionAppender<WizardTPSMeasureForesightMeasurementGridViewModel>(this.TPSMeasureForesightMeasurementGridViewModels))
        {
          measurementGridViewModels.Clear();

          // Stays 0 when there is no backsight, which disables every child row and leaves
          // SetsInUse empty.
          var numberOfActiveBacksightObservations = 0;

          var backsight = (ITPSMeasureForesightTarget)this.TPSMeasureForesightApplication.Backsight;

          if (backsight != null)
          {
            numberOfActiveBacksightObservations = backsight.Observations.Count(o => o.IsActive);

            // Example: 2 active observations here and 3 active on the backsight give "2 of 3".
            this.SetsInUse = string.Concat(observations.Count(o => o.IsActive), " of ", numberOfActiveBacksightObservations);
          }

          for (var index = 0; index < observations.Count; index++)
          {
            var tpsMeasureForesightObservation = observations[index];

            WizardTPSMeasureForesightMeasurementGridViewModel tpsMeasureForesightMeasurementGridViewModel1 = null;
            WizardTPSMeasureForesightMeasurementGridViewModel tpsMeasureForesightMeasurementGridViewModel2 = null;

            // SetNumber is one-based. A row is enabled only when this target is enabled and its
            // set index is below the backsight's active count. Example: with 2 active backsight
            // observations, the set at index 2 (set 3) is disabled.
            if (this.observationKind != ObservationKind.None && tpsMeasureForesightObservation.FaceOne != null)
            {
              tpsMeasureForesightMeasurementGridViewModel1 = new WizardTPSMeasureForesightMeasurementGridViewModel(tpsMeasureForesightObservation.FaceOne, tpsMeasureForesightObservation, this)
                  {
                    IsEnabled = this.IsEnabled && index < numberOfActiveBacksightObservations, 
                    SetNumber = index + 1
                  };

              tpsMeasureForesightMeasurementGridViewModel1.MeasurementUsageChanged += this.OnMeasurementUsageChanged;

              measurementGridViewModels.Add(tpsMeasureForesightMeasurementGridViewModel1);
            }

            if (this.observationKind == ObservationKind.Dual && tpsMeasureForesightObservation.FaceTwo != null)
            {
              tpsMeasureForesightMeasurementGridViewModel2 = new WizardTPSMeasureForesightMeasurementGridViewModel(tpsMeasureForesightObservation.FaceTwo, tpsMeasureForesightObservation, this)
                {
                  IsEnabled = this.IsEnabled && index < numberOfActiveBacksightObservations, SetNumber = index + 1
                };

              tpsMeasureForesightMeasurementGridViewModel2.MeasurementUsageChanged += this.OnMeasurementUsageChanged;

              measurementGridViewModels.Add(tpsMeasureForesightMeasurementGridViewModel2);
            }

            // Both faces of the same set are linked to each other as companions, so each row can
            // reach its opposite face.
            if (tpsMeasureForesightMeasurementGridViewModel1 != null && tpsMeasureForesightMeasurementGridViewModel2 != null)
            {
              tpsMeasureForesightMeasurementGridViewModel1.Companion = tpsMeasureForesightMeasurementGridViewModel2;
              tpsMeasureForesightMeasurementGridViewModel2.Companion = tpsMeasureForesightMeasurementGridViewModel1;
            }
          }
        }
      }
      else
      {
        this.TPSMeasureForesightMeasurementGridViewModels.Clear();
      }

      // Only active rows with a measurement are counted, split by face. These totals are computed
      // only here, so later usage changes do not update them.
      this.TotalFaceOneMeasurements = this.TPSMeasureForesightMeasurementGridViewModels.Count(m => m.IsActive && m.TPSMeasurement != null && !m.TPSMeasurement.IsFace2());
      this.TotalFaceTwoMeasurements = this.TPSMeasureForesightMeasurementGridViewModels.Count(m => m.IsActive && m.TPSMeasurement != null && m.TPSMeasurement.IsFace2());

      this.TotalObservations = this.TotalFaceOneMeasurements + this.TotalFaceTwoMeasurements;

      // Set directly, without notification, so the new target starts in tolerance until its
      // children report otherwise.
      this.targetInTolerance = true;
    }
  }
}
