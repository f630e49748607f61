namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;

    public sealed partial class WizardPageSettingsViewModel
    {
        /// <summary>
        /// The face reading of a foresight observation that carries a distance (face one first), or null.
        /// </summary>
        private static ITPSMeasurement GetLenghtObservation(object tpsMeasureForesightObservation)
        {
            var observation = (ITPSMeasureForesightObservation)tpsMeasureForesightObservation;
            if (observation.FaceOne != null && observation.FaceOne.HasDistance())
            {
                return observation.FaceOne;
            }

            return observation.FaceTwo != null && observation.FaceTwo.HasDistance() ? observation.FaceTwo : null;
        }

        /// <summary>
        /// The face reading of a foresight observation that gives a height difference (a vertical angle and a distance,
        /// face one first), or null.
        /// </summary>
        private static ITPSMeasurement GetRelativeHeightObservation(object tpsMeasureForesightObservation)
        {
            var observation = (ITPSMeasureForesightObservation)tpsMeasureForesightObservation;
            if (observation.FaceOne != null && observation.FaceOne.HasVerticalAngle() && observation.FaceOne.HasDistance())
            {
                return observation.FaceOne;
            }

            return observation.FaceTwo != null && observation.FaceTwo.HasVerticalAngle() && observation.FaceTwo.HasDistance() ? observation.FaceTwo : null;
        }
    }
}
