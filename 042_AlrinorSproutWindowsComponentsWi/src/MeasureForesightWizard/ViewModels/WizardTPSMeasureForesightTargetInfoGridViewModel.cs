using System;
using System.Linq;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    /// <summary>
    ///     Represents the view model that serves as the model for the Target Information Grid
    /// </summary>
    public partial class WizardTPSMeasureForesightTargetInfoGridViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        ///     The DocumentContext that is provided to us for display purposes.
        /// </summary>
        private readonly IDocumentContext documentContext;
        /// <summary>
        /// When this is NaN, no orientation is applied and the reduced horizontal angle is shown as
        /// measured.
        /// </summary>
        private readonly double reducedOrientation;
        /// <summary>
        /// This is the target whose reduced measurement feeds every value shown in this grid row.
        /// It may be null.
        /// </summary>
        private ITPSMeasureForesightTarget tpsMeasureForesightTarget;
        private ExtendedPosition extendedPosition;
        private double horizontalAngle;
        private int sets;
        private double slopeDistance;
        private double verticalAngle;
        private double horizontalDistance;
        private double sdHorizontalAngle;
        private double sdHorizontalDistance;
        private double sdSlopeDistance;
        private double sdVerticalAngle;

        #endregion Fields

        #region Public Properties
        /// <summary>
        ///     Gets the horizontal angle of the target in <see cref="Angle" />
        /// </summary>
        public double HorizontalAngle
        {
            get { return horizontalAngle; }

            private set { horizontalAngle = value; }
        }

        /// <summary>
        ///     Gets the number of active observations of the target.
        /// </summary>
        public int Sets
        {
            get { return sets; }

            private set { sets = value; }
        }

        /// <summary>
        ///     Gets the slope distance of the target in meter.
        /// </summary>
        public double SlopeDistance
        {
            get { return slopeDistance; }

            private set { slopeDistance = value; }
        }

        /// <summary>
        ///     Gets the vertical angle of the target in <see cref="Angle" />
        /// </summary>
        public double VerticalAngle
        {
            get { return verticalAngle; }

            private set { verticalAngle = value; }
        }

        /// <summary>
        ///     Gets the first ordinate of the target in meter.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // The field is copied to a local so that the null check and the read use the same
                // reference, even if the field is replaced in between. A missing position shows as
                // NaN.
                ExtendedPosition temp = extendedPosition;
                return temp == null ? double.NaN : temp.FirstValue;
            }
        }

        /// <summary>
        ///     Gets the horizontal distance of the target in meter.
        /// </summary>
        public double HorizontalDistance
        {
            get { return horizontalDistance; }

            private set { horizontalDistance = value; }
        }

        /// <summary>
        ///     Gets the second ordinate of the target in meter.
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                // The field is copied to a local so that the null check and the read see the same
                // reference. A missing position yields NaN.
                ExtendedPosition temp = extendedPosition;
                return temp == null ? double.NaN : temp.SecondValue;
            }
        }

        /// <summary>
        ///     Gets the standard deviation of the horizontal angle.
        /// </summary>
        public double SdHorizontalAngle
        {
            get { return sdHorizontalAngle; }

            private set { sdHorizontalAngle = value; }
        }

        /// <summary>
        ///     Gets the standard deviation of the horizontal distance.
        /// </summary>
        public double SdHorizontalDistance
        {
            get { return sdHorizontalDistance; }

            private set { sdHorizontalDistance = value; }
        }

        /// <summary>
        ///     Gets the standard deviation of the slope distance.
        /// </summary>
        public double SdSlopeDistance
        {
            get { return sdSlopeDistance; }

            private set { sdSlopeDistance = value; }
        }

        /// <summary>
        ///     Gets the standard deviation of the vertical angle.
        /// </summary>
        public double SdVerticalAngle
        {
            get { return sdVerticalAngle; }

            private set { sdVerticalAngle = value; }
        }

        /// <summary>
        ///     Gets the third ordinate of the target in meter.
        /// </summary>
        public double ThirdOrdinate
        {
            get
            {
                // The field is copied to a local so that the null check and the read see the same
                // reference. A missing position yields NaN.
                ExtendedPosition temp = extendedPosition;
                return temp == null ? double.NaN : temp.ThirdValue;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Stores the target and refreshes all displayed values from its reduced measurement. A
        /// null target, or one with no reduced measurement, blanks the angles, distances,
        /// deviations and ordinates to NaN.
        /// </summary>
        private void SetTPSMeasureForesightTarget(ITPSMeasureForesightTarget newTPSMeasureForesightTarget)
        {
            tpsMeasureForesightTarget = newTPSMeasureForesightTarget;
            ITPSMeasureForesightTarget temp = tpsMeasureForesightTarget;
            // A null target and a target with no reduced measurement are both handled here, and
            // both lead to the NaN branch below.
            object anyReducedMeasurement = temp == null ? null : temp.Reduced;
            if (anyReducedMeasurement != null)
            {
                // The cast assumes that Reduced on this target is always an
                // ITPSReducedMeasurement. Any other type throws InvalidCastException.
                ITPSReducedMeasurement reduced = (ITPSReducedMeasurement)temp.Reduced;

                // The horizontal angle is made relative to the reduced orientation through
                // Angle.Subtract, so the grid shows the direction from the orientation rather than
                // the raw circle reading.
                HorizontalAngle = !double.IsNaN(reducedOrientation)
                    ? Angle.Subtract(reduced.HorizontalAngle, reducedOrientation)
                    : reduced.HorizontalAngle;
                HorizontalDistance = reduced.HorizontalDistance;
                SlopeDistance = reduced.SlopeDistance;
                VerticalAngle = reduced.VerticalAngle;

                SdHorizontalAngle = reduced.SdHorizontalAngle;
                SdHorizontalDistance = reduced.SdHorizontalDistance;
                SdSlopeDistance = reduced.SdSlopeDistance;
                SdVerticalAngle = reduced.SdVerticalAngle;
                // Coordinates are built from the target's technical point and expressed in the
                // document's current perspective, so the ordinates follow that perspective.
                extendedPosition = new ExtendedPosition(MeasurementExtensions.TargetTechnicalPoint(reduced), documentContext.Perspective);
                // Only active observations are counted, so deactivated sets do not raise the shown
                // number.
                Sets = temp.Observations.Count(o => o.IsActive);
            }
            else
            {
                HorizontalAngle = double.NaN;

                HorizontalDistance = double.NaN;
                SlopeDistance = double.NaN;
                VerticalAngle = double.NaN;

                SdHorizontalAngle = double.NaN;
                SdHorizontalDistance = double.NaN;
                SdSlopeDistance = double.NaN;
                SdVerticalAngle = double.NaN;

                // Clearing the position makes FirstOrdinate, SecondOrdinate and ThirdOrdinate all
                // return NaN.
                extendedPosition = null;
            }
        }
    }
}
