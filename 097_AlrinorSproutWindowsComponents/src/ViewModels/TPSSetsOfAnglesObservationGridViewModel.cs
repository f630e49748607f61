/*
 * Holds one grid row for an observation in a sets-of-angles measurement. Every construction and
 * every domain-object replacement runs Update, which asks TPSSetsOfAnglesNumerics for face-reduced
 * angles, distances and face differences and caches them in fields that the read-only properties
 * return. Residuals are taken against the set's reduced values, which the caller supplies and
 * which must be stored before Update runs. Face two is used only when the observation has one, and
 * with no observation every computed value becomes NaN. A row built with an instrument setup and
 * indices also exposes a reference that locates its observation inside that setup.
 */
using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  public partial class TPSSetsOfAnglesObservationGridViewModel : DomainItemViewModel
  {
    /// <summary>
    /// The protected constructor leaves this holding null and the public one replaces it with a
    /// delegate, so ERef stays null for rows made only through the protected path.
    /// </summary>
    private readonly FastLazy<IObjectReference> objectReference;
    private readonly int observationIndex;
    private readonly int targetIndex;
    private readonly TPSInstrumentSetup tpsInstrumentSetup;
    private double angleRight;
    private double azimuth;
    private double heightDifference;
    private double horizontalAngle;
    private double horizontalAngleResidual;
    private double horizontalDistance;
    private bool isUseFaceTwo;
    /// <summary>
    /// Zero-based set index: SetNumber shows it plus one, while Sorting uses it as is.
    /// </summary>
    private int setNumber;
    private double slopeDistance;
    private double slopeDistanceResidual;
    private double verticalAngle;
    private double verticalAngleResidual;
    private double verticalDistance;
    private double horizontalAngleFaceDifference;
    /// <summary>
    /// These four come from the caller and change only in the constructor and the long
    /// UpdateSetsOfAnglesObservation overload; Update reads them but never writes them.
    /// </summary>
    private double horizontalAngleReduction;
    private double reducedHorizontalAngle;
    private double reducedSlopeDistance;
    private double reducedVerticalAngle;
    private double slopeDistanceFaceDifference;
    private double verticalAngleFaceDifference;
    private ITPSSetsOfAnglesObservation setsOfAnglesObservation;

    /// <summary>
    /// The reduced values are the set's means that the residuals compare with; without an instrument
    /// setup the row has no object reference.
    /// </summary>
    protected TPSSetsOfAnglesObservationGridViewModel (
      DomainItemViewModelContext context,
      ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation,
      EntityRepresentation representation,
      int setNumber,
      double horizontalAngleReduction,
      double reducedHorizontalAngle,
      double reducedVerticalAngle,
      double reducedSlopeDistance)
      : base (context, (IDomainObject) tpsSetsOfAnglesObservation, representation)
    {
      // Readonly fields may be assigned again by the public constructor, which overwrites this
      // after the chained call returns.
      objectReference = new FastLazy<IObjectReference> ((IObjectReference) null);
      this.setNumber = setNumber;
      // These must be stored before the Update call at the end, which reads them for the
      // residuals; a NaN reduction makes Update skip reducing the horizontal angle.
      HorizontalAngleReduction = horizontalAngleReduction;
      ReducedHorizontalAngle = reducedHorizontalAngle;
      ReducedVerticalAngle = reducedVerticalAngle;
      ReducedSlopeDistance = reducedSlopeDistance;
      SetsOfAnglesObservation = tpsSetsOfAnglesObservation;
      Update ();
    }

    public TPSSetsOfAnglesObservationGridViewModel (
      DomainItemViewModelContext context,
      ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation,
      EntityRepresentation representation,
      int setNumber,
      double horizontalAngleReduction,
      double reducedHorizontalAngle,
      double reducedVerticalAngle,
      double reducedSlopeDistance,
      TPSInstrumentSetup instrumentSetup,
      int targetIndex,
      int observationIndex)
      : this (context, tpsSetsOfAnglesObservation, representation, setNumber, horizontalAngleReduction, reducedHorizontalAngle, reducedVerticalAngle, reducedSlopeDistance)
    {
      this.targetIndex = targetIndex;
      this.observationIndex = observationIndex;
      objectReference = new FastLazy<IObjectReference> (() =>
      {
        // The delegate reads the field, not the constructor parameter; the field is assigned
        // below, after the chained constructor has already run Update, and holds the setup for any
        // run after construction.
        if (tpsInstrumentSetup != null)
        {
          // The reference is described as a target index and observation index path within the
          // setup's SetsOfAnglesApplication, not as the observation instance itself.
          return ObjectReference.Create<TPSInstrumentSetup, ITPSSetsOfAnglesObservation> (
            tpsInstrumentSetup,
            p => p.SetsOfAnglesApplication.Targets[this.targetIndex].Observations[this.observationIndex]);
        }
        return null;
      });
      this.tpsInstrumentSetup = instrumentSetup;
    }

    public virtual double AngleRight
    {
      get { return angleRight; }
    }

    public virtual double Azimuth
    {
      get { return azimuth; }
    }

    public override IObjectReference ERef
    {
      get { return objectReference.Value; }
    }

    public virtual double HeightDifference
    {
      get { return heightDifference; }
    }

    public virtual double HorizontalAngle
    {
      get { return horizontalAngle; }
    }

    public double HorizontalAngleFaceDifference
    {
      get { return horizontalAngleFaceDifference; }
      private set { horizontalAngleFaceDifference = value; }
    }

    public double HorizontalAngleReduction
    {
      get { return horizontalAngleReduction; }
      private set { horizontalAngleReduction = value; }
    }

    public virtual double HorizontalAngleResidual
    {
      get { return horizontalAngleResidual; }
    }

    public virtual double HorizontalDistance
    {
      get { return horizontalDistance; }
    }

    public double ReducedHorizontalAngle
    {
      get { return reducedHorizontalAngle; }
      private set { reducedHorizontalAngle = value; }
    }

    public double ReducedSlopeDistance
    {
      get { return reducedSlopeDistance; }
      private set { reducedSlopeDistance = value; }
    }

    public double ReducedVerticalAngle
    {
      get { return reducedVerticalAngle; }
      private set { reducedVerticalAngle = value; }
    }

    public virtual string SetNumber
    {
      // Example: setNumber 0 shows as "1"; invariant culture keeps the digits independent of the
      // user's locale.
      get { return (setNumber + 1).ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    public virtual double SlopeDistance
    {
      get { return slopeDistance; }
    }

    public double SlopeDistanceFaceDifference
    {
      get { return slopeDistanceFaceDifference; }
      private set { slopeDistanceFaceDifference = value; }
    }

    public virtual double SlopeDistanceResidual
    {
      get { return slopeDistanceResidual; }
    }

    public bool Use
    {
      // A missing observation reads as not used.
      get { return SetsOfAnglesObservation != null ? SetsOfAnglesObservation.IsActive : false; }
    }

    public virtual double VerticalAngle
    {
      get { return verticalAngle; }
    }

    public double VerticalAngleFaceDifference
    {
      get { return verticalAngleFaceDifference; }
      private set { verticalAngleFaceDifference = value; }
    }

    public virtual double VerticalAngleResidual
    {
      get { return verticalAngleResidual; }
    }

    public virtual double VerticalDistance
    {
      get { return verticalDistance; }
    }

    protected ITPSSetsOfAnglesObservation SetsOfAnglesObservation
    {
      get { return setsOfAnglesObservation; }
      set { setsOfAnglesObservation = value; }
    }

    public void UpdateSetsOfAnglesObservation (TPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, EntityRepresentation representation, int setId, double horizontalAngleReduction, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance)
    {
      // Set number and reduced values are stored before the replacement, because Update reads them
      // when the replacement reaches OnReplaceDomainObject.
      setNumber = setId;
      HorizontalAngleReduction = horizontalAngleReduction;
      ReducedHorizontalAngle = reducedHorizontalAngle;
      ReducedVerticalAngle = reducedVerticalAngle;
      ReducedSlopeDistance = reducedSlopeDistance;
      ReplaceDomainObject (tpsSetsOfAnglesObservation, representation);
    }

    public void UpdateSetsOfAnglesObservation (TPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, EntityRepresentation representation)
    {
      // Keeps the current set number and reduced values, so residuals are still measured against
      // the previously supplied set means.
      ReplaceDomainObject (tpsSetsOfAnglesObservation, representation);
    }

    protected override void OnReplaceDomainObject (IDomainObject oldObject, IDomainObject newObject)
    {
      // Explicit cast: a new object of another type throws InvalidCastException, while null passes
      // and makes Update fill the row with NaN. Values are recomputed before the base handler
      // runs.
      SetsOfAnglesObservation = (ITPSSetsOfAnglesObservation) newObject;
      Update();
      base.OnReplaceDomainObject (oldObject, newObject);
    }

    private void Update()
    {
      if (SetsOfAnglesObservation != null)
      {
        // The raw zero-based set number is the sort key, not the one-based text shown in
        // SetNumber.
        Sorting = FastConvert.ToString (setNumber);
        // The flag is passed to every numerics call below, so all values of the row come from the
        // same face choice.
        isUseFaceTwo = SetsOfAnglesObservation.FaceTwo != null;
        double num;
        angleRight = TPSSetsOfAnglesNumerics.AngleRight (SetsOfAnglesObservation, isUseFaceTwo);
        azimuth = TPSSetsOfAnglesNumerics.Azimuth (SetsOfAnglesObservation, isUseFaceTwo);
        // With a reduction, the shown angle is the face-reduced angle minus the reduction. For
        // example, a face mean of 60° with a reduction of 10° shows 50°.
        if (!double.IsNaN (HorizontalAngleReduction))
        {
          horizontalAngle = Angle.Subtract (TPSSetsOfAnglesNumerics.ReduceHorizontalAngle (SetsOfAnglesObservation, isUseFaceTwo, out num), HorizontalAngleReduction);
          // Adding the reduction back restores the unreduced face mean (50° + 10° = 60° in the
          // example), which is compared with the set's reduced angle, mean first.
          horizontalAngleResidual = Angle.RelativeDifferenceWithSign (ReducedHorizontalAngle, Angle.Add (horizontalAngle, HorizontalAngleReduction));
          // Face differences come back signed through the out value and the row shows their
          // magnitude, e.g. -0.0004 becomes 0.0004.
          HorizontalAngleFaceDifference = System.Math.Abs (num);
        }
        else
        {
          // Without a reduction the face-reduced angle is shown as is, and the horizontal residual
          // is not recomputed in this branch.
          horizontalAngle = TPSSetsOfAnglesNumerics.ReduceHorizontalAngle (SetsOfAnglesObservation, isUseFaceTwo, out num);
          HorizontalAngleFaceDifference = System.Math.Abs (num);
        }
        double num2;
        horizontalDistance = TPSSetsOfAnglesNumerics.ReduceHorizontalDistance (SetsOfAnglesObservation, isUseFaceTwo, out num2);
        double num3;
        slopeDistance = TPSSetsOfAnglesNumerics.ReduceSlopeDistance (SetsOfAnglesObservation, isUseFaceTwo, out num3);
        SlopeDistanceFaceDifference = System.Math.Abs (num3);
        // A plain subtraction in distance units, observed minus set mean: 100.004 - 100.001 gives
        // 0.003.
        slopeDistanceResidual = slopeDistance - ReducedSlopeDistance;
        double num4;
        verticalAngle = TPSSetsOfAnglesNumerics.ReduceVerticalAngle (SetsOfAnglesObservation, isUseFaceTwo, out num4);
        VerticalAngleFaceDifference = System.Math.Abs (num4);
        // Same argument order as the horizontal residual: set mean first, then the observed value.
        verticalAngleResidual = Angle.RelativeDifferenceWithSign (ReducedVerticalAngle, verticalAngle);
        heightDifference = TPSSetsOfAnglesNumerics.ReduceHeightDifference (SetsOfAnglesObservation, isUseFaceTwo);
        verticalDistance = TPSSetsOfAnglesNumerics.ReduceHeightDifference (SetsOfAnglesObservation, isUseFaceTwo);
      }
      else
      {
        // The reduced values, the reduction and Sorting are left as they were; only computed
        // values become NaN.
        isUseFaceTwo = false;
        angleRight = double.NaN;
        azimuth = double.NaN;
        HorizontalAngleFaceDifference = double.NaN;
        horizontalAngle = double.NaN;
        SlopeDistanceFaceDifference = double.NaN;
        slopeDistance = double.NaN;
        VerticalAngleFaceDifference = double.NaN;
        verticalAngle = double.NaN;
        heightDifference = double.NaN;
        horizontalDistance = double.NaN;
        verticalDistance = double.NaN;
        horizontalAngleResidual = double.NaN;
        verticalAngleResidual = double.NaN;
        slopeDistanceResidual = double.NaN;
      }
    }
  }
}
