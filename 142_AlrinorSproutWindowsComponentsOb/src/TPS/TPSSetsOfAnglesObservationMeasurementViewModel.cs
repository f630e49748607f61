/*
 * Shows one face measurement of a sets-of-angles observation as a grid row, with its residuals
 * against the reduced angles and distance held by the base grid view model. Update recomputes
 * every cached field from Measurement, and the property getters only return those cached values.
 * The constructor calls Update directly, and OnReplaceDomainObject stores the new observation and
 * then calls Update. Measurement must therefore be assigned before either path runs.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
	internal sealed class TPSSetsOfAnglesObservationMeasurementViewModel : TPSSetsOfAnglesObservationGridViewModel
	{
		private double angleRight;

		private double azimuth;

		/// <summary>
		/// Rebuilt by each Update, so an object reference is created only when ERef is first read
		/// after that update.
		/// </summary>
		private FastLazy<IObjectReference> objectReference;

		private double heightDifference;

		private double horizontalAngle;

		private double horizontalAngleResidual;

		private double horizontalDistance;

		private string setNumber;

		private double slopeDistance;

		private double slopeDistanceResidual;

		private double verticalAngle;

		private double verticalAngleResidual;

		private double verticalDistance;

		private ITPSMeasurement measurement;

		public override double AngleRight
		{
			get
			{
				return angleRight;
			}
		}

		public override double Azimuth
		{
			get
			{
				return azimuth;
			}
		}

		public override IObjectReference ERef
		{
			get
			{
				return objectReference.Value;
			}
		}

		public override double HeightDifference
		{
			get
			{
				return heightDifference;
			}
		}

		public override double HorizontalAngle
		{
			get
			{
				return horizontalAngle;
			}
		}

		public override double HorizontalAngleResidual
		{
			get
			{
				return horizontalAngleResidual;
			}
		}

		public override double HorizontalDistance
		{
			get
			{
				return horizontalDistance;
			}
		}

		public override string Id
		{
			get
			{
				// A row without a measurement reports an empty Id instead of failing.
				if (Measurement == null)
				{
					return string.Empty;
				}
				return (string)Measurement.Id();
			}
		}

		public ITPSMeasurement Measurement
		{
			get
			{
				return measurement;
			}
			private set
			{
				measurement = value;
			}
		}

		public override string SetNumber
		{
			get
			{
				return setNumber;
			}
		}

		public override double SlopeDistance
		{
			get
			{
				return slopeDistance;
			}
		}

		public override double SlopeDistanceResidual
		{
			get
			{
				return slopeDistanceResidual;
			}
		}

		public override double VerticalAngle
		{
			get
			{
				return verticalAngle;
			}
		}

		public override double VerticalAngleResidual
		{
			get
			{
				return verticalAngleResidual;
			}
		}

		public override double VerticalDistance
		{
			get
			{
				return verticalDistance;
			}
		}

		internal TPSSetsOfAnglesObservationMeasurementViewModel(DomainItemViewModelContext context, ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, EntityRepresentation representation, ITPSMeasurement measurement, int setNumber, double horizontalAngleReduction, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance)
			: base(context, tpsSetsOfAnglesObservation, representation, setNumber, horizontalAngleReduction, reducedHorizontalAngle, reducedVerticalAngle, reducedSlopeDistance)
		{
			// Measurement is assigned first because Update reads it at once.
			Measurement = measurement;
			Update();
		}

		public void UpdateSetsOfAnglesObservation(TPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, EntityRepresentation representation, ITPSMeasurement measurement, int setNr, double horizontalAngleReduction, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance)
		{
			base.UpdateSetsOfAnglesObservation(tpsSetsOfAnglesObservation, representation, setNr, horizontalAngleReduction, reducedHorizontalAngle, reducedVerticalAngle, reducedSlopeDistance);
			// Measurement is set before ReplaceDomainObject so that a refresh triggered from there
			// reads the new measurement and not the old one.
			Measurement = measurement;
			ReplaceDomainObject(tpsSetsOfAnglesObservation, representation);
		}

		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			base.OnReplaceDomainObject(oldObject, newObject);
			// The cast throws if the new object is not a sets-of-angles observation. It runs
			// before Update, which compares Measurement with the observation's FaceOne and
			// FaceTwo.
			base.SetsOfAnglesObservation = (ITPSSetsOfAnglesObservation)newObject;
			Update();
		}

		private void Update()
		{
			// The factory yields null whenever Measurement is not a concrete TPSMeasurement, and
			// that includes a null measurement.
			objectReference = new FastLazy<IObjectReference>(() => Measurement is TPSMeasurement tpsMeasurement ? (IObjectReference)ObjectReference.Create(tpsMeasurement) : null);
			// Without a measurement every numeric field becomes NaN and the face label becomes
			// empty, so the row shows no stale values from an earlier measurement.
			if (Measurement == null)
			{
				angleRight = double.NaN;
				azimuth = double.NaN;
				heightDifference = double.NaN;
				horizontalAngle = double.NaN;
				horizontalDistance = double.NaN;
				horizontalAngleResidual = double.NaN;
				setNumber = string.Empty;
				slopeDistance = double.NaN;
				slopeDistanceResidual = double.NaN;
				verticalAngle = double.NaN;
				verticalAngleResidual = double.NaN;
				verticalDistance = double.NaN;
				return;
			}
			angleRight = Measurement.AngleRight();
			azimuth = Measurement.Azimuth();
			heightDifference = Measurement.HeightDifference();
			horizontalAngle = Measurement.HorizontalAngle;
			horizontalDistance = Measurement.HorizontalDistance;
			// A face-two angle is first converted to its face-one equivalent, so it can be
			// compared with the reduced angle, which is on face one. The residual keeps its sign.
			if (Measurement.IsFace2())
			{
				horizontalAngleResidual = Angle.RelativeDifferenceWithSign(base.ReducedHorizontalAngle, Numerics.HorizontalAngleToFaceOne(horizontalAngle));
			}
			else
			{
				horizontalAngleResidual = Angle.RelativeDifferenceWithSign(ReducedHorizontalAngle, horizontalAngle);
			}
			if (base.SetsOfAnglesObservation != null)
			{
				// Both checks run one after the other, so a measurement identical to both faces is
				// labelled as face two.
				if (Measurement.IsIdentical(base.SetsOfAnglesObservation.FaceOne))
				{
					setNumber = Alrinor.Sprout.Dom.Properties.Resources.FaceKind_One;
				}
				if (Measurement.IsIdentical(base.SetsOfAnglesObservation.FaceTwo))
				{
					setNumber = Alrinor.Sprout.Dom.Properties.Resources.FaceKind_Two;
				}
				// The face label also serves as the row's sort key, which puts face one and face
				// two rows in a stable order.
				Sorting = setNumber;
			}
			else
			{
				// With no observation to compare against, the label is cleared and Sorting keeps
				// its previous value.
				setNumber = string.Empty;
			}
			slopeDistance = Measurement.SlopeDistance;
			// The result is measured minus reduced. For example, a slope distance of 100.004
			// against a reduced 100.000 gives +0.004.
			slopeDistanceResidual = slopeDistance - ReducedSlopeDistance;
			verticalAngle = Measurement.VerticalAngle;
			// The same face-two conversion is applied to the vertical angle before its residual is
			// taken.
			if (Measurement.IsFace2())
			{
				verticalAngleResidual = Angle.RelativeDifferenceWithSign(ReducedVerticalAngle, Numerics.VerticalAngleToFaceOne(verticalAngle));
			}
			else
			{
				verticalAngleResidual = Angle.RelativeDifferenceWithSign(ReducedVerticalAngle, verticalAngle);
			}
			verticalDistance = Measurement.VerticalDistance;
		}
	}
}
