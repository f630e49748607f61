/*
 * Handles edits to one horizontal alignment segment shown in a grid row. The Update setters copy
 * each edited value into the shared horizontalSegmentConstructionData, and the point-change
 * handlers either rebuild this segment's curve from that data or pass the new start to the
 * mediator. TryUpdateAndNotifyErrors wraps the rebuild: an ArithmeticException becomes an error
 * message, a refresh of every binding and an injected validation rule, and is then rethrown. The
 * Validate methods return an empty string when a value is acceptable or read-only, and a message
 * otherwise.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed partial class HorizontalAlignmentSegmentGridViewModel
        : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
    {
        #region Constructors

        /// <summary>
        /// Builds one read-only instance of each settings class, shared by every instance of this
        /// view model.
        /// </summary>
        static HorizontalAlignmentSegmentGridViewModel()
        {
            DefaultInfrastructureSettings = new InfrastructureSettings().AsReadOnly<InfrastructureSettings>();
            DefaultUnitSettings = new UnitSettings().AsReadOnly<UnitSettings>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The propertyName is handed to the injected rule, so the error is attached to that
        /// property. Every handler in this file passes an empty name.
        /// </summary>
        private void TryUpdateAndNotifyErrors(string propertyName)
        {
            try
            {
                TryUpdateSegmentConstructionData();
            }
            catch (ArithmeticException)
            {
                MessageImageKey = "Error";
                Message = Properties.Resources.HorizontalAlignment_InvalidElement;

                // An empty property name signals that all properties changed, so the whole row
                // re-reads its values. Items is raised separately afterwards.
                this.NotifyOfPropertyChange("");
                this.NotifyOfPropertyChange("Items");

                InjectValidationRule(this, () => Properties.Resources.HorizontalAlignmentSegment_InvalidElement, propertyName);

                // Rethrows after marking the UI, so callers still see the failure.
                throw;
            }
        }

        /// <summary>
        /// The position and tangent of the element that was changed is updated on the Horizontal-Element and passed further to the mediator
        /// </summary>
        private void TryUpdateSegmentConstructionData()
        {
            // The outgoing tangent is read from the shape as it was before this edit. Its angle is
            // what is later sent to the mediator as the end azimuth.
            Vector3D startTangent = this.HorizontalAlignmentSegment.Geometry.Shape.GetTangentOut().Normalize();

            // Atan2(Y, X) gives the tangent's angle from the X axis in radians, in (-π, π]. For
            // example, a tangent of (0, 1) gives π/2.
            double endAzimuth = System.Math.Atan2(startTangent.Y, startTangent.X);

            // If construction fails, the geometry, the following elements and the GeometryChanged notification
            // are all left untouched.
            if (!this.horizontalSegmentConstructionData.Modify(this.ConstructionKind))
            {
                return;
            }

            // The rebuilt curve replaces the segment's shape, and that same object is then passed
            // to SetCurve.
            this.HorizontalAlignmentSegment.Geometry.Shape = this.horizontalSegmentConstructionData.ToCurve();
            this.SetCurve(this.HorizontalAlignmentSegment.Geometry.Shape);

            if (InfrastructureDataMediator != null)
            {
                // Index + 1 addresses the following segment. It receives this segment's continuity
                // start point and azimuth, together with the end azimuth captured above.
                this.GetContinuityComponents(out IPoint3 startPoint, out double startAzimuth);

                this.InfrastructureDataMediator.UpdateHorizontalConstructionData(Index + 1, startPoint, startAzimuth, endAzimuth);
            }
            
            // Raised only when Modify succeeded. The early return above skips it.
            this.GeometryChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The enum's default value counts as "not chosen" and is rejected unless the field is
        /// read-only.
        /// </summary>
        private string ValidateDirection()
        {
            if (this.IsDirectionKindReadOnly)
            {
                return string.Empty;
            }

            return this.DirectionKind == default(DirectionKind) 
                ? Properties.Resources.Value_must_not_be_defined
                : string.Empty;
        }

        private string ValidateParameter()
        {
            if (this.IsParameterReadOnly)
            {
                return string.Empty;
            }

            // For each construction kind the parameter is compared against a reference length. A
            // negative parameter, or one where parameter² / reference < 0.0001, is rejected with a
            // minimum of sqrt(reference × 0.0001). For example, with Length 100 the minimum is
            // 0.1: a parameter of 0.05 gives 0.0025 / 100 = 0.000025 and fails, while 0.2 gives
            // 0.0004 and passes.
            if (this.ConstructionKind == HorizontalSegmentConstructionKind.NormalizedParameter && !double.IsNaN(this.Length))
            {
                if (this.Parameter < 0)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(this.Length * 0.0001), this.UnitSettings);
                }
                
                // Check epsilon for zero length
                if (this.Parameter * this.Parameter / this.Length < 0.0001)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(this.Length * 0.0001), this.UnitSettings);
                }
            }

            if (this.ConstructionKind == HorizontalSegmentConstructionKind.EndChainage && !double.IsNaN(this.EndChainage))
            {
                // Here the reference length is the span between the two chainages. For example,
                // chainages 1000 to 1400 give 400, so the minimum is 0.2.
                var parameter = this.EndChainage - this.StartChainage;

                if (this.Parameter < 0)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(parameter * 0.0001), this.UnitSettings);
                }

                // Check epsilon for zero length
                if (this.Parameter * this.Parameter / parameter < 0.0001)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(parameter * 0.0001), this.UnitSettings);
                }
            }

            // Here the radius is used as the reference length in the same test.
            if (this.ConstructionKind == HorizontalSegmentConstructionKind.UnnormalizedParameter && !double.IsNaN(this.Radius))
            {
                if (this.Parameter < 0)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(this.Radius * 0.0001), this.UnitSettings);
                }

                // Check epsilon for zero length
                if (this.Parameter * this.Parameter / this.Radius < 0.0001)
                {
                    return ValidateDistanceMinValue(this.Parameter, System.Math.Sqrt(this.Radius * 0.0001), this.UnitSettings);
                }
            }

            // No kind-specific check matched, or the reference value was NaN, so the parameter is
            // accepted.
            return string.Empty;
        }

        /// <summary>
        /// Moving either centre-point coordinate rebuilds the curve through the error-reporting
        /// wrapper.
        /// </summary>
        private void OnCenterPointFirstValueChanged()
        {
            this.TryUpdateAndNotifyErrors("");
        }

        private void OnCenterPointSecondValueChanged()
        {
            this.TryUpdateAndNotifyErrors("");
        }

        /// <summary>
        /// The Update setters only store the value in the construction data. They do not rebuild
        /// the curve themselves.
        /// </summary>
        private void UpdateDeltaAzimuth(double value)
        {
            this.horizontalSegmentConstructionData.DeltaAzimuth = value;
        }

        private void UpdateDirectionKind(DirectionKind value)
        {
            this.horizontalSegmentConstructionData.DirectionKind = value;
        }

        private void UpdateEndAzimuth(double value)
        {
            this.horizontalSegmentConstructionData.EndAzimuth = value;
        }

        private void UpdateEndChainage(double value)
        {
            this.horizontalSegmentConstructionData.EndChainage = value;
        }

        /// <summary>
        /// Changing either end coordinate rebuilds the curve just like a centre-point change.
        /// </summary>
        private void OnEndFirstValueChanged()
        {
            this.TryUpdateAndNotifyErrors("");
        }

        private void OnEndSecondValueChanged()
        {
            this.TryUpdateAndNotifyErrors("");
        }

        private void UpdateLength(double value)
        {
            this.horizontalSegmentConstructionData.Length = value;
        }

        private void UpdateParameter(double value)
        {
            this.horizontalSegmentConstructionData.Parameter = value;
        }

        private void UpdateRadius(double value)
        {
            this.horizontalSegmentConstructionData.Radius = value;
        }

        private void UpdateRadiusIn(double value)
        {
            this.horizontalSegmentConstructionData.RadiusIn = value;
        }

        private void UpdateRadiusOut(double value)
        {
            this.horizontalSegmentConstructionData.RadiusOut = value;
        }

        private void UpdateStartAzimuth(double value)
        {
            this.horizontalSegmentConstructionData.StartAzimuth = value;
        }

        private void UpdateStartChainage(double value)
        {
            this.horizontalSegmentConstructionData.StartChainage = value;
        }

        /// <summary>
        /// A start-point change does not rebuild this segment's curve. It pushes the stored start
        /// point and start azimuth to the mediator for this segment's own Index, with NaN as the
        /// end azimuth, and then raises GeometryChanged.
        /// </summary>
        private void OnStartFirstValueChanged()
        {
            var mediator = this.InfrastructureDataMediator;
            if (mediator != null)
            {
                mediator.UpdateHorizontalConstructionData(Index, this.horizontalSegmentConstructionData.StartPoint, this.horizontalSegmentConstructionData.StartAzimuth, double.NaN);
            }

            this.GeometryChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Behaves exactly like the first start coordinate's handler.
        /// </summary>
        private void OnStartSecondValueChanged()
        {
            var mediator = this.InfrastructureDataMediator;
            if (mediator != null)
            {
                mediator.UpdateHorizontalConstructionData(Index, this.horizontalSegmentConstructionData.StartPoint, this.horizontalSegmentConstructionData.StartAzimuth, double.NaN);
            }

            this.GeometryChanged?.Invoke(this, EventArgs.Empty);
        }

        private string ValidateStartChainage()
        {
            // Start chainage must lie within ±2e8, with units taken from UnitSettings.
            return ValidateDistanceRangeValue(this.StartChainage, this.IsStartChainageReadOnly, -2e8, 2e8, this.UnitSettings);
        }

        private string ValidateStartFirstValue()
        {
            // Point coordinates are only checked for being non-empty, and the check is skipped
            // when the field is read-only.
            return ValidateValueNotEmpty(this.StartFirstValue, this.IsStartFirstValueReadOnly);
        }

        private string ValidateStartSecondValue()
        {
            return ValidateValueNotEmpty(this.StartSecondValue, this.IsStartSecondValueReadOnly);
        }

        private string ValidateLength()
        {
            // Length and the radii share a minimum of 0.0001, which is skipped when the field is
            // read-only.
            return ValidateDistanceMinValue(this.Length, this.IsLengthReadOnly, 0.0001, this.UnitSettings);
        }

        private string ValidateRadius()
        {
            return ValidateDistanceMinValue(this.Radius, this.IsRadiusReadOnly, 0.0001, this.UnitSettings);
        }

        private string ValidateRadiusIn()
        {
            return ValidateDistanceMinValue(this.RadiusIn, this.IsRadiusInReadOnly, 0.0001, this.UnitSettings);
        }

        private string ValidateRadiusOut()
        {
            return ValidateDistanceMinValue(this.RadiusOut, this.IsRadiusOutReadOnly, 0.0001, this.UnitSettings);
        }

        private string ValidateDeltaAzimuth()
        {
            // The delta azimuth is first passed through Angle, and the resulting value is then
            // checked against the range 0 to π.
            return ValidateAngleRangeValue(new Angle(this.DeltaAzimuth).Value, this.IsDeltaAzimuthReadOnly, 0d, System.Math.PI, false, true, this.UnitSettings);
        }

        private string ValidateCenterPointFirstValue()
        {
            return ValidateValueNotEmpty(this.CenterPointFirstValue, this.IsCenterPointFirstValueReadOnly);
        }

        private string ValidateCenterPointSecondValue()
        {
            return ValidateValueNotEmpty(this.CenterPointSecondValue, this.IsCenterPointSecondValueReadOnly);
        }

        private string ValidateEndChainage()
        {
            // The lower bound is the current StartChainage, so an end chainage before the start is
            // rejected. The upper bound is 2e8.
            return ValidateDistanceRangeValue(this.EndChainage, this.IsEndChainageReadOnly, this.StartChainage, 2e8, this.UnitSettings);
        }

        private string ValidateEndFirstValue()
        {
            return ValidateValueNotEmpty(this.EndFirstValue, this.IsEndFirstValueReadOnly);
        }

        private string ValidateEndSecondValue()
        {
            return ValidateValueNotEmpty(this.EndSecondValue, this.IsEndSecondValueReadOnly);
        }

        private string GetCaption()
        {
            // The caption joins the base Name and the translated segment kind with no separator
            // between them.
            return string.Concat(base.Name, EnumTranslationProvider.GetTranslation(this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind));
        }

        private string GetText()
        {
            return this.ToString();
        }

        /// <summary>
        /// Both predicates filter selectable items based on the segment kind currently held in the
        /// construction data.
        /// </summary>
        private bool CanSelectConstructionKind(object item)
        {
            return DisplayFilterConstructionKind(item, this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind);
        }

        private bool CanSelectSegmentKind(object item)
        {
            return DisplayFilterHorizontalAlignmentSegmentKind(item, this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind);
        }

        #endregion
    }
}
