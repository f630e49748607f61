/*
 * Presents one total-station measurement as a grid row by copying its distances, angles, target,
 * correction, offset and setup details into bindable properties. SetMeasurement drives everything:
 * it calls Reset to restore placeholders and then fills values from the measurement, so
 * construction and replacement of the domain object both rebuild the row from scratch. Translated
 * texts and the target position are wrapped in FastLazy and built on first read. Residuals start
 * as NaN, are set from outside through their setters, and are cleared again when the row is
 * deactivated or its reduced-measurement flag changes.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	[ForceMultiContextMenu]
	public class TPSMeasurementGridViewModel : MeasurementGridViewModel
	{
		#region private fields

		/// <summary>
		/// Lazily translated display text; Reset and SetMeasurement replace these fields, so
		/// translation happens only when a value is read.
		/// </summary>
		FastLazy<String> atrMode;
		DateTime dateTime;
		FastLazy<String> edmMode;
		/// <summary>
		/// Stays null until SetMeasurement finds a target technical point; while it is null, the
		/// three ordinate getters return NaN.
		/// </summary>
		FastLazy<ExtendedPosition> extendedPosition;
		FastLazy<String> faceKind;
		/// <summary>
		/// Backs IsActive; it starts true, and assigning null to IsActive turns it false.
		/// </summary>
		Boolean isActive;
		Boolean isBacksight;
		Boolean isEnabled;
		/// <summary>
		/// Residuals use NaN to mean not computed. Each one pairs with a nullable tolerance flag,
		/// which stays null until something assigns it.
		/// </summary>
		Double resHz;
		Boolean? resHzIsInTolerance;
		Double resSd;
		Boolean? resSdIsInTolerance;
		Double resV;
		Boolean? resVIsInTolerance;
		FastLazy<String> targetPointRole;

		#endregion private fields

		#region constructors

		/// <summary>
		/// Builds a foresight row by delegating to the protected constructor with isBacksight
		/// false.
		/// </summary>
		public TPSMeasurementGridViewModel(DomainItemViewModelContext context, ITPSMeasurement tpsMeasurement)
			: this(context, tpsMeasurement, false)
		{
		}

		public TPSMeasurementGridViewModel(DomainItemViewModelContext context, ITPSMeasurement tpsMeasurement, EntityRepresentation representation)
			: base(context, (IDomainObject)tpsMeasurement, representation, null, DateTime.MinValue)
		{
			// The sorting fields are readonly, so every constructor must assign them itself before
			// Initialize runs.
			setupSorting = new FastLazy<IComparable>(CreateSetupSorting);
			targetSorting = new FastLazy<IComparable>(CreateTargetSorting);
			Initialize(tpsMeasurement, false);
		}

		/// <summary>
		/// Lets derived rows choose backsight or foresight at construction.
		/// </summary>
		protected TPSMeasurementGridViewModel(DomainItemViewModelContext context, ITPSMeasurement tpsMeasurement, bool isBacksight)
			: base(context, (IDomainObject)tpsMeasurement)
		{
			setupSorting = new FastLazy<IComparable>(CreateSetupSorting);
			targetSorting = new FastLazy<IComparable>(CreateTargetSorting);
			Initialize(tpsMeasurement, isBacksight);
		}

		/// <summary>
		/// A new row is active and enabled, with no residuals computed yet.
		/// </summary>
		private void Initialize(ITPSMeasurement tpsMeasurement, bool backsight)
		{
			isBacksight = backsight;
			isActive = true;
			isEnabled = true;
			resHz = resSd = resV = Double.NaN;
			// SetMeasurement runs Reset first, so every display field starts from its placeholder
			// before values are copied in.
			SetMeasurement(tpsMeasurement);
			// The default order is the natural order of Name, then measurement time.
			SetSorting<TPSMeasurementGridViewModel>(CompareTo);
		}

		#endregion constructors

		#region public properties

		public Double AbsDistanceAccuracy { get; private set; }

		public Double AngleRight { get; private set; }

		public Double AtmosphericPPM { get; private set; }

		public String AtrMode => atrMode.Value;

		public Double Azimuth { get; private set; }

		public String DataSourceName { get; private set; }

		public override DateTime DateTime => dateTime;

		public String EdmMode => edmMode.Value;

		public virtual String FaceKind => faceKind.Value;

		public Double FirstOrdinate
		{
			get
			{
				// workaround for the scenario where we try to access FirstOrdinate to early.
				if (extendedPosition is not null) return extendedPosition.Value.FirstValue;
				return Double.NaN;
			}
		}

		public Double GeometricPPM { get; private set; }

		public Double HeightDifference { get; private set; }

		public Double HorizontalAngle { get; private set; }

		public Double HorizontalDistance { get; private set; }

		/// <summary>
		/// A null value counts as false. Deactivating the row clears its residuals, and
		/// reactivating it leaves them NaN until they are set again.
		/// </summary>
		public virtual Boolean? IsActive
		{
			get => isActive;
			set
			{
				var newValue = false;
				if (value.HasValue) newValue = value.Value;
				if (newValue != isActive)
				{
					isActive = newValue;

					// Clear residuals for deactivated observations
					if (!isActive) ClearResiduals();

					NotifyOfPropertyChange(nameof(IsActive));
				}
			}
		}

		// BEGIN MOD A010
		public virtual Boolean? IsActiveTraverse
		{
			// Active means the DisabledReducedMeasurement flag is absent, so this state lives on
			// the domain object rather than in the row.
			get => !Measurement.IsDisabledReducedMeasurement();
			set
			{
				if (value is null)
				{
					return;
				}

				// Holds the current active state; if it equals value, there is nothing to change.
				var isDisabledReducedMeasurement = !Measurement.IsDisabledReducedMeasurement();

				if (value == isDisabledReducedMeasurement)
				{
					return;
				}

				// Going from active to inactive sets the flag, and the opposite direction clears
				// it. Example: the flag is absent and value is false, so the flag is set and the
				// getter now returns false.
				if (isDisabledReducedMeasurement)
				{
					Measurement.MeasurementFlags |= MeasurementFlags.DisabledReducedMeasurement;
				}
				else
				{
					Measurement.MeasurementFlags &= ~MeasurementFlags.DisabledReducedMeasurement;
				}

				// Clear residuals which will be added at next calculation
				ClearResiduals();

				NotifyOfPropertyChange(nameof(IsActiveTraverse));
			}
		}
		// END MOD A010

		public Boolean IsBacksight
		{
			get => isBacksight;
			set
			{
				// Raising IsForesight as well keeps bindings to the derived property current.
				if (value.Equals(isBacksight))
				{
					return;
				}

				isBacksight = value;
				NotifyOfPropertyChange(nameof(IsBacksight));
				NotifyOfPropertyChange(nameof(IsForesight));
			}
		}

		public Boolean IsEnabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				NotifyOfPropertyChange(nameof(IsEnabled));
			}
		}

		public Boolean IsForesight
		{
			get => !IsBacksight;
			// Writes through IsBacksight so that both change notifications come from one place.
			set => IsBacksight = !value;
		}

		// BEGIN MOD A010
		public virtual Boolean IsUsedInReducedMeasurementApplication { get; set; }
		// END MOD A010

		public ITPSMeasurement Measurement { get; private set; }

		public Double OffsetLength { get; private set; }

		public Double OffsetRight { get; private set; }

		public Double OffsetUp { get; private set; }

		public Double ReflectorHeight { get; private set; }

		public String ReflectorName { get; private set; }

		public Double RelDistanceAccuracy { get; private set; }

		/// <summary>
		/// The residual setters raise a notification on every assignment, even when the value is
		/// unchanged.
		/// </summary>
		public Double ResHz
		{
			get => resHz;
			set
			{
				resHz = value;
				NotifyOfPropertyChange(nameof(ResHz));
			}
		}

		public Boolean? ResHzIsInTolerance
		{
			get => resHzIsInTolerance;
			set
			{
				resHzIsInTolerance = value;
				NotifyOfPropertyChange(nameof(ResHzIsInTolerance));
			}
		}

		public Double ResSd
		{
			get => resSd;
			set
			{
				resSd = value;
				NotifyOfPropertyChange(nameof(ResSd));
			}
		}

		public Boolean? ResSdIsInTolerance
		{
			get => resSdIsInTolerance;
			set
			{
				resSdIsInTolerance = value;
				NotifyOfPropertyChange(nameof(ResSdIsInTolerance));
			}
		}

		public Double ResV
		{
			get => resV;
			set
			{
				resV = value;
				NotifyOfPropertyChange(nameof(ResV));
			}
		}

		public Boolean? ResVIsInTolerance
		{
			get => resVIsInTolerance;
			set
			{
				resVIsInTolerance = value;
				NotifyOfPropertyChange(nameof(ResVIsInTolerance));
			}
		}

		public Double SecondOrdinate
		{
			get
			{
				if (extendedPosition is not null) return extendedPosition.Value.SecondValue;
				return Double.NaN;
			}
		}

		public String SetupImageKey { get; set; }

		public String SetupName { get; set; }

		public IComparable SetupSorting => setupSorting.Value;

		public Double SlopeDistance { get; private set; }

		public Double TargetCentringError { get; private set; }

		public Double TargetHeightError { get; private set; }

		public virtual String TargetPointId { get; private set; }

		public String TargetPointRole => targetPointRole.Value;

		public IComparable TargetSorting => targetSorting.Value;

		public Double ThirdOrdinate
		{
			get
			{
				if (extendedPosition is not null) return extendedPosition.Value.ThirdValue;
				return Double.NaN;
			}
		}

		/// <summary>
		/// Always the inverse of IsUsedInReducedMeasurementApplication, which raises no
		/// notification when it is set.
		/// </summary>
		public virtual Boolean UseIsActive => !IsUsedInReducedMeasurementApplication;

		public Double VerticalAngle { get; private set; }

		public Double VerticalDistance { get; private set; }

		#endregion public properties

		#region public methods

		/// <summary>
		/// Swaps in a new measurement, together with its representation, through the base
		/// ReplaceDomainObject.
		/// </summary>
		public void UpdateMeasurement(TPSMeasurement tpsMeasurement, EntityRepresentation representation)
		{
			ReplaceDomainObject(tpsMeasurement, representation);
		}

		#endregion public methods

		#region protected methods

		/// <summary>
		/// Goes through the setters so that each residual raises its own change notification.
		/// </summary>
		protected void ClearResiduals()
		{
			ResSd = Double.NaN;
			ResV = Double.NaN;
			ResHz = Double.NaN;
		}

		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			// Copies the new measurement's values before the base handling runs; the cast throws
			// if the new object is not a TPS measurement.
			SetMeasurement((ITPSMeasurement)newObject);
			base.OnReplaceDomainObject(oldObject, newObject);
		}

		protected override void Reset()
		{
			// Restores placeholders: dashes or empty text for missing strings and NaN for missing
			// numbers. A measurement without a target, offset or instrument data therefore shows
			// blanks instead of values left over from an earlier measurement.
			DataSourceName = String.Empty;
			dateTime = DateTime.MinValue;

			SetupImageKey = Properties.Resources.AppImageSetup;
			SetupName = String.Empty;

			faceKind = FastLazy.Dash;
			atrMode = FastLazy.Dash;
			edmMode = FastLazy.Dash;
			targetPointRole = FastLazy.Empty;

			TargetPointId = String.Empty;
			ReflectorName = Properties.Resources.Dash;

			HorizontalDistance = Double.NaN;
			SlopeDistance = Double.NaN;
			VerticalDistance = Double.NaN;
			HeightDifference = Double.NaN;

			VerticalAngle = Double.NaN;
			HorizontalAngle = Double.NaN;
			Azimuth = Double.NaN;
			AngleRight = Double.NaN;

			ReflectorHeight = Double.NaN;
			OffsetRight = Double.NaN;
			OffsetUp = Double.NaN;
			OffsetLength = Double.NaN;

			TargetCentringError = Double.NaN;
			TargetHeightError = Double.NaN;
			AbsDistanceAccuracy = Double.NaN;
			RelDistanceAccuracy = Double.NaN;

			// The PPM corrections default to 0 rather than NaN, so a measurement without a
			// correction shows zero.
			AtmosphericPPM = 0;
			GeometricPPM = 0;

			// Null makes FirstOrdinate, SecondOrdinate and ThirdOrdinate return NaN.
			extendedPosition = null;

			base.Reset();
		}

		#endregion protected methods

		#region private methods

		private int CompareBySetup(TPSMeasurementGridViewModel other)
		{
			// Compares setup names with the natural string comparer; this backs SetupSorting.
			return NaturalStringComparer.DefaultInstance.Compare(SetupName, other.SetupName);
		}

		private int CompareByTarget(TPSMeasurementGridViewModel other)
		{
			// Compares target point ids the same way; this backs TargetSorting.
			return NaturalStringComparer.DefaultInstance.Compare(TargetPointId, other.TargetPointId);
		}

		private int CompareTo(TPSMeasurementGridViewModel other)
		{
			// Tie-break example: two rows with equal names are ordered by measurement time,
			// earlier first.
			var result = NaturalStringComparer.DefaultInstance.Compare(Name, other.Name);
			if (result == 0)
				return Measurement.DateTime.CompareTo(other.Measurement.DateTime);
			return result;
		}

		private void SetMeasurement(Alrinor.Sprout.Dom.Tps.ITPSMeasurement newTPSMeasurement)
		{
			// Reset runs before the null check, so assigning null leaves a row of placeholders
			// with a null Measurement.
			Reset();

			Measurement = newTPSMeasurement;

			if (Measurement is null)
			{
				return;
			}

			SetData((IDomainObject)Measurement);

			dateTime = Measurement.DateTime;

			// Accuracies and the face, ATR and EDM texts exist only on instrument measurements;
			// other kinds keep the placeholders from Reset.
			var tpsInstrumentMeasurement = Measurement as TPSInstrumentMeasurement;
			if (tpsInstrumentMeasurement is not null)
			{
				AbsDistanceAccuracy = tpsInstrumentMeasurement.AbsDistanceAccuracy;
				RelDistanceAccuracy = tpsInstrumentMeasurement.RelDistanceAccuracy;

				// Translated on first read; the Undefined or Unknown values show a dash.
				faceKind = new FastLazy<string>(() => tpsInstrumentMeasurement.FaceKind != Alrinor.Sprout.Dom.Tps.FaceKind.Undefined
					   ? EnumTranslationProvider.GetTranslation(tpsInstrumentMeasurement.FaceKind)
					   : Properties.Resources.Dash);
				atrMode = new FastLazy<string>(() => tpsInstrumentMeasurement.ATRMode != ATRMode.Unknown
					   ? EnumTranslationProvider.GetTranslation(tpsInstrumentMeasurement.ATRMode)
					   : Properties.Resources.Dash);
				edmMode = new FastLazy<string>(() => tpsInstrumentMeasurement.EDMMode != EDMMode.Unknown
					   ? EnumTranslationProvider.GetTranslation(tpsInstrumentMeasurement.EDMMode)
					   : Properties.Resources.Dash);
			}

			HorizontalDistance = newTPSMeasurement.HorizontalDistance;
			SlopeDistance = newTPSMeasurement.SlopeDistance;

			VerticalAngle = Measurement.VerticalAngle;
			AngleRight = Measurement.AngleRight();
			Azimuth = Measurement.Azimuth();
			VerticalDistance = newTPSMeasurement.VerticalDistance;
			HorizontalAngle = Measurement.HorizontalAngle;
			HeightDifference = Measurement.HeightDifference();

			// Reflector height, reflector name and target point all come from the target; a
			// missing reflector keeps the dash name.
			var target = Measurement.Target;
			if (target is not null)
			{
				ReflectorHeight = target.ReflectorHeight();
				var reflector = target.Reflector();
				if (reflector is not null)
				{
					ReflectorName = TPSReflectorViewModel.GetDisplayName(reflector.Name);
				}

				var targetTechnicalPoint = Alrinor.Sprout.Dom.MeasurementExtensions.TargetTechnicalPoint(Measurement);
				if (targetTechnicalPoint is not null)
				{
					// The perspective is read inside the lambda, so the position uses the document
					// perspective at first access, not at this point.
					extendedPosition =
						 new FastLazy<ExtendedPosition>(() => new ExtendedPosition(targetTechnicalPoint, Context.DocumentContext.Perspective));
					targetPointRole = EnumTranslationProvider.GetLazyTranslation(targetTechnicalPoint.PointRole);
					TargetPointId = targetTechnicalPoint.PointId();
				}
			}

			var correction = Measurement.Correction;
			if (correction is not null)
			{
				AtmosphericPPM = correction.AtmosphericPPM;
				GeometricPPM = correction.GeometricPPM;
			}

			var offset = Measurement.Offset;

			if (offset is not null)
			{
				OffsetRight = offset.Right;
				OffsetUp = offset.Up;
				OffsetLength = offset.Length;
			}
			TargetCentringError = Measurement.TargetCenteringPositionAccuracy;
			TargetHeightError = Measurement.TargetCenteringHeightAccuracy;

			// Setup name and image key come from the source's representation; without a source
			// they keep the empty name and the default setup image.
			if (Measurement.Source is not null)
			{
				var representation = (EntityRepresentation)Measurement.Source.Representation();
				SetupName = representation.Label;
				SetupImageKey = representation.ImageKey;
			}

			IDataSource dataSource = Measurement.DataSource();
			// A missing data source gives null, which replaces the empty string set by Reset.
			DataSourceName = dataSource?.Name;
		}

		/// <summary>
		/// Built lazily on the first read of SetupSorting or TargetSorting, from comparison
		/// delegates passed to CreateSorting.
		/// </summary>
		private readonly FastLazy<IComparable> setupSorting;
		private readonly FastLazy<IComparable> targetSorting;

		private IComparable CreateSetupSorting() => CreateSorting<TPSMeasurementGridViewModel>(CompareBySetup);

		private IComparable CreateTargetSorting() => CreateSorting<TPSMeasurementGridViewModel>(CompareByTarget);

		#endregion private methods
	}
}
