using System.ComponentModel.Composition;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Observation grid view model for tps sets of angles observations.
    /// <remarks>
    /// View model to map tps domain model to tps observation grid.
    /// </remarks>
    /// </summary>
    public class TPSSetsOfAnglesObservationGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Gets or sets the set of angles observation.
        /// </summary>
        /// <value>The set of angles observation.</value>
        protected TPSSetsOfAnglesObservation SetsOfAnglesObservation { get; set; }

        /// <summary>
        /// Gets the horizontal angle displayed in the grid.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double HorizontalAngle
        {
            get
            {
                // Every getter here reads through to the observation, so SetsOfAnglesObservation
                // must be assigned before the grid binds, or the first read throws.
                return SetsOfAnglesObservation.HorizontalAngle;
            }
        }

        /// <summary>
        /// Gets the vertical angle displayed in the grid.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double VerticalAngle
        {
            get
            {
                return SetsOfAnglesObservation.VerticalAngle;
            }
        }

        /// <summary>
        /// Gets the slope distance.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double SlopeDistance
        {
            get
            {
                return SetsOfAnglesObservation.SlopeDistance;
            }
        }

        /// <summary>
        /// Fixed flag for the grid column. Every row reports itself as in use.
        /// </summary>
        public bool Use
        {
            get
            {
                // Always true, whatever was last assigned.
                return true;
            }
            // The assigned value is discarded, so a binding can write to this property without
            // changing any state.
            set
            {
                
            }
        }       

        /// <summary>
        /// Gets or sets the set number.
        /// </summary>
        /// <value>The set number.</value>
        public virtual string SetNumber
        {
            get
            {
                return SetsOfAnglesObservation.SetNumber;
            }
            set
            {
                // Writes straight into the observation, so the grid edit is applied to the domain
                // object at once.
                SetsOfAnglesObservation.SetNumber = value;
            }
        }

        /// <summary>
        /// Gets the azimuth as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual AngleControlViewModel AzimuthViewModel
        {
            get
            {
                var angleControlViewModel = new AngleControlViewModel();
                // Builds a new view model on every read, so the grid gets its own copy of the
                // azimuth, and edits to it are not written back.
                MapModelValueToProperty(SetsOfAnglesObservation.Azimuth, angleControlViewModel, "Value");
                return angleControlViewModel;
            }
        }

        /// <summary>
        /// Gets the azimuth value only without view model.
        /// </summary>
        /// <value>The azimuth.</value>
        [IgnoreXmlNode]
        public virtual double Azimuth
        {
            get
            {
                return SetsOfAnglesObservation.Azimuth;
            }
        }

        /// <summary>
        /// Gets the angle right.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double AngleRight
        {
            get
            {
                return SetsOfAnglesObservation.AngleRight;
            }
        }

        /// <summary>
        /// Gets the angle right data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual AngleControlViewModel AngleRightViewModel
        {
            get
            {
                // The string names the observation property to read and must stay in step with it.
                return CreateAngleViewModel("AngleRight");
            }
        }

        /// <summary>
        /// Gets the horizontal angle data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual AngleControlViewModel HorizontalAngleViewModel
        {
            get
            {
                return CreateAngleViewModel("HorizontalAngle");
            }
        }

        /// <summary>
        /// Gets the vertical angle data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual AngleControlViewModel VerticalAngleViewModel
        {
            get
            {
                return CreateAngleViewModel("VerticalAngle");
            }
        }

        /// <summary>
        /// Gets the slope distance data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual DistanceControlViewModel SlopeDistanceViewModel
        {
            get
            {
                return CreateDistanceViewModel("SlopeDistance");
            }
        }

        /// <summary>
        /// Gets the horizontal distance.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double HorizontalDistance
        {
            get
            {
                // Only the returned double comes from the observation.
                var horizontalDistanceViewModel = new DistanceControlViewModel();
                MapModelValueToProperty(SetsOfAnglesObservation.HorizontalDistance, horizontalDistanceViewModel, "Value");
                return SetsOfAnglesObservation.HorizontalDistance;
            }
        }

        /// <summary>
        /// Gets the horizontal distance data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual DistanceControlViewModel HorizontalDistanceViewModel
        {
            get
            {
                var horizontalDistanceViewModel = new DistanceControlViewModel();
                // Builds a new view model on every read, the same way AzimuthViewModel does.
                MapModelValueToProperty(SetsOfAnglesObservation.HorizontalDistance, horizontalDistanceViewModel, "Value");
                return horizontalDistanceViewModel;
            }
        }

        /// <summary>
        /// Gets the vertical distance.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double VerticalDistance
        {
            get
            {
                return SetsOfAnglesObservation.VerticalDistance;
            }
        }

        /// <summary>
        /// Gets the vertical distance data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual DistanceControlViewModel VerticalDistanceViewModel
        {
            get
            {
                return CreateDistanceViewModel("VerticalDistance");
            }
        }

        /// <summary>
        /// Gets the height difference  data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public virtual DistanceControlViewModel HeightDifferenceViewModel
        {
            get
            {
                return CreateDistanceViewModel("HeightDifference");
            }
        }

        /// <summary>
        /// Gets the height difference.
        /// </summary>
        [IgnoreXmlNode]
        public virtual double HeightDifference
        {
            get
            {
                // Only the returned double comes from the observation.
                var heightDifferenceViewModel = new DistanceControlViewModel();
                MapModelValueToProperty(SetsOfAnglesObservation.HeightDifference, heightDifferenceViewModel, "Value");
                return SetsOfAnglesObservation.HeightDifference;
            }
        }

        /// <summary>
        /// Gets the horizontal angle residual data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public AngleControlViewModel HorizontalAngleResidualViewModel
        {
            get
            {
                // Looked up by name on the observation, so that property must exist there under
                // this exact name.
                return CreateAngleViewModel("HorizontalAngleResidual");
            }
        }
 
        /// <summary>
        /// Gets the horizontal angle residual only without view model.
        /// </summary>
        /// <value>The horizontal angle residual.</value>
        [IgnoreXmlNode]
        public virtual double HorizontalAngleResidual
        {
            get
            {
                return SetsOfAnglesObservation.HorizontalAngleResidual;
            }
        }

        /// <summary>
        /// Gets the vertical angle residual data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public AngleControlViewModel VerticalAngleResidualViewModel
        {
            get
            {
                return CreateAngleViewModel("VerticalAngleResidual");
            }
        }

        /// <summary>
        /// Gets the vertical angle residual only without view model.
        /// </summary>
        /// <value>The vertical angle residual.</value>
        [IgnoreXmlNode]
        public virtual double VerticalAngleResidual
        {
            get
            {
                return SetsOfAnglesObservation.VerticalAngleResidual;
            }
        }

        /// <summary>
        /// Gets the slope distance residual data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public DistanceControlViewModel SlopeDistanceResidualViewModel
        {
            get
            {
                return CreateDistanceViewModel("SlopeDistanceResidual");
            }
        }

        /// <summary>
        /// Gets the slope distance residual only without view model.
        /// </summary>
        /// <value>The slope distance residual.</value>
        [IgnoreXmlNode]
        public virtual double SlopeDistanceResidual
        {
            get
            {
                return SetsOfAnglesObservation.SlopeDistanceResidual;
            }
        }

                /// <summary>
        /// Gets the horizontal angle face difference data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public AngleControlViewModel HorizontalAngleFaceDifferenceViewModel
        {
            get
            {
                // The name passed here is looked up on the observation, not on this view model.
                return CreateAngleViewModel("HorizontalAngleFaceDifference");
            }
        }

        /// <summary>
        /// Gets the horizontal angle face difference only without view model.
        /// </summary>
        /// <value>The horizontal angle face difference.</value>
        [IgnoreXmlNode]
        public double HorizontalAngleFaceDifference
        {
            get {
                // Worked out on every read from the current HorizontalAngle and never stored. The
                // true flag is passed for the horizontal case; the vertical and slope distance
                // face differences pass false.
                return HorizontalAngle - AngleReductionUtils.GetOposedFaceAngle(HorizontalAngle,true);
            }
        }

        /// <summary>
        /// Gets the vertical angle face difference data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public AngleControlViewModel VerticalAngleFaceDifferenceViewModel
        {
            get
            {
                // The name passed here is looked up on the observation, not on this view model.
                return CreateAngleViewModel("VerticalAngleFaceDifference");
            }
        }

        /// <summary>
        /// Gets the vertical angle face difference only without view model.
        /// </summary>
        /// <value>The vertical angle face difference.</value>
        [IgnoreXmlNode]
        public double VerticalAngleFaceDifference
        {
            get {
                // Worked out on every read from the current VerticalAngle, with the flag set to
                // false, unlike the horizontal case.
                return VerticalAngle - AngleReductionUtils.GetOposedFaceAngle(VerticalAngle,false);
            }
        }

        /// <summary>
        /// Gets the slope distance face difference data as a view model.
        /// </summary>
        [IgnoreXmlNode]
        public DistanceControlViewModel SlopeDistanceFaceDifferenceViewModel
        {
            get
            {
                // The name passed here is looked up on the observation, not on this view model.
                return CreateDistanceViewModel("SlopeDistanceFaceDifference");
            }
        }

        /// <summary>
        /// Gets the slope distance face difference only without view model.
        /// </summary>
        /// <value>The slope distance face difference.</value>
        [IgnoreXmlNode]
        public double SlopeDistanceFaceDifference
        {
            get {
                // Read from the observation by name, the same value the view model above shows.
                return SetsOfAnglesObservation.GetPropertyValue<double>("SlopeDistanceFaceDifference");
            }
        }

        /// <summary>
        /// Gets or sets ReducedHorizontalAngle
        /// </summary>
        /// <value>Reduced horizontal angle</value>
        [IgnoreXmlNode]
        public double ReducedHorizontalAngle
        {
            get
            {
                return SetsOfAnglesObservation.ReducedHorizontalAngle;
            }
            set
            {
                // Write-through: the grid edit changes the observation's stored reduced value
                // directly.
                SetsOfAnglesObservation.ReducedHorizontalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets ReducedVerticalAngle
        /// </summary>
        /// <value>Reduced vertical angle</value>
        [IgnoreXmlNode]
        public double ReducedVerticalAngle
        {
            get
            {
                return SetsOfAnglesObservation.ReducedVerticalAngle;
            }
            set
            {
                // Write-through to the observation, the same as ReducedHorizontalAngle.
                SetsOfAnglesObservation.ReducedVerticalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets ReducedSlopeDistance
        /// </summary>
        /// <value>Reduced slope distance</value>
        [IgnoreXmlNode]
        public double ReducedSlopeDistance
        {
            get
            {
                return SetsOfAnglesObservation.ReducedSlopeDistance;
            }
            set
            {
                // Write-through to the observation, the same as the other reduced values.
                SetsOfAnglesObservation.ReducedSlopeDistance = value;
            }
        }

        /// <summary>
        /// Gets the horizontal angle reduction.
        /// </summary>
        /// <value>The horizontal angle reduction.</value>
        [IgnoreXmlNode]
        public double HorizontalAngleReduction
        {
            get
            {
                // Maps to the observation's HorizontalReduction property, whose name differs from
                // this one.
                return SetsOfAnglesObservation.HorizontalReduction;
            }
            set
            {
                // Write-through: setting this changes the observation's HorizontalReduction.
                SetsOfAnglesObservation.HorizontalReduction = value;
            }
        }

        /// <summary>
        /// Builds a fresh angle view model on every call, filled from the observation property with
        /// the given name. The name is resolved at run time, so it must match a double property on
        /// the observation exactly; renaming that property is not caught by the compiler. Because
        /// each read returns a new instance, edits made to the returned view model never reach the
        /// observation.
        /// </summary>
        private AngleControlViewModel CreateAngleViewModel(string propertyName)
        {
            var angleControlViewModel = new AngleControlViewModel();
            MapModelValueToProperty(SetsOfAnglesObservation.GetPropertyValue<double>(propertyName), angleControlViewModel, "Value");
            return angleControlViewModel;
        }

        /// <summary>
        /// Distance counterpart of CreateAngleViewModel, with the same rules: the name must match a
        /// double property on the observation, each call returns a new instance, and nothing
        /// written to it flows back.
        /// </summary>
        private DistanceControlViewModel CreateDistanceViewModel(string propertyName)
        {
            var distanceControlViewModel = new DistanceControlViewModel();
            MapModelValueToProperty(SetsOfAnglesObservation.GetPropertyValue<double>(propertyName), distanceControlViewModel, "Value");
            return distanceControlViewModel;
        }
    }
}
