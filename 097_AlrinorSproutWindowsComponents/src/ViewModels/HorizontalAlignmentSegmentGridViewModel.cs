/*
 * View-model for one row of a horizontal alignment segment grid. Most editable values live in a
 * single HorizontalSegmentConstructionData instance. The getters read from it, and the setters
 * pass the current value, the new value and a read-only flag to TryUpdateAndNotify overloads.
 * Whether a field is read-only is worked out on every read from
 * HorizontalAlignmentSegmentBuilder.IsApplicable, using the current segment kind and construction
 * kind. Changing either kind calls ResetToBestMatch. The coordinate properties follow
 * CoordinateOrder, so "first" and "second" map to X and Y, or to Y and X.
 */
using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
	{
		/// <summary>
		/// Fallback returned by InfrastructureSettings when there is no live ProjectPerspective to
		/// supply current settings.
		/// </summary>
		private static readonly InfrastructureSettings DefaultInfrastructureSettings;

		private static readonly UnitSettings DefaultUnitSettings;

		private readonly HorizontalAlignmentSegmentKind forceUseHorizontalAlignmentSegmentKind;

		/// <summary>
		/// Lazily computed backing for Id.
		/// </summary>
		private readonly FastLazy<string> id;

		private readonly bool isBOP;

		/// <summary>
		/// When this has a value, EndChainage is derived from it and Length instead of being read
		/// from the construction data.
		/// </summary>
		private readonly double? startChainage;

		private HorizontalSegmentConstructionKind constructionKind;

		private double distanceAlong;

		/// <summary>
		/// Lazily computed backing for FilterName.
		/// </summary>
		private FastLazy<string> filterName;

		/// <summary>
		/// Shared store behind the center point, end point, azimuth, chainage, direction and
		/// segment kind properties.
		/// </summary>
		private HorizontalSegmentConstructionData horizontalSegmentConstructionData;

		private bool isConstructionKindReadOnly;

		/// <summary>
		/// Lazily resolved backing for ERef.
		/// </summary>
		private FastLazy<IObjectReference> objectReference;

		private readonly IAlignment alignment;

		private EnumViewModel constructionKindViewModel;

		private EnumViewModel directionKindViewModel;

		private IHorizontalAlignmentSegment horizontalAlignmentSegment;

		private EnumViewModel horizontalAlignmentSegmentKindViewModel;

		private int index;

		private readonly int indexAlignment;

		private readonly InfrastructureDataMediator infrastructureDataMediator;

		private string sourceFilterName;

		private string sourceId;

		private readonly IRoad road;

		public event EventHandler<EventArgs> GeometryChanged;

		public IAlignment Alignment => this.alignment;

		/// <summary>
		/// Returns NaN rather than throwing when no alignment is attached, so a grid cell can show
		/// an empty value.
		/// </summary>
		public double AlignmentStartDistanceAlong
		{
			get
			{
				if (this.Alignment != null)
				{
					return this.Alignment.StartDistanceAlong;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// In XY order the first value is X; in any other order it is Y. For example, a center
		/// point with X=100 and Y=200 gives 100 under XY and 200 otherwise. A missing center point
		/// gives NaN.
		/// </summary>
		public double CenterPointFirstValue
		{
			get
			{
				CoordinateOrder coordinateOrder = CoordinateOrder;
				if (coordinateOrder == CoordinateOrder.XY)
				{
					if (this.horizontalSegmentConstructionData.CenterPoint != null)
					{
						return this.horizontalSegmentConstructionData.CenterPoint.GetX();
					}
					return double.NaN;
				}
				if (this.horizontalSegmentConstructionData.CenterPoint != null)
				{
					// The cast to IPoint2 is what exposes GetY on the stored point.
					return ((IPoint2)this.horizontalSegmentConstructionData.CenterPoint).GetY();
				}
				return double.NaN;
			}
			set
			{
				// firstValue tells the helper which coordinate slot was edited, so it can map the
				// slot back to X or Y under the same CoordinateOrder rule the getter uses.
				this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.CenterPoint, value, IsCenterPointFirstValueReadOnly, firstValue: true, "CenterPointFirstValue", this.OnCenterPointFirstValueChanged);
			}
		}

		/// <summary>
		/// Mirror of CenterPointFirstValue: Y under XY order, X otherwise, and NaN when there is no
		/// center point.
		/// </summary>
		public double CenterPointSecondValue
		{
			get
			{
				CoordinateOrder coordinateOrder = CoordinateOrder;
				if (coordinateOrder == CoordinateOrder.XY)
				{
					if (this.horizontalSegmentConstructionData.CenterPoint != null)
					{
						return ((IPoint2)this.horizontalSegmentConstructionData.CenterPoint).GetY();
					}
					return double.NaN;
				}
				if (this.horizontalSegmentConstructionData.CenterPoint != null)
				{
					return this.horizontalSegmentConstructionData.CenterPoint.GetX();
				}
				return double.NaN;
			}
			set
			{
				this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.CenterPoint, value, IsCenterPointSecondValueReadOnly, firstValue: false, "CenterPointSecondValue", this.OnCenterPointSecondValueChanged);
			}
		}

		public HorizontalSegmentConstructionKind ConstructionKind
		{
			get
			{
				return this.constructionKind;
			}
			set
			{
				// Assigning the same kind again returns early, so ResetToBestMatch runs only on a
				// real change.
				if (object.Equals(this.constructionKind, value))
				{
					return;
				}
				this.constructionKind = value;
				ResetToBestMatch();
			}
		}

		public EnumViewModel ConstructionKindViewModel
		{
			get
			{
				return this.constructionKindViewModel;
			}
			private set
			{
				this.constructionKindViewModel = value;
			}
		}

		public double DeltaAzimuth
		{
			get
			{
				return this.horizontalSegmentConstructionData.DeltaAzimuth;
			}
			set
			{
				// AlmostEqual acts as the equality test, so an edit that differs only by
				// floating-point noise counts as no change.
				TryUpdateAndNotify(this.horizontalSegmentConstructionData.DeltaAzimuth, value, this.UpdateDeltaAzimuth, IsDeltaAzimuthReadOnly, (double value1, double value2) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(value1, value2), "DeltaAzimuth");
			}
		}

		public DirectionKind DirectionKind
		{
			get
			{
				return this.horizontalSegmentConstructionData.DirectionKind;
			}
			set
			{
				// No comparer is passed for this enum value, unlike the azimuth and chainage
				// setters.
				TryUpdateAndNotify(this.horizontalSegmentConstructionData.DirectionKind, value, this.UpdateDirectionKind, IsDirectionKindReadOnly, null, "DirectionKind");
			}
		}

		public string DirectionKindText
		{
			get
			{
				// The default enum value shows as empty text instead of being translated.
				if (DirectionKind == default(DirectionKind))
				{
					return string.Empty;
				}
				return EnumTranslationProvider.GetTranslation(DirectionKind);
			}
		}

		public EnumViewModel DirectionKindViewModel
		{
			get
			{
				return this.directionKindViewModel;
			}
			private set
			{
				this.directionKindViewModel = value;
			}
		}

		public double EndAzimuth
		{
			get
			{
				return this.horizontalSegmentConstructionData.EndAzimuth;
			}
			set
			{
				// Differences up to 1E-07 are ignored. For example, 1.0 replaced by 1.00000005
				// does nothing. The value is applied and errors refreshed only when a segment
				// exists, but the change notification is raised either way.
				if (System.Math.Abs(this.horizontalSegmentConstructionData.EndAzimuth - value) > 1E-07)
				{
					IHorizontalAlignmentSegment horizontalAlignmentSegment = this.HorizontalAlignmentSegment;
					if (horizontalAlignmentSegment != null)
					{
						this.UpdateEndAzimuth(value);
						this.TryUpdateAndNotifyErrors(nameof(this.EndAzimuth));
					}
					NotifyOfPropertyChange("EndAzimuth");
				}
			}
		}

		public double EndChainage
		{
			get
			{
				// With a start chainage of 100 and a Length of 25.5, this returns 125.5. Without a
				// start chainage it returns the stored end chainage.
				if (!this.startChainage.HasValue)
				{
					return this.horizontalSegmentConstructionData.EndChainage;
				}
				return this.startChainage.Value + this.Length;
			}
			set
			{
				// The comparison uses the stored EndChainage, not the derived value the getter may
				// return.
				this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.EndChainage, value, this.UpdateEndChainage, IsEndChainageReadOnly, (double s, double e) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(s, e), "EndChainage");
			}
		}

		/// <summary>
		/// Same coordinate mapping as the center point properties: X first under XY order, Y first
		/// otherwise, and NaN when there is no end point.
		/// </summary>
		public double EndFirstValue
		{
			get
			{
				CoordinateOrder coordinateOrder = CoordinateOrder;
				if (coordinateOrder == CoordinateOrder.XY)
				{
					if (this.horizontalSegmentConstructionData.EndPoint != null)
					{
						return this.horizontalSegmentConstructionData.EndPoint.GetX();
					}
					return double.NaN;
				}
				if (this.horizontalSegmentConstructionData.EndPoint != null)
				{
					return ((IPoint2)this.horizontalSegmentConstructionData.EndPoint).GetY();
				}
				return double.NaN;
			}
			set
			{
				TryUpdateAndNotify(this.horizontalSegmentConstructionData.EndPoint, value, IsEndFirstValueReadOnly, firstValue: true, "EndFirstValue", this.OnEndFirstValueChanged);
			}
		}

		/// <summary>
		/// Exposes the stored three-dimensional end point itself, not the order-dependent pair of
		/// values.
		/// </summary>
		public IPoint3 EndPoint => this.horizontalSegmentConstructionData.EndPoint;

		public double EndSecondValue
		{
			get
			{
				CoordinateOrder coordinateOrder = CoordinateOrder;
				if (coordinateOrder == CoordinateOrder.XY)
				{
					if (this.horizontalSegmentConstructionData.EndPoint != null)
					{
						return ((IPoint2)this.horizontalSegmentConstructionData.EndPoint).GetY();
					}
					return double.NaN;
				}
				if (this.horizontalSegmentConstructionData.EndPoint != null)
				{
					return this.horizontalSegmentConstructionData.EndPoint.GetX();
				}
				return double.NaN;
			}
			set
			{
				TryUpdateAndNotify(this.horizontalSegmentConstructionData.EndPoint, value, IsEndSecondValueReadOnly, firstValue: false, "EndSecondValue", this.OnEndSecondValueChanged);
			}
		}

		public override IObjectReference ERef => this.objectReference.Value;

		public override string FilterName => this.filterName.Value;

		/// <summary>
		/// An explicit cast: it throws InvalidCastException if the alignment is not an
		/// IHorizontalAlignment, and yields null when there is no alignment.
		/// </summary>
		public IHorizontalAlignment HorizontalAlignment => (IHorizontalAlignment)this.Alignment;

		public IHorizontalAlignmentSegment HorizontalAlignmentSegment
		{
			get
			{
				return this.horizontalAlignmentSegment;
			}
			private set
			{
				this.horizontalAlignmentSegment = value;
			}
		}

		public HorizontalAlignmentSegmentKind HorizontalAlignmentSegmentKind
		{
			get
			{
				return this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind;
			}
			set
			{
				// Writes are silently ignored while the kind is not editable.
				if (IsHorizontalAlignmentSegmentKindReadOnly)
				{
					return;
				}
				if (this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind != value)
				{
					// The kind is stored before ResetToBestMatch runs, so the reset sees the new
					// kind.
					this.horizontalSegmentConstructionData.HorizontalAlignmentSegmentKind = value;
					ResetToBestMatch();
				}
			}
		}

		public EnumViewModel HorizontalAlignmentSegmentKindViewModel
		{
			get
			{
				return this.horizontalAlignmentSegmentKindViewModel;
			}
			private set
			{
				this.horizontalAlignmentSegmentKindViewModel = value;
			}
		}

		public override string Id => this.id.Value;

		public int Index
		{
			get
			{
				return this.index;
			}
			private set
			{
				this.index = value;
			}
		}

		public int IndexAlignment => this.indexAlignment;

		public InfrastructureDataMediator InfrastructureDataMediator => this.infrastructureDataMediator;

		public InfrastructureSettings InfrastructureSettings
		{
			get
			{
				// The null-conditional chain yields null when any link is missing. That case, or a
				// disposed perspective, falls back to the static defaults instead of reading from
				// a dead object.
				ProjectPerspective projectPerspective = base.Context?.DocumentContext?.Perspective as ProjectPerspective;
				if (projectPerspective == null || projectPerspective.IsDisposed)
				{
					return HorizontalAlignmentSegmentGridViewModel.DefaultInfrastructureSettings;
				}
				return projectPerspective.InfrastructureSettings.Current;
			}
		}

		public bool IsCenterPointFirstValueReadOnly
		{
			get
			{
				// Both center coordinates share the CenterPosition rule, so they are always
				// editable or read-only together.
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.CenterPosition);
			}
		}

		public bool IsCenterPointSecondValueReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.CenterPosition);
			}
		}

		public bool IsConstructionKindReadOnly
		{
			get
			{
				return this.isConstructionKindReadOnly;
			}
			set
			{
				// Notifies only on an actual change, so re-setting the same flag raises nothing.
				if (!object.Equals(this.isConstructionKindReadOnly, value))
				{
					this.isConstructionKindReadOnly = value;
					NotifyOfPropertyChange("IsConstructionKindReadOnly");
				}
			}
		}

		/// <summary>
		/// Like the other Is*ReadOnly properties, this keeps no stored flag. It is recomputed on
		/// each read from the segment kind and construction kind, so it follows any change to
		/// either kind.
		/// </summary>
		public bool IsDeltaAzimuthReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.DeltaAzimuth);
			}
		}

		public bool IsDirectionKindReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.DirectionKind);
			}
		}

		/// <summary>
		/// Computed like the others, but the EndAzimuth setter does not consult it.
		/// </summary>
		public bool IsEndAzimuthReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.EndAzimuth);
			}
		}

		/// <summary>
		/// Governs edits to the stored end chainage. The getter can still show a value derived from
		/// the start chainage.
		/// </summary>
		public bool IsEndChainageReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.EndChainage);
			}
		}

		public bool IsEndFirstValueReadOnly
		{
			get
			{
				// Both end coordinates share the EndPosition rule, so they become editable or
				// read-only together.
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.EndPosition);
			}
		}

		public bool IsEndSecondValueReadOnly
		{
			get
			{
				return !HorizontalAlignmentSegmentBuilder.IsApplicable(HorizontalAlignmentSegmentKind, ConstructionKind, ApplicableHorizontalConstructionComponents.EndPosition);
			}
		}
	}
}
