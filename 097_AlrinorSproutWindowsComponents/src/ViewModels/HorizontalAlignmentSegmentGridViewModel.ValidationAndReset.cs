/*
 * Keeps the editable construction data of one horizontal alignment segment row consistent with its
 * curve and validates edits to it. SetHorizontalAlignmentSegment stores the segment, drops the
 * enum view models and passes the segment's shape to SetCurve. SetCurve resets state, builds or
 * updates the shared horizontalSegmentConstructionData, fixes the segment kind, chainages and
 * construction kind, then blanks fields through ResetBySegmentKind. ResetToBestMatch clears values
 * that have become read-only and revalidates. The TryUpdateAndNotify overloads are the write path
 * for edits: set, notify, and continue only while HasErrors is false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
    {
        /// <summary>
        /// Returns an empty string when value lies in the inclusive range, else a message showing
        /// both bounds in the distance unit and precision of unitSettings, which must be an
        /// IUnitSettings. For example, with min 0 and max 100, a value of 120 gives the message. A
        /// NaN value fails both comparisons and so passes as in range.
        /// </summary>
        private static string ValidateDistanceRangeValue(double value, double minValue, double maxValue, object unitSettings)
        {
            if (value < minValue || value > maxValue)
            {
                IUnitSettings settings = (IUnitSettings)unitSettings;
                return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ValidRangeIsMinMax, minValue.ToDistanceString(settings.DistanceUnit, settings.DistanceUnitPrecision), maxValue.ToDistanceString(settings.DistanceUnit, settings.DistanceUnitPrecision));
            }

            return string.Empty;
        }

        /// <summary>
        /// NaN stands for an empty entry: only an editable NaN value gets the required message, and
        /// a read-only value passes whatever it holds.
        /// </summary>
        private static string ValidateValueNotEmpty(double value, bool isReadOnlyValue)
        {
            if (!isReadOnlyValue)
            {
                if (double.IsNaN(value))
                {
                    return Properties.Resources.ValueIsRequired;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Orders rows by ascending StartChainage and places this row before a null one. A Geobase
        /// row reports itself as first without looking at other.
        /// </summary>
        private int CompareTo(HorizontalAlignmentSegmentGridViewModel other)
        {
            if (null == other)
            {
                return -1;
            }

            if (HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Geobase)
            {
                return -1;
            }

            return StartChainage.CompareTo(other.StartChainage);
        }

        /// <summary>
        /// Maps the stored end chainage through the alignment's adjusted distance; the result is
        /// nullable.
        /// </summary>
        private double? GetModfiedEndChainage()
        {
            return Alignment.AdjustedDistanceAlong(EndChainage);
        }

        private double? GetModfiedStartChainage()
        {
            return Alignment.AdjustedDistanceAlong(StartChainage);
        }

        /// <summary>
        /// Turns validation off and clears the construction data before a new curve is applied. The
        /// caption is made lazy again and the construction kind is locked until SetCurve decides
        /// otherwise.
        /// </summary>
        private void Reset()
        {
            IsValidating = false;
            horizontalSegmentConstructionData.Reset();

            filterName = new FastLazy<string>(GetCaption);
            isConstructionKindReadOnly = true;
        }

        /// <summary>
        /// Only Geobase and EndPoint rows are touched; any other kind returns with its data
        /// unchanged. NaN marks each cleared value as empty.
        /// </summary>
        private void ResetBySegmentKind(ICurve curve)
        {
            if (HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.Geobase
                && HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.EndPoint)
            {
                return;
            }

            horizontalSegmentConstructionData.Length = double.NaN;
            horizontalSegmentConstructionData.Radius = double.NaN;
            horizontalSegmentConstructionData.RadiusIn = double.NaN;
            horizontalSegmentConstructionData.RadiusOut = double.NaN;
            horizontalSegmentConstructionData.DeltaAzimuth = double.NaN;
            horizontalSegmentConstructionData.EndAzimuth = double.NaN;
            horizontalSegmentConstructionData.Parameter = double.NaN;
            horizontalSegmentConstructionData.DirectionKind = DirectionKind.Undefined;
            horizontalSegmentConstructionData.CenterPoint = new Point3(double.NaN, double.NaN, double.NaN);
            horizontalSegmentConstructionData.StartAzimuth = double.NaN;

            // A Geobase row keeps its start point and start chainage and loses only its end
            // values.
            if (HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Geobase)
            {
                horizontalSegmentConstructionData.EndPoint = new Point3(double.NaN, double.NaN, double.NaN);
                horizontalSegmentConstructionData.EndChainage = double.NaN;
                return;
            }

            // Explicitly set the start point to the curves start point.
            horizontalSegmentConstructionData.StartPoint = curve.GetStartPoint();
            horizontalSegmentConstructionData.EndPoint = new Point3(double.NaN, double.NaN, double.NaN);
            // The EndChainage value is read here, before the stored end chainage is cleared below,
            // so the point segment starts where the previous end was.
            horizontalSegmentConstructionData.StartChainage = EndChainage;
            horizontalSegmentConstructionData.EndChainage = double.NaN;
        }

        /// <summary>
        /// Re-derives the construction kind from the segment kind and then empties every value
        /// whose field is read-only under that kind, so stale entries from the former kind do not
        /// take part in validation.
        /// </summary>
        private void ResetToBestMatch()
        {
            constructionKind = HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(HorizontalAlignmentSegmentKind);

            if (IsLengthReadOnly && !double.IsNaN(horizontalSegmentConstructionData.Length))
            {
                horizontalSegmentConstructionData.Length = double.NaN;
            }

            if (IsRadiusReadOnly && !double.IsNaN(horizontalSegmentConstructionData.Radius))
            {
                horizontalSegmentConstructionData.Radius = double.NaN;
            }

            if (IsRadiusInReadOnly && !double.IsNaN(horizontalSegmentConstructionData.RadiusIn))
            {
                horizontalSegmentConstructionData.RadiusIn = double.NaN;
            }

            if (IsRadiusOutReadOnly && !double.IsNaN(horizontalSegmentConstructionData.RadiusOut))
            {
                horizontalSegmentConstructionData.RadiusOut = double.NaN;
            }

            if (IsParameterReadOnly && !double.IsNaN(horizontalSegmentConstructionData.Parameter))
            {
                horizontalSegmentConstructionData.Parameter = double.NaN;
            }

            // The center point is cleared as a pair when either coordinate is read-only and either
            // one holds a value.
            if ((IsCenterPointFirstValueReadOnly || IsCenterPointSecondValueReadOnly)
                && (!double.IsNaN(CenterPointFirstValue) || !double.IsNaN(CenterPointSecondValue)))
            {
                horizontalSegmentConstructionData.CenterPoint.SetX(double.NaN);
                horizontalSegmentConstructionData.CenterPoint.SetY(double.NaN);
            }

            if (IsEndAzimuthReadOnly && !double.IsNaN(horizontalSegmentConstructionData.EndAzimuth))
            {
                horizontalSegmentConstructionData.EndAzimuth = double.NaN;
            }

            // Kinds that use a direction get FromAzimuths when none is chosen; all other kinds are
            // forced back to Undefined.
            if (HorizontalAlignmentSegmentBuilder.HasDirectionKind(horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind))
            {
                if (horizontalSegmentConstructionData.DirectionKind == DirectionKind.Undefined)
                {
                    horizontalSegmentConstructionData.DirectionKind = DirectionKind.FromAzimuths;
                }
            }
            else
            {
                horizontalSegmentConstructionData.DirectionKind = DirectionKind.Undefined;
            }

            // The enum view models are rebuilt so they show the new values; their filters keep
            // Undefined out of the choices.
            DirectionKindViewModel = new EnumViewModel(typeof(DirectionKind), DirectionKind,
               val => DirectionKind.Undefined != (DirectionKind)val);

            ConstructionKindViewModel = new EnumViewModel(typeof(HorizontalSegmentConstructionKind), ConstructionKind,
               val => HorizontalSegmentConstructionKind.Undefined != (HorizontalSegmentConstructionKind)val);

            // Injected rules are cleared before validation starts, so only the standing rules
            // judge the reset values.
            Refresh();
            ClearInjectedValidationRules();

            IsValidating = true;

            // With errors present the method returns and IsValidating stays true; only an
            // error-free reset pushes the construction kind update.
            if (HasErrors)
            {
                return;
            }

            TryUpdateAndNotifyErrors(nameof(ConstructionKind));

            IsValidating = false;
        }

        private void SetCurve(ICurve curve)
        {
            Reset();

            // The first call builds the data from the curve; later calls update the same instance.
            if (null == horizontalSegmentConstructionData)
            {
                horizontalSegmentConstructionData = HorizontalSegmentConstructionData.FromCurve(curve);
            }
            else
            {
                horizontalSegmentConstructionData.Update(curve);
            }

            // A null curve stops here, after the reset and update, leaving kind, chainages and
            // view models as they were.
            if (null == curve)
            {
                return;
            }

            // A forced segment kind wins unless it is Undefined; otherwise the kind is derived
            // from the segment.
            horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind = forceUseHorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.Undefined ? forceUseHorizontalAlignmentSegmentKind : HorizontalAlignmentSegmentBuilder.GetSegmentKind(HorizontalAlignmentSegment);
            // View models are only created when missing; SetHorizontalAlignmentSegment nulls them
            // so a new segment gets fresh ones.
            if (HorizontalAlignmentSegmentKindViewModel == null)
            {
                HorizontalAlignmentSegmentKindViewModel = new EnumViewModel(typeof(HorizontalAlignmentSegmentKind), HorizontalAlignmentSegmentKind,
                val => HorizontalAlignmentSegmentKind.Undefined != (HorizontalAlignmentSegmentKind)val);
            }

            filterName = new FastLazy<string>(() => Properties.Resources.HorizontalAlignmentSegments);
            // For example, a distanceAlong of 100 and a Length of 25 give chainages 100 and 125; a
            // NaN length leaves the end chainage NaN.
            horizontalSegmentConstructionData.StartChainage = distanceAlong;
            horizontalSegmentConstructionData.EndChainage = distanceAlong + horizontalSegmentConstructionData.Length;

            // Runs after the chainages are set, so an EndPoint row can take its start chainage
            // from the end just computed.
            ResetBySegmentKind(curve);

            if (DirectionKindViewModel == null)
            {
                DirectionKindViewModel = new EnumViewModel(typeof(DirectionKind), DirectionKind, val => DirectionKind.Undefined != (DirectionKind)val);
            }

            // Overrides the lock set by Reset: the construction kind is editable for every kind
            // but Geobase.
            isConstructionKindReadOnly = HorizontalAlignmentSegmentKind ==
            HorizontalAlignmentSegmentKind.Geobase;

            // An existing construction kind is kept; only Undefined is replaced by the kind's
            // default.
            if (constructionKind == HorizontalSegmentConstructionKind.Undefined)
            {
                constructionKind = HorizontalAlignmentSegmentBuilder.GetHorizontalSegmentConstructionKind(HorizontalAlignmentSegmentKind);
            }

            if (ConstructionKindViewModel == null)
            {
                ConstructionKindViewModel = new EnumViewModel(typeof(HorizontalSegmentConstructionKind), ConstructionKind,
                   val => HorizontalSegmentConstructionKind.Undefined != (HorizontalSegmentConstructionKind)val);
            }

            UpdateNotifications();
            Refresh();
        }

        /// <summary>
        /// Throws on null. The start distance is refreshed before SetCurve so the chainages built
        /// there use it, and a segment without geometry passes a null shape.
        /// </summary>
        private void SetHorizontalAlignmentSegment(IHorizontalAlignmentSegment newHorizontalAlignmentSegment)
        {
            if (null == newHorizontalAlignmentSegment)
            {
                throw new ArgumentNullException(nameof(newHorizontalAlignmentSegment));
            }

            HorizontalAlignmentSegment = newHorizontalAlignmentSegment;

            RefreshStartDistanceAlong(false);

            DirectionKindViewModel = null;
            HorizontalAlignmentSegmentKindViewModel = null;
            ConstructionKindViewModel = null;

            SetCurve(HorizontalAlignmentSegment.Geometry?.Shape);
        }

        /// <summary>
        /// Returns false without any change when the value is read-only or equal to the field,
        /// using areEqual when given and object.Equals otherwise.
        /// </summary>
        private bool TryUpdateAndNotify<T>(
            T field,
            T value,
            Action<T> fieldSetter,
            bool isValueReadOnly,
            Func<T, T, bool> areEqual,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (isValueReadOnly || (areEqual?.Invoke(field, value) ?? Equals(field, value)))
            {
                return false;
            }

            // Injected rules are dropped before the new value is stored, so the following
            // validation sees only the standing rules.
            ClearInjectedValidationRules();
            fieldSetter(value);

            IsValidating = true;

            NotifyOfPropertyChange(propertyName);
            NotifyOfErrorChange(propertyName);

            // On errors the value stays stored, false is returned and IsValidating is left true.
            if (HasErrors)
            {
                return false;
            }

            TryUpdateAndNotifyErrors(propertyName);

            IsValidating = false;

            return true;
        }

        /// <summary>
        /// Writes one edited coordinate of a point, choosing the axis by the current coordinate
        /// order, then validates and runs action only when no errors remain.
        /// </summary>
        private bool TryUpdateAndNotify(
            IPoint3 point,
            double value,
            bool isValueReadOnly,
            bool firstValue,
            string propertyName,
            Action action)
        {
            if (point == null || isValueReadOnly)
            {
                return false;
            }

            // With XY order the first value is written to Y and the second to X; with YX order the
            // first goes to X and the second to Y. Any other order, or a failed set, returns
            // false.
            CoordinateOrder order = CoordinateOrder;

            if (order == CoordinateOrder.XY)
            {
                if (firstValue)
                {
                    if (!TrySetY(point, value))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!TrySetX(point, value))
                    {
                        return false;
                    }
                }
            }
            else if (order == CoordinateOrder.YX)
            {
                if (firstValue)
                {
                    if (!TrySetX(point, value))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!TrySetY(point, value))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            IsValidating = true;

            NotifyOfPropertyChange(propertyName);
            NotifyOfErrorChange(propertyName);

            // As in the generic overload, errors leave IsValidating true and skip the follow-up
            // action.
            if (HasErrors)
            {
                return false;
            }

            action?.Invoke();

            IsValidating = false;

            return true;
        }
    }
}
