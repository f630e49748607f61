using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.HeavyDutyTableContracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
    /// <summary>
    /// I am the ViewModel for the TPS Measurements in the Objects Inspector.  I am associated with any TPSMeasurement
    /// of type Alrinor.Sprout.Dom.Tps.TPSSetsOfAngles
    /// </summary>
    internal class TPSSetsOfAnglesObservationMeasurementViewModel : TPSSetsOfAnglesObservationGridViewModel
    {
        #region Data members.
        /// <summary>
        /// I hold on to the Face Measurement
        /// </summary>
        private ITPSMeasurement faceMeasurement;

        /// <summary>
        /// Slope distance
        /// </summary>
        private DistanceControlViewModel slopeDistanceViewModel;

        /// <summary>
        /// Horizontal angle
        /// </summary>
        private AngleControlViewModel horizontalAngleViewModel;

        /// <summary>
        /// Vertical angle
        /// </summary>
        private AngleControlViewModel verticalAngleViewModel;

        /// <summary>
        /// Horizontal distance
        /// </summary>
        private DistanceControlViewModel horizontalDistanceViewModel;

        /// <summary>
        /// Vertical distance
        /// </summary>
        private DistanceControlViewModel verticalDistanceViewModel;

        /// <summary>
        /// Height Difference
        /// </summary>
        private DistanceControlViewModel heightDifferenceViewModel;

        /// <summary>
        /// The horizontal residual view model.
        /// </summary>
        private AngleControlViewModel horizontalResidualViewModel;

        /// <summary>
        /// The vertical residual view model.
        /// </summary>
        private AngleControlViewModel verticalResidualViewModel;

        #endregion

        #region TPSSetsOfAnglesObservationGridViewModel overrides
        /// <summary>
        /// Get the angle right
        /// </summary>
        public override double AngleRight
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Get to the angle right control.
        /// </summary>
        public override AngleControlViewModel AngleRightViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the azimuth
        /// </summary>
        public override double Azimuth
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Get to the azimuth control (this is not a child of me).
        /// </summary>
        public override AngleControlViewModel AzimuthViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the face measurement
        /// </summary>
        public ITPSMeasurement FaceMeasurement
        {
            // Plain field-backed property: the setter raises no change notification, so a binding
            // that has already read it will not see a later assignment.
            get
            {
                return this.faceMeasurement;
            }

            // Any value is accepted, including null, and replaces the earlier one; nothing else in
            // this class reads the field.
            set
            {
                this.faceMeasurement = value;
            }
        }

        /// <summary>
        /// Get the height difference
        /// </summary>
        public override double HeightDifference
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the height difference view model.
        /// </summary>
        /// <value>The height difference view model.</value>
        public override DistanceControlViewModel HeightDifferenceViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the horizontal angle
        /// </summary>
        public override double HorizontalAngle
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Get the horizontal residual.
        /// </summary>
        public override double HorizontalAngleResidual
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the horizontal angle view model.
        /// </summary>
        /// <value>The horizontal angle view model.</value>
        public override AngleControlViewModel HorizontalAngleViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the horizontal distance
        /// </summary>
        public override double HorizontalDistance
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the horizontal distance view model.
        /// </summary>
        /// <value>The horizontal distance view model.</value>
        public override DistanceControlViewModel HorizontalDistanceViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the id
        /// </summary>
        public override string Id
        {
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// Get the set number.
        /// </summary>
        public override string SetNumber
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the slope distance.
        /// </summary>
        /// <value>The slope distance.</value>
        public override double SlopeDistance
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the slope distance view model.
        /// </summary>
        /// <value>The slope distance view model.</value>
        public override DistanceControlViewModel SlopeDistanceViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the vertical angle
        /// </summary>
        public override double VerticalAngle
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Get the vertical residual.
        /// </summary>
        public override double VerticalAngleResidual
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the vertical angle view model.
        /// </summary>
        /// <value>The vertical angle view model.</value>
        public override AngleControlViewModel VerticalAngleViewModel
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Get the vertical distance
        /// </summary>
        public override double VerticalDistance
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the vertical distance view model.
        /// </summary>
        /// <value>The vertical distance view model.</value>
        public override DistanceControlViewModel VerticalDistanceViewModel
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
