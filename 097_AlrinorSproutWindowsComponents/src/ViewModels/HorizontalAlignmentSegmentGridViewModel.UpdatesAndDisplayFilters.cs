/*
 * Keeps a horizontal alignment segment's grid row in step with its geometry and its place in the
 * alignment, and supplies static filters and validators for its editors. Update rebuilds the
 * segment curve from a start point and azimuth. UpdateIndex and UpdateName replace lazily built
 * values that depend on the index or name. UpdateNotifications compares the segment with the one
 * before it to report a gap or a kink. The DisplayFilter methods decide which enum values an
 * editor offers for a segment kind or curve. The Validate methods return an empty string when a
 * value passes and a localized message otherwise.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Windows.Components.ViewModels;

public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider,
	ISelectionExtensionProvider, IHorizontalInfrastructureData
{
	public void Update(IPoint3 updatedStartPoint, double updatedAzimuth)
	{
		// The start distance is refreshed without raising notifications before the shape is
		// rebuilt; the rebuilt shape is then handed to SetCurve.
		RefreshStartDistanceAlong(notify: false);
		// The curve is built from the construction data, anchored at the given start point and
		// azimuth, and stored on the domain segment's geometry.
		HorizontalAlignmentSegment.Geometry.Shape = horizontalSegmentConstructionData.ToCurve(updatedStartPoint,
			updatedAzimuth);
		SetCurve(HorizontalAlignmentSegment.Geometry.Shape);
	}

	public void UpdateIndex(int index)
	{
		Index = index;
		// Segments owned by a road get a road reference and all others an alignment reference.
		// Each call replaces the cached lazy value, and the lambda captures the index passed here.
		if (Road == null)
		{
			objectReference = new FastLazy<IObjectReference>(() => BuildAlignmentReference(index));
		}
		else
		{
			objectReference = new FastLazy<IObjectReference>(() => BuildRoadReference(index));
		}
	}

	public void UpdateName(string name)
	{
		this.Name = name;
		// The cached filter text is replaced so it cannot keep an old name; a name of "3" yields
		// "Segment 3".
		filterName = new FastLazy<string>(() => "Segment " + Name);
		// An empty property name signals that all properties changed, so bound views re-read
		// everything.
		this.NotifyOfPropertyChange("");
	}

	public void UpdateNotifications()
	{
		Message = string.Empty;
		// The first segment has no predecessor, so its message stays empty.
		if (Index != 0)
		{
			IHorizontalAlignmentSegment previousSegment =
				HorizontalAlignment.Segments[Index - 1];
			// Equal delta start distances mean the two segments meet by station. If they differ,
			// the gap message reports the absolute station: with the alignment starting at 1000
			// and a delta of 250, the message shows 1250.
			if (MathPrecision.AlmostEqual(previousSegment.DeltaStartDistanceAlong,
				    HorizontalAlignmentSegment.DeltaStartDistanceAlong))
			{
				ICurve curve = previousSegment.Geometry?.Shape;
				if (curve != null)
				{
					Vector3D tangentOut = curve.GetTangentOut();
					// Atan2(Y, X) turns the previous segment's outgoing tangent into an angle in
					// radians, measured from the X axis.
					double azimuth = System.Math.Atan2(tangentOut.Y, tangentOut.X);
					double difference =
						System.Math.Abs(Angle.RelativeDifference(StartAzimuth, azimuth));
					// A difference of exactly π is not reported. Otherwise a kink is reported only
					// when deflection checking is on and the difference exceeds the threshold; for
					// example, a difference of 0.05 against a threshold of 0.01 sets the message.
					if (!MathPrecision.AlmostEqual(difference, System.Math.PI) &&
					    InfrastructureSettings.RoadSettings.UseHorizontalDeflection &&
					    difference > InfrastructureSettings.RoadSettings.HorizontalDeflection)
					{
						Message = string.Format(Properties.Resources.ToolTip_Kink_Before,
							difference.ToAngleString(UnitSettings.AngularUnit, UnitSettings.AngularUnitPrecision));
					}
				}
			}
			else
			{
				Message = string.Format(Properties.Resources.ToolTip_Gap_Before,
					(Alignment.StartDistanceAlong +
						HorizontalAlignmentSegment.DeltaStartDistanceAlong).ToDistanceString(UnitSettings.DistanceUnit, UnitSettings.DistanceUnitPrecision));
			}
		}

		// An empty message maps to the Information image, and any gap or kink message maps to
		// FulfilledRestriction.
		MessageImageKey = string.IsNullOrEmpty(Message) ? ImageKeys.Information : ImageKeys.FulfilledRestriction;
		this.NotifyOfPropertyChange("");
		this.NotifyOfPropertyChange("");
	}

	public void UpdateStartPosition(IPoint3 point)
	{
		if (point == null)
		{
			throw new ArgumentNullException(nameof(point));
		}

		// Only polyline segments accept a new start position; every other kind throws.
		if (HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.Polyline)
		{
			throw new InvalidOperationException(Properties.Resources.ValueRefusedBecausHorizontalAlignmentIdNull);
		}

		// The coordinates are copied onto the existing StartPoint rather than replacing it. X is
		// read through IPoint2, and Y and Z through IPoint3.
		StartPoint.SetX(((IPoint2)point).GetX());
		StartPoint.SetY(point.GetY());
		StartPoint.SetZ(point.GetZ());
		Refresh();
	}

	protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
	{
		// The new segment is bound before the base class handles the replacement.
		SetHorizontalAlignmentSegment((IHorizontalAlignmentSegment)newObject);
		base.OnReplaceDomainObject(oldObject, newObject);
	}

	private static bool DisplayFilterConstructionKind(object o,
		HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
	{
		// o is the boxed candidate construction kind; a value that is not this enum throws on the
		// cast. The result says whether the editor offers that kind for the given segment kind:
		// FreeConnect is offered for Line, TangentialCenters only for Arc, and unlisted kinds are
		// never offered.
		HorizontalSegmentConstructionKind horizontalSegmentConstructionKind = (HorizontalSegmentConstructionKind)o;
		switch (horizontalSegmentConstructionKind)
		{
			case HorizontalSegmentConstructionKind.FreeConnect:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Polyline ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Line ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.None;
			case HorizontalSegmentConstructionKind.FixedPointConnect:
			case HorizontalSegmentConstructionKind.TangentialCenters:
			case HorizontalSegmentConstructionKind.StraightRadialEndNormal:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Arc;
			case HorizontalSegmentConstructionKind.FreeStartNormal:
			case HorizontalSegmentConstructionKind.FreeStartTangential:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Clothoid ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.CubicParabola ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.CubicSpiral ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Bloss ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Sinusoid ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Cosine ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Biquadratic ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.SineHalfWave ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.JapaneseCubic ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Helix;
			case HorizontalSegmentConstructionKind.TransitionStartConstantRadius:
			case HorizontalSegmentConstructionKind.TransitionStartEndConstantRadius:
			case HorizontalSegmentConstructionKind.ParameterShapingConnect:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Clothoid;
			case HorizontalSegmentConstructionKind.HelixStartConstantRadius:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Helix;
			case HorizontalSegmentConstructionKind.FreeStartEndNormal:
			case HorizontalSegmentConstructionKind.FreeStartEndTangential:
			case HorizontalSegmentConstructionKind.AlignToAlignment:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.CubicParabola ||
				       horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.CubicSpiral;
			default:
				return false;
		}
	}

	private static bool DisplayFilterDirectionKind(object o, object curve)
	{
		// Left and Right are offered only when the curve is not an arc; every other direction is
		// offered only for arcs.
		switch ((DirectionKind)o)
		{
			case DirectionKind.Left:
			case DirectionKind.Right:
				return !(curve is Alrinor.Sprout.Geometry.Shapes.ArcBase);
			default:
				return curve is Alrinor.Sprout.Geometry.Shapes.ArcBase;
		}
	}

	private static bool DisplayFilterDirectionKind(object o,
		HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind)
	{
		// This applies the same rule by segment kind: Curve stands in the place of an arc.
		switch ((DirectionKind)o)
		{
			case DirectionKind.Left:
			case DirectionKind.Right:
				return !(horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Curve);
			default:
				return horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Curve;
		}
	}

	private static bool DisplayFilterHorizontalAlignmentSegmentKind(object o,
		HorizontalAlignmentSegmentKind forceHorizontalAlignmentSegmentKind)
	{
		HorizontalAlignmentSegmentKind horizontalAlignmentSegmentKind =
			(HorizontalAlignmentSegmentKind)o;
		// None is never offered.
		if (horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.None)
		{
			return false;
		}

		// Polyline and Line are offered only when the forced kind matches them, and every other
		// kind only when no kind is forced.
		if (horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Polyline)
		{
			return forceHorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Polyline;
		}

		if (horizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Line)
		{
			return forceHorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Line;
		}

		return forceHorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.None;
	}

	private static bool TrySetX(object point, double value)
	{
		// The value is written only when it differs beyond MathPrecision's tolerance, and the
		// result tells the caller whether it changed. The point is read as IPoint2 but written as
		// IPoint3, so it must implement both.
		if (!MathPrecision.AlmostEqual(((IPoint2)point).GetX(), value))
		{
			((IPoint3)point).SetX(value);
			return true;
		}

		return false;
	}

	private static bool TrySetY(object point, double value)
	{
		if (!MathPrecision.AlmostEqual(((IPoint3)point).GetY(), value))
		{
			((IPoint3)point).SetY(value);
			return true;
		}

		return false;
	}

	private static string ValidateAngleRangeValue(double value, bool isReadOnlyValue, double minValue,
		double maxValue, bool allowMinValue, bool allowMaxValue, object unitSettings)
	{
		// Read-only values always pass. NaN stands for empty input and yields the empty-value
		// message.
		if (isReadOnlyValue)
		{
			return string.Empty;
		}

		if (double.IsNaN(value))
		{
			return Properties.Resources.Value_must_not_be_empty;
		}

		return ValidateAngleRangeValue(value, minValue, maxValue, allowMinValue, allowMaxValue,
			unitSettings);
	}

	private static string ValidateAngleRangeValue(double value, double minValue, double maxValue,
		bool allowMinValue, bool allowMaxValue, object unitSettings)
	{
		// The bounds are accepted within tolerance only when allowed; otherwise the value must lie
		// strictly inside the range. For a range of 0 to π with allowMinValue false, a value of 0
		// fails.
		if (allowMinValue && MathPrecision.AlmostEqual(value, minValue))
		{
			return string.Empty;
		}

		if (allowMaxValue && MathPrecision.AlmostEqual(value, maxValue))
		{
			return string.Empty;
		}

		if (value > minValue && value < maxValue)
		{
			return string.Empty;
		}

		// The message shows both bounds in the configured angular unit and precision.
		return string.Format(CultureInfo.CurrentUICulture, Properties.Resources.ValidRangeIsMinMax,
			minValue.ToAngleString(((IUnitSettings)unitSettings).AngularUnit, ((IUnitSettings)unitSettings).AngularUnitPrecision),
			maxValue.ToAngleString(((IUnitSettings)unitSettings).AngularUnit, ((IUnitSettings)unitSettings).AngularUnitPrecision));
	}

	private static string ValidateDistanceMinValue(double value, bool isReadOnlyValue, double minValue,
		object unitSettings)
	{
		if (isReadOnlyValue)
		{
			return string.Empty;
		}

		if (double.IsNaN(value))
		{
			return Properties.Resources.Value_must_not_be_empty;
		}

		return ValidateDistanceMinValue(value, minValue, unitSettings);
	}

	private static string ValidateDistanceMinValue(double value, double minValue, object unitSettings)
	{
		// The value passes unless it is strictly below the minimum; NaN is screened by the
		// overload above.
		if (!(value < minValue))
		{
			return string.Empty;
		}

		return string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Min_value, minValue.ToDistanceString(((IUnitSettings)unitSettings).DistanceUnit, ((IUnitSettings)unitSettings).DistanceUnitPrecision));
	}

	private static string ValidateDistanceRangeValue(double value, bool isReadOnlyValue, double minValue,
		double maxValue, object unitSettings)
	{
		// Checks run in the same order as the other validators: read-only passes first, then NaN
		// gives the empty-value message, and only then is the range checked.
		if (!isReadOnlyValue)
		{
			if (!double.IsNaN(value))
			{
				return ValidateDistanceRangeValue(value, minValue, maxValue, unitSettings);
			}

			return Properties.Resources.Value_must_not_be_empty;
		}

		return string.Empty;
	}
}
