/*
 * Holds the common base for wizard view models that display and edit shift, rotation and scale
 * parameters, and keeps its state in a shared wizard context. Column headers are derived from the
 * context's coordinate order, so the easting and northing labels trade places between the first
 * and second columns while the third column always shows height. Subclasses store the numeric
 * values and standard deviations and implement the update methods. The base reads and writes the
 * transformation calculation options through the context, and its scale and shift update methods
 * assign values through the abstract setters before toggling option flags.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels;

public abstract class TransformationParametersViewModel : Caliburn.Micro.PropertyChangedBase
{
    /// <summary>
    /// Set once in the constructor, which rejects null, so every delegating property below can
    /// dereference it without a check.
    /// </summary>
    private readonly ShiftRotateScaleWizardContext shiftRotateScaleWizardContext;

    public Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder CoordinateOrder
    {
        get
        {

            return this.ShiftRotateScaleWizardContext.CoordinateOrder;
        }
    }

    /// <summary>
    /// Any coordinate order other than EastingNorthing puts the northing label first; for
    /// EastingNorthing the first column reads RotationEasting and the second RotationNorthing.
    /// </summary>
    public string FirstHeaderRotation
    {
        get
        {
            if (this.CoordinateOrder != Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_RotationNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_RotationEasting;
            }
        }
    }

    /// <summary>
    /// Follows the same rule as FirstHeaderRotation, but with the origin labels.
    /// </summary>
    public string FirstHeaderRotationOrigin
    {
        get
        {
            if (this.CoordinateOrder != Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_OriginNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_OriginEasting;
            }
        }
    }

    public string FirstHeaderShift
    {
        get
        {
            if (this.CoordinateOrder != Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_ShiftNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_ShiftEasting;
            }
        }
    }

    /// <summary>
    /// Each abstract value pairs with a header column; subclasses decide where these values are
    /// stored.
    /// </summary>
    public abstract double FirstValueRotation { get; set; }

    public abstract double FirstValueRotationOrigin { get; set; }

    public abstract double FirstValueShift { get; set; }

    public abstract bool Has3DRotations { get; }

    /// <summary>
    /// Uses the inverted comparison of FirstHeaderRotation, so for either coordinate order the
    /// second column always shows the axis the first does not.
    /// </summary>
    public string SecondHeaderRotation
    {
        get
        {
            if (this.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_RotationNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_RotationEasting;
            }
        }
    }

    public string SecondHeaderRotationOrigin
    {
        get
        {
            if (this.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_OriginNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_OriginEasting;
            }
        }
    }

    public string SecondHeaderShift
    {
        get
        {
            if (this.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_ShiftNorthing;
            }
            else
            {

                return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_ShiftEasting;
            }
        }
    }

    public abstract double Scale { get; set; }

    public abstract double SecondValueRotation { get; set; }

    public abstract double SecondValueRotationOrigin { get; set; }

    public abstract double SecondValueShift { get; set; }

    /// <summary>
    /// These are read-only, and the rotation origin has no standard deviation counterpart.
    /// </summary>
    public abstract double StandardDeviationFirstValueRotation { get; }

    public abstract double StandardDeviationFirstValueShift { get; }

    public abstract double StandardDeviationScale { get; }

    public abstract double StandardDeviationSecondValueRotation { get; }

    public abstract double StandardDeviationSecondValueShift { get; }

    public abstract double StandardDeviationThirdValueRotation { get; }

    public abstract double StandardDeviationThirdValueShift { get; }

    /// <summary>
    /// Unlike the first two headers, this one ignores the coordinate order.
    /// </summary>
    public string ThirdHeaderRotation
    {
        get
        {

            return Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources.Wizard_ShiftRotateScale_RotationHeight;
        }
    }

    public abstract double ThirdValueRotation { get; set; }

    public abstract double ThirdValueRotationOrigin { get; set; }

    public abstract double ThirdValueShift { get; set; }

    /// <summary>
    /// Because the constructor is internal, only types inside the assembly (or its friends) can
    /// derive from this public abstract class.
    /// </summary>
    internal TransformationParametersViewModel(ShiftRotateScaleWizardContext shiftRotateScaleWizardContext)
    {
        if (shiftRotateScaleWizardContext == null)
        {
            throw new ArgumentNullException(nameof(shiftRotateScaleWizardContext));
        }
        this.shiftRotateScaleWizardContext = shiftRotateScaleWizardContext;
    }

    public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationCalculationOptions TransformationCalculationOptions
    {
        get
        {

            return this.ShiftRotateScaleWizardContext.TransformationCalculationOptions;
        }
        set
        {
            // The comparison uses object.Equals, so the enum values are compared by value, and the
            // context is written and a notification raised only on a real change; the compound
            // assignments in the update methods all go through this check.
            if (!object.Equals(value, this.ShiftRotateScaleWizardContext.TransformationCalculationOptions))
            {

                this.ShiftRotateScaleWizardContext.TransformationCalculationOptions = value;
                this.NotifyOfPropertyChange(nameof(TransformationCalculationOptions));

            }
        }
    }

    /// <summary>
    /// Read from the context on every access rather than cached here, so it reflects whatever
    /// result the context holds at that moment.
    /// </summary>
    protected internal Alrinor.Sprout.Geomatics.Contracts.Math.ShiftRotateScaleResult ShiftRotateScaleResult
    {
        get
        {

            return this.ShiftRotateScaleWizardContext.ShiftRotateScaleResult;
        }
    }

    protected internal ShiftRotateScaleWizardContext ShiftRotateScaleWizardContext
    {
        get
        {

            return this.shiftRotateScaleWizardContext;
        }
    }

    /// <summary>
    /// Delegates to the context like the other accessors, giving subclasses the perspective without
    /// keeping a reference of their own.
    /// </summary>
    protected Alrinor.Sprout.Workspace.IPerspective Perspective
    {
        get
        {

            return this.ShiftRotateScaleWizardContext.Perspective;
        }
    }

    /// <summary>
    /// With kind None, the scale is fixed at 1.0 and the NoScale flag is cleared. Any other kind
    /// sets the NoScale flag and changes the scale value only for point pairs.
    /// </summary>
    internal void UpdateByScaleComputationKind(ParameterComputationKind parameterComputationKind, ShiftRotateScaleKind shiftRotateScaleKind)
    {

        if (parameterComputationKind == ParameterComputationKind.None)
        {
            this.Scale = 1.0;
            this.TransformationCalculationOptions &= ~TransformationCalculationOptions.NoScale;
        }
        else
        {

            // Only the PointPairs kind blanks the scale to NaN; other kinds keep the scale value
            // already entered.
            if (shiftRotateScaleKind == ShiftRotateScaleKind.PointPairs)
            {

                this.Scale = double.NaN;
            }

            this.TransformationCalculationOptions |= TransformationCalculationOptions.NoScale;
        }
        // Raised on every path, including the one where Scale is not assigned, so bound views
        // always refresh the scale.
        this.NotifyOfPropertyChange(nameof(Scale));
    }

    /// <summary>
    /// With kind None, all three shifts are set to zero and all three shift flags are cleared; any
    /// other kind sets the three flags and leaves the shift values as they are.
    /// </summary>
    internal void UpdateByShiftComputationKind(ParameterComputationKind parameterComputationKind)
    {

        if (parameterComputationKind == ParameterComputationKind.None)
        {
            this.FirstValueShift = 0.0;
            this.SecondValueShift = 0.0;
            this.ThirdValueShift = 0.0;

            // Each compound assignment runs through the TransformationCalculationOptions setter
            // separately, so up to three change notifications can be raised here.
            this.TransformationCalculationOptions &= ~TransformationCalculationOptions.FirstShift;
            this.TransformationCalculationOptions &= ~TransformationCalculationOptions.SecondShift;
            this.TransformationCalculationOptions &= ~TransformationCalculationOptions.ThirdShift;
        }
        else
        {
            this.TransformationCalculationOptions |= TransformationCalculationOptions.FirstShift;
            this.TransformationCalculationOptions |= TransformationCalculationOptions.SecondShift;
            this.TransformationCalculationOptions |= TransformationCalculationOptions.ThirdShift;
        }
    }

    /// <summary>
    /// Unlike the scale and shift versions, rotation handling is left to subclasses because it also
    /// depends on a rotation origin point.
    /// </summary>
    internal abstract void UpdateByRotationComputationKind(ParameterComputationKind parameterComputationKind, ShiftRotateScaleKind shiftRotateScaleKind, Alrinor.Sprout.Dom.ITechnicalPoint rotationOrigin);

    /// <summary>
    /// Subclasses restore their parameter values to a starting state for the given transformation
    /// kind.
    /// </summary>
    internal abstract void ResetTransformationParameters(ShiftRotateScaleKind shiftRotateScaleKind);

    /// <summary>
    /// Each flyout-based update takes its values from a compute flyout view model supplied by the
    /// caller.
    /// </summary>
    internal abstract void UpdateRotation(ComputeRotationFlyoutViewModel computeRotationFlyoutViewModel);

    internal abstract void UpdateRotationOrigin(Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint);

    /// <summary>
    /// Subclasses refresh their result-derived values, such as the standard deviations, from the
    /// context's result.
    /// </summary>
    internal abstract void UpdateResults();

    internal abstract void UpdateScale(ComputeScaleFlyoutViewModel computeScaleFlyoutViewModel);

    internal abstract void UpdateShift(ComputeShiftFlyoutViewModel computeShiftFlyoutViewModel);
}
