/*
 * Works out the values one grid row shows for a foresight observation: azimuth, height difference,
 * angles, distances, face differences, and residuals against the reduced values held in the
 * fields. Update reads from a single face measurement if there is one, otherwise from a whole
 * observation reduced through TPSMeasureForesightNumerics, and otherwise sets every value to NaN.
 * It also picks, from faceKind, which lazy reference ERef resolves: face one, face two or the
 * whole observation. Each reference creator starts at the instrument setup and descends through
 * the application, foresight and observation indexes.
 */
using System;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    internal sealed partial class ForesightObservationGridViewModel : DomainItemViewModel
    {
        #region Fields

        /// <summary>
        /// appIndex, targetIndex and observationIndex locate this row inside the setup, as
        /// application, then foresight, then observation; the reference lambdas index with all
        /// three.
        /// </summary>
        private readonly int appIndex; private readonly ITPSMeasureForesightApplication application;
        private readonly FaceKind faceKind; private readonly FastLazy<string> id;
        private readonly TPSInstrumentSetup instrumentSetup;
        private readonly ITPSMeasurement measurement; private readonly ITPSMeasureForesightObservation observation;
        private readonly int observationIndex; private readonly double reducedHorizontalAngle;
        private readonly double reducedSlopeDistance; private readonly double reducedVerticalAngle;
        /// <summary>
        /// This field is not readonly because Update replaces it, and the new value sets what ERef
        /// resolves to.
        /// </summary>
        private readonly int targetIndex; private FastLazy<IObjectReference> objectReference;

        #endregion

        #region .Properties

        public double Azimuth { get; private set; }

        public override IObjectReference ERef => objectReference.Value;

        public double HeightDifference { get; private set; }

        public double HorizontalAngle { get; private set; }

        public double HorizontalAngleFaceDifference { get; private set; }

        public double HorizontalAngleResidual { get; private set; }

        public double HorizontalDistance { get; private set; }

        public override string Id => id.Value;

        public string SetNumber { get; }

        public double SlopeDistance { get; private set; }

        public double SlopeDistanceFaceDifference { get; private set; }

        public double SlopeDistanceResidual { get; private set; }

        /// <summary>
        /// Reads false when there is no observation, not only when the observation is inactive.
        /// </summary>
        [UsedImplicitly]
        public bool Use => observation?.IsActive ?? false;

        public double VerticalAngle { get; private set; }

        public double VerticalAngleFaceDifference { get; private set; }

        public double VerticalAngleResidual { get; private set; }

        #endregion

        #region .Functions

        private void Update()
        {
            var kind = faceKind;

            // Any face kind other than One or Two falls through to a reference to the whole
            // observation.
            if (kind == FaceKind.One)
                objectReference = new FastLazy<IObjectReference>(CreateFaceOneReference);
            else if (kind == FaceKind.Two)
                objectReference = new FastLazy<IObjectReference>(CreateFaceTwoReference);
            else
                objectReference = new FastLazy<IObjectReference>(CreateObservationReference);

            if (measurement != null)
            {
                Azimuth = measurement.Azimuth();
                HeightDifference = measurement.HeightDifference();
                HorizontalAngle = measurement.HorizontalAngle;
                HorizontalDistance = measurement.HorizontalDistance;
                SlopeDistance = measurement.SlopeDistance;
                VerticalAngle = measurement.VerticalAngle;

                // A face-one measurement is compared with the reduced values as it is, and each
                // residual is the signed difference from the reduced value to the measured one.
                if (!measurement.IsFace2())
                {
                    HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(reducedHorizontalAngle, HorizontalAngle);
                    VerticalAngleResidual = Angle.RelativeDifferenceWithSign(reducedVerticalAngle, VerticalAngle);
                    SlopeDistanceResidual = SlopeDistance - reducedSlopeDistance;
                    return;
                }

                // A face-two reading is converted to its face-one equivalent first, so the
                // residual compares the same face as the reduced angle; slope distance is the same
                // on both faces and needs no conversion.
                HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(reducedHorizontalAngle,
                    Numerics.HorizontalAngleToFaceOne(HorizontalAngle));

                VerticalAngleResidual = Angle.RelativeDifferenceWithSign(reducedVerticalAngle,
                    Numerics.VerticalAngleToFaceOne(VerticalAngle));

                SlopeDistanceResidual = SlopeDistance - reducedSlopeDistance;
            }
            else if (observation != null)
            {
                // The reduction mode comes from the application's face-kind parameter, not from
                // this row's faceKind.
                var observationKind = TPSMeasureForesightNumerics.ToObservationKind(application.Parameter.FaceKind);

                Azimuth = TPSMeasureForesightNumerics.Azimuth(observation, observationKind);
                HeightDifference = TPSMeasureForesightNumerics.ReduceHeightDifference(observation, observationKind);

                var reducedOrientation = application.ReducedOrientation;
                var horizontalClosureAngle = 0.0;

                // A NaN orientation means the application has none; the angle is then left
                // unoriented and its residual becomes NaN.
                if (!double.IsNaN(reducedOrientation))
                {
                    // The oriented angle is the reduced angle minus the orientation. The residual
                    // adds the orientation back so it is compared in the same frame as
                    // reducedHorizontalAngle. With a reduced angle of 10 and an orientation of 3,
                    // HorizontalAngle is 7 and the residual compares against 7 + 3 = 10.
                    HorizontalAngle = Angle.Subtract(
                        TPSMeasureForesightNumerics.ReduceHorizontalAngle(observation, observationKind,
                            out horizontalClosureAngle), reducedOrientation);
                    HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(reducedHorizontalAngle,
                        Angle.Add(HorizontalAngle, reducedOrientation));
                }
                else
                {
                    HorizontalAngle = TPSMeasureForesightNumerics.ReduceHorizontalAngle(observation, observationKind,
                        out horizontalClosureAngle);
                    HorizontalAngleResidual = double.NaN;
                }

                // The reduction returns a signed closure between faces; only its size is kept as
                // the face difference.
                HorizontalAngleFaceDifference = System.Math.Abs(horizontalClosureAngle);

                var horizontalDistanceDifference = 0.0;
                HorizontalDistance = TPSMeasureForesightNumerics.ReduceHorizontalDistance(observation, observationKind,
                    out horizontalDistanceDifference);

                var slopeDistanceDifference = 0.0;
                SlopeDistance = TPSMeasureForesightNumerics.ReduceSlopeDistance(observation, observationKind,
                    out slopeDistanceDifference);

                SlopeDistanceFaceDifference = System.Math.Abs(slopeDistanceDifference);
                // The residual is measured minus reduced, so 100.004 against 100.000 gives +0.004.
                SlopeDistanceResidual = SlopeDistance - reducedSlopeDistance;

                var verticalAngleDifference = 0.0;
                VerticalAngle = TPSMeasureForesightNumerics.ReduceVerticalAngle(observation, observationKind,
                    out verticalAngleDifference);

                VerticalAngleFaceDifference = System.Math.Abs(verticalAngleDifference);
                // Vertical angles need no orientation, so the residual uses the reduced vertical
                // angle directly.
                VerticalAngleResidual =
                    Angle.RelativeDifferenceWithSign(reducedVerticalAngle, VerticalAngle);
            }
            else
            {
                // With neither a measurement nor an observation, every value is NaN to mark it as
                // absent.
                Azimuth = double.NaN;
                HeightDifference = double.NaN;
                HorizontalAngle = double.NaN;
                HorizontalAngleFaceDifference = double.NaN;
                HorizontalAngleResidual = double.NaN;
                HorizontalDistance = double.NaN;
                SlopeDistance = double.NaN;
                SlopeDistanceFaceDifference = double.NaN;
                SlopeDistanceResidual = double.NaN;
                VerticalAngle = double.NaN;
                VerticalAngleFaceDifference = double.NaN;
                VerticalAngleResidual = double.NaN;
            }
        }

        private IObjectReference CreateFaceOneReference()
        {
            // The lambda walks from the setup through the three captured indexes to the
            // observation's face-one measurement.
            return ObjectReference.Create<TPSInstrumentSetup, ITPSMeasurement>(this.instrumentSetup,
                instrumentSetup => instrumentSetup.MeasureForesightApplications[appIndex]
                    .Foresights[targetIndex]
                    .Observations[observationIndex]
                    .FaceOne);
        }

        private IObjectReference CreateFaceTwoReference()
        {
            // This matches the face-one path except that it ends at the observation's FaceTwo.
            return ObjectReference.Create<TPSInstrumentSetup, ITPSMeasurement>(this.instrumentSetup,
                instrumentSetup => instrumentSetup.MeasureForesightApplications[appIndex]
                    .Foresights[targetIndex]
                    .Observations[observationIndex]
                    .FaceTwo);
        }

        private IObjectReference CreateObservationReference()
        {
            // This path stops at the observation itself, so the reference targets the whole
            // observation and not either face.
            return ObjectReference.Create<TPSInstrumentSetup, ITPSMeasureForesightObservation>(this.instrumentSetup,
                instrumentSetup => instrumentSetup.MeasureForesightApplications[appIndex]
                    .Foresights[targetIndex]
                    .Observations[observationIndex]);
        }

        #endregion
    }
}
