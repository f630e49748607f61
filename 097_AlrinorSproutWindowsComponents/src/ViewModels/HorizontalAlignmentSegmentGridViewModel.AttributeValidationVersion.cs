/*
 * Keeps a grid row's horizontal alignment segment in sync with the values edited in the grid, and
 * declares the validation rules for those values. When measurement units change,
 * OnOperationSettingsChanged detaches the handler and sends the segment's current start point,
 * tangent angle and radius to InfrastructureDataMediator. On a value edit,
 * UpdateHorizontalAlignmentSegment copies the row's fields into HorizontalSegmentConstructionData
 * according to the segment's construction kind. It applies them with Modify, rebuilds the curve
 * and writes the derived values back through UpdateProperties. The Validate and ValidateAsync
 * attributes attach each rule to the property names and priorities they list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Properties;
using Telerik.Windows.Controls;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;

#pragma warning disable 4014

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
  {
    /// <summary>
    /// When load is true, the handler is removed before it is added, so repeated calls never
    /// subscribe it twice; when load is false, the handler is only removed. Nothing is wired unless
    /// Settings is set, and the base class always runs afterwards.
    /// </summary>
    protected override void LoadAndRegisterEvents(bool load)
    {
      if (Settings != null)
      {
        MeasurementSettings.UnitSettingsChanged -= OnOperationSettingsChanged;
        if (load)
        {
          MeasurementSettings.UnitSettingsChanged += OnOperationSettingsChanged;
        }
      }

      base.LoadAndRegisterEvents(load);
    }

    private IEnumerable<ColumnVisibility> GenerateColumnVisibilities()
    {
      // A Filter receives the row view model and a segment kind and decides whether that column
      // applies. The DirectionKind column applies only to kinds that have a direction, and the
      // construction-kind column applies only to rows of the same construction kind. The Radius
      // entry depends on both RadiusIn and RadiusOut.
      var visibilities = new List<ColumnVisibility>
                         {
                           new ColumnVisibility(() => NameLocalised),
                           new ColumnVisibility(() => HorizontalAlignmentSegmentKind),
                           new ColumnVisibility(() => StartChainage) {ColumnPropertyName = nameof(StartChainage)},
                           new ColumnVisibility(() => EndChainage) { ColumnPropertyName = nameof(EndChainage) },
                           new ColumnVisibility(() => Length) { ColumnPropertyName = nameof(Length) },
                           new ColumnVisibility(() => StartAzimuth) { ColumnPropertyName = nameof(StartAzimuth) },
                           new ColumnVisibility(() => EndAzimuth) { ColumnPropertyName = nameof(EndAzimuth) },
                           new ColumnVisibility(() => DirectionKind) { ColumnPropertyName = nameof(DirectionKind), Filter = (vm, fkind) => ((HorizontalAlignmentSegmentGridViewModel)vm).DisplayFilterDirectionKind((HorizontalAlignmentSegmentKind)fkind)},
                           new ColumnVisibility(() => DeltaAzimuth) { ColumnPropertyName = nameof(DeltaAzimuth) },
                           new ColumnVisibility(() => HorizontalAlignmentSegmentKind) { ColumnPropertyName = nameof(HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind), Filter = (vm, kind) => ((HorizontalAlignmentSegmentGridViewModel)vm).DisplayFilterConstructionKind((HorizontalAlignmentSegmentKind)kind)},
                           new ColumnVisibility(() => Parameter) {ColumnPropertyName = nameof(Parameter)},
                           new ColumnVisibility(() => Length) { ColumnPropertyName = nameof(Length) },
                           new ColumnVisibility(() => RadiusIn) { ColumnPropertyName = nameof(RadiusIn) },
                           new ColumnVisibility(() => RadiusOut) { ColumnPropertyName = nameof(RadiusOut) },
                           new ColumnVisibility(() => RadiusIn, () => RadiusOut)
                           {
                             ColumnPropertyName = nameof(Radius),
                           }
                         };
      return visibilities;
    }

    /// <summary>
    /// True when the row's current kind and the given kind map to the same construction kind, so a
    /// construction-specific column is shown only for rows of that category.
    /// </summary>
    private bool DisplayFilterConstructionKind(HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
    {
      return HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(HorizontalAlignmentSegmentKind) ==
             HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(horizontalAlignmentSegmentKind);
    }

    /// <summary>
    /// Depends only on the given kind and not on this row's state.
    /// </summary>
    private bool DisplayFilterDirectionKind(HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
    {
      return HorizontalAlignmentSegmentBuilder.HasDirectionKind(horizontalAlignmentSegmentKind);
    }

    private void UpdateHorizontalAlignmentSegment(bool updateGeometry, bool forceReCreateGeometry = false)
    {
      // Edits are ignored while the row cannot be modified, or when the referenced segment no
      // longer resolves.
      if (!CanModifyValue) return;

      try
      {
        var horizontalSegment = ObjectReference.TryGetObject<IHorizontalAlignmentSegment>();

        if (horizontalSegment == null)
          return;

        // The geometry-only path does not touch construction data. The row's position among its
        // parent's children identifies the segment to the mediator. The start point is the
        // rotational origin moved along the tangent angle by StartDistance.
        if (updateGeometry)
        {
          var index = Parent.Children.IndexOf(this);
          InfrastructureDataMediator.UpdateHorizontalConstructionData(index, horizontalSegment.RotationalState.Origin.Move(horizontalSegment.Tangent.AngleXY, horizontalSegment.StartDistance), horizontalSegment.Tangent.AngleXY, horizontalSegment.Radius);
          return;
        }

        // The data is seeded from the existing segment, so any field not overwritten for the
        // current construction kind keeps the segment's own value.
        var constructionData = new HorizontalSegmentConstructionData(horizontalSegment);
        switch (HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(HorizontalAlignmentSegmentKind))
        {
          case HorizontalSegmentConstructionKind.Line:
            constructionData.Length = Length;
            break;
          case HorizontalSegmentConstructionKind.RadiusArc:
            constructionData.Radius = Radius;
            constructionData.Length = Length;
            constructionData.DeltaAzimuth = DeltaAzimuth;
            constructionData.DirectionKind = DirectionKind;
            // A StartAzimuth of about zero leaves the existing start tangent in place; any other
            // value replaces it, converted with the current angular unit.
            if (!MathPrecision.AlmostEqual(StartAzimuth, 0))
            {
              constructionData.SetStartTangent(StartAzimuth.ToAngle(UnitSettings.AngularUnit));
            }
            break;
          case HorizontalSegmentConstructionKind.Clothoid:
            constructionData.Parameter = Parameter;
            constructionData.Length = Length;
            constructionData.RadiusOut = RadiusOut;
            constructionData.RadiusIn = RadiusIn;
            constructionData.DirectionKind = DirectionKind;
            // The clothoid case sets CenterPoint to the end point of the current curve; the
            // rebuild below passes CenterPoint to ToCurve for every kind.
            constructionData.CenterPoint = ((ICurve)horizontalSegment.Geometry).GetEndPoint();
            // A clothoid also takes the start tangent when forceReCreateGeometry is set, even if
            // StartAzimuth is about zero.
            if (!MathPrecision.AlmostEqual(StartAzimuth, 0) || forceReCreateGeometry)
            {
              constructionData.SetStartTangent(StartAzimuth.ToAngle(UnitSettings.AngularUnit));
            }
            break;
        }
        // The row's values are written back only when Modify reports success. The curve is then
        // rebuilt at the segment's DeltaStartDistanceAlong, and the row is refreshed from the
        // values derived from that curve rather than from the typed input.
        if (CanModifyValue && constructionData.Modify(HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(HorizontalAlignmentSegmentKind)))
        {
          UpdateProperties(HorizontalSegmentConstructionData.FromCurve(constructionData.ToCurve(constructionData.CenterPoint, horizontalSegment.DeltaStartDistanceAlong)));
        }
      }
      catch (Exception exception)
      {
        // Any failure is logged and swallowed, so the row keeps its previous values and the error
        // does not reach the grid.
        Logger.Error($"Invalid horizontal alignment segment. Update of horizontal alignment segment failed.{Environment.NewLine}" +
                     $"Reason: {exception.Message}");
      }
    }

    private void UpdateProperties(HorizontalSegmentConstructionData constructionData)
    {
      // The kind is derived again from the stored segment rather than taken from constructionData,
      // so it reflects the segment as modified.
      HorizontalAlignmentSegmentKind = HorizontalAlignmentSegmentBuilder.GetSegmentKind(ObjectReference.TryGetObject<IHorizontalAlignmentSegment>());
      StartChainage = constructionData.StartChainage;
      EndChainage = constructionData.EndChainage;
      DeltaAzimuth = constructionData.DeltaAzimuth;
      DirectionKind = constructionData.DirectionKind;
      EndAzimuth = constructionData.EndAzimuth;
      Length = constructionData.Length;
      Parameter = constructionData.Parameter;
      Radius = constructionData.Radius;
      RadiusIn = constructionData.RadiusIn;
      RadiusOut = constructionData.RadiusOut;
    }

    /// <summary>
    /// Once this handler runs, it stays detached until LoadAndRegisterEvents(true) is called again.
    /// The update then takes the mediator path only.
    /// </summary>
    private void OnOperationSettingsChanged(object sender, EventArgs e)
    {
      LoadAndRegisterEvents(false);
      UpdateHorizontalAlignmentSegment(true);
    }

    #region Validation

    /// <summary>
    /// Name rules are delegated to the shared ValidateName check.
    /// </summary>
    [Validate(validationAnchorPropertyName: nameof(Name), priority: DefaultValidatingGridViewModelPriority.Name)]
    public IValidationResult ValidateRangeOfAlignmentName()
    {
      return ValidateName(Name);
    }

    /// <summary>
    /// One rule serves both the kind and the direction columns. A missing segment is valid, and so
    /// is a Stright kind whose geometry is straight. For kinds with a direction, the element is
    /// invalid if DeltaAzimuth, Radius or Length is about zero, the direction is None, or the given
    /// kind is Stright. For example, an arc with a DeltaAzimuth of 0 fails.
    /// </summary>
    [Validate(nameof(HorizontalAlignmentSegmentKind), DefaultValidatingGridViewModelPriority.HorizontalAlignmentSegmentKind)]
    [Validate(nameof(DirectionKind), DefaultValidatingGridViewModelPriority.HorizontalAlignmentSegmentDirection)]
    public IValidationResult ValidateInvalidElement(HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind, DirectionKind directionKind)
    {
      var horizontalSegment = ObjectReference.TryGetObject<IHorizontalAlignmentSegment>();
      if (horizontalSegment == null)
        return ValidationResult.ValidResult;

      if (HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Stright &&
          ((ICurve)horizontalSegment.Geometry).IsStraight())
      {
        return ValidationResult.ValidResult;
      }

      if (HorizontalAlignmentSegmentBuilder.HasDirectionKind((HorizontalAlignmentSegmentKind)horizontalAlignmentSegmentKind))
      {
        if (DeltaAzimuth.AlmostEqual(0.0) || MathPrecision.AlmostEqual(Radius, 0.0) || directionKind == DirectionKind.None || horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Stright || Length.AlmostEqual(0.0))
          return new ValidationResult(() => Resources.HorizontalAlignment_InvalidElement);
      }

      return ValidationResult.ValidResult;
    }

    /// <summary>
    /// The same properties are checked by an angle range rule that takes flags for inclusive
    /// bounds.
    /// </summary>
    [Validate(nameof(StartChainage), DefaultValidatingGridViewModelPriority.StartChainage)]
    [Validate(nameof(EndChainage), DefaultValidatingGridViewModelPriority.EndChainage)]
    [Validate(nameof(Length), DefaultValidatingGridViewModelPriority.Length)]
    [Validate(nameof(StartAzimuth), DefaultValidatingGridViewModelPriority.StartAzimuth)]
    [Validate(nameof(EndAzimuth), DefaultValidatingGridViewModelPriority.EndAzimuth)]
    [Validate(nameof(AreFieldsEditable), DefaultValidatingGridViewModelPriority.EditableFields)]
    [ValidateAsync(nameof(Parameter))]
    [ValidateAsync(nameof(Radius))]
    [ValidateAsync(nameof(RadiusIn))]
    [ValidateAsync(nameof(RadiusOut))]
    public IValidationResult HorizontalAlignmentValueChanged(double value, double minValue, double maxValue, bool allowMinValue,
                                                             bool allowMaxValue)
    {
      return ValidateAngleRangeValue(value, minValue, maxValue, allowMinValue, allowMaxValue);
    }

    /// <summary>
    /// The same properties are also checked by a distance range rule that takes only the bounds.
    /// </summary>
    [Validate(nameof(StartChainage), DefaultValidatingGridViewModelPriority.StartChainage)]
    [Validate(nameof(EndChainage), DefaultValidatingGridViewModelPriority.EndChainage)]
    [Validate(nameof(Length), DefaultValidatingGridViewModelPriority.Length)]
    [Validate(nameof(StartAzimuth), DefaultValidatingGridViewModelPriority.StartAzimuth)]
    [Validate(nameof(EndAzimuth), DefaultValidatingGridViewModelPriority.EndAzimuth)]
    [Validate(nameof(AreFieldsEditable), DefaultValidatingGridViewModelPriority.EditableFields)]
    [ValidateAsync(nameof(Parameter))]
    [ValidateAsync(nameof(Radius))]
    [ValidateAsync(nameof(RadiusIn))]
    [ValidateAsync(nameof(RadiusOut))]
    public IValidationResult HorizontalAlignmentMinMaxValueChanged(double value, double minValue, double maxValue)
    {
      return ValidateDistanceRangeValue(value, minValue, maxValue);
    }

    [Validate(nameof(DeltaAzimuth), DefaultValidatingGridViewModelPriority.DeltaAzimuth)]
    public IValidationResult ValidateHorizontalAlignmentDeltaAzimuth(double value, bool isReadOnlyValue, double minValue, double maxValue, DirectionKind directionKindValue)
    {
      // The range check comes first; the not-empty check runs only when the value is within the
      // range.
      var rangeValidation = ValidateDistanceRangeValue(value, minValue, maxValue);
      return !rangeValidation.IsValid ? rangeValidation : ValidateValueNotEmpty(value, isReadOnlyValue);
    }

    [Validate(nameof(Parameter), DefaultValidatingGridViewModelPriority.Parameter)]
    public IValidationResult ValidateHorizontalAlignmentParameter(double value, bool isReadOnlyValue, double minValue, double maxValue)
    {
      // The same order as the DeltaAzimuth rule: range first, then not-empty.
      var rangeValidation = ValidateDistanceRangeValue(value, minValue, maxValue);
      return !rangeValidation.IsValid ? rangeValidation : ValidateValueNotEmpty(value, isReadOnlyValue);
    }

    [Validate(nameof(Radius), DefaultValidatingGridViewModelPriority.Radius)]
    public IValidationResult ValidateHorizontalAlignmentRadius(double value, bool isReadOnlyValue, double minValue, double maxValue, double minValueRadiusIn, double minValueRadiusOut, double maxValueRadiusIn,
                                                               double maxValueRadiusOut)
    {
      // An infinite radius is accepted without a range check.
      if (IsInfinity(value))
        return ValidationResult.ValidResult;

      // The allowed range is the intersection of the three bounds. Minimums of 10, 20 and 5 with
      // maximums of 1000, 800 and 900 give a range of 20 to 800.
      var validationResult = ValidateDistanceRangeValue(value, MathPrecision.Max(minValue, minValueRadiusIn, minValueRadiusOut), MathPrecision.Min(maxValue, maxValueRadiusIn, maxValueRadiusOut));
      return !validationResult.IsValid ? validationResult : ValidateValueNotEmpty(value, isReadOnlyValue);
    }

    [Validate(nameof(RadiusIn), DefaultValidatingGridViewModelPriority.RadiusIn)]
    [Validate(nameof(RadiusOut), DefaultValidatingGridViewModelPriority.RadiusOut)]
    public IValidationResult ValidateHorizontalAlignmentRadiiInOut(double value, bool isReadOnlyValue, double minValue, double limitMinValue, double limitMaxValue)
    {
      // With an ordered limit pair, the value is checked between minValue and limitMaxValue.
      // Otherwise only limitMinValue is enforced. For example, limits of 50 and 30 check only that
      // the value is at least 50.
      var validationResult = limitMaxValue > limitMinValue
        ? ValidateDistanceRangeValue(value, isReadOnlyValue, minValue, limitMaxValue)
        : ValidateDistanceMinValue(value, isReadOnlyValue, limitMinValue);

      // The not-empty check runs only when the range result is the ValidResult instance itself.
      return validationResult == ValidationResult.ValidResult ? ValidateValueNotEmpty(value, isReadOnlyValue) : validationResult;
    }

    /// <summary>
    /// The method body always reports valid. The attributes tie it to the aggregate check
    /// properties and their priorities.
    /// </summary>
    [Validate(nameof(AreChainagesExceedingLimits), DefaultValidatingGridViewModelPriority.ChainageExceedsDefinedLimits)]
    [Validate(nameof(AreAltValuesZero), DefaultValidatingGridViewModelPriority.AltValuesAreZero)]
    [Validate(nameof(AreLengthsTooShort), DefaultValidatingGridViewModelPriority.SegementLengthIsTooShort)]
    [Validate(nameof(IsHorizontalDeflectionExceeded), DefaultValidatingGridViewModelPriority.HorizontalDeflectionExceeded)]
    [Validate(nameof(AreAzimuthsOrSlopeDeviationOutsideTolerance), DefaultValidatingGridViewModelPriority.AzimuthOrSlopeDeviationOutsideTolerance)]
    [Validate(nameof(IsRadiusBeyondBoundaries), DefaultValidatingGridViewModelPriority.RadiusBeyondBoundaries)]
    public bool IsValidHorizontalAlignmentSegment()
    {
      return true;
    }

    #endregion

#pragma warning restore 4014
  }
}
