using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    /// <summary>
    /// The constructors TPSTreeBuilder calls: a row of one face measurement of an observation, or of the observation itself
    /// (both faces reduced); the reduced angles and distance are the residuals' reference.
    /// </summary>
    internal sealed partial class ForesightObservationGridViewModel
    {
        public ForesightObservationGridViewModel(DomainItemViewModelContext context, TPSInstrumentSetup instrumentSetup, ITPSMeasurement measurement, ITPSMeasureForesightApplication application, ITPSMeasureForesightObservation observation, EntityRepresentation representation, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance, int targetIndex, int observationIndex)
            : this(context, instrumentSetup, measurement, ReferenceEquals(measurement, observation.FaceTwo) ? FaceKind.Two : FaceKind.One, application, observation, representation, reducedHorizontalAngle, reducedVerticalAngle, reducedSlopeDistance, targetIndex, observationIndex)
        {
        }

        public ForesightObservationGridViewModel(DomainItemViewModelContext context, TPSInstrumentSetup instrumentSetup, ITPSMeasureForesightApplication application, ITPSMeasureForesightObservation observation, EntityRepresentation representation, int setNumber, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance, int targetIndex, int observationIndex)
            : this(context, instrumentSetup, null, FaceKind.Undefined, application, observation, representation, reducedHorizontalAngle, reducedVerticalAngle, reducedSlopeDistance, targetIndex, observationIndex)
        {
        }

        private ForesightObservationGridViewModel(DomainItemViewModelContext context, TPSInstrumentSetup instrumentSetup, ITPSMeasurement measurement, FaceKind faceKind, ITPSMeasureForesightApplication application, ITPSMeasureForesightObservation observation, EntityRepresentation representation, double reducedHorizontalAngle, double reducedVerticalAngle, double reducedSlopeDistance, int targetIndex, int observationIndex)
            : base(context, (IDomainObject)(measurement ?? (object)observation), representation)
        {
            this.instrumentSetup = instrumentSetup ?? throw new ArgumentNullException(nameof(instrumentSetup));
            this.measurement = measurement;
            this.faceKind = faceKind;
            this.application = application;
            this.observation = observation;
            this.reducedHorizontalAngle = reducedHorizontalAngle;
            this.reducedVerticalAngle = reducedVerticalAngle;
            this.reducedSlopeDistance = reducedSlopeDistance;
            this.targetIndex = targetIndex;
            this.observationIndex = observationIndex;
            this.appIndex = instrumentSetup.MeasureForesightApplications.IndexOf(application);
            this.id = new FastLazy<string>(() => $"{((IMetadataProvider)instrumentSetup).Id()}:{this.appIndex}:{targetIndex}:{observationIndex}:{faceKind}");
            Update();
        }
    }
}
