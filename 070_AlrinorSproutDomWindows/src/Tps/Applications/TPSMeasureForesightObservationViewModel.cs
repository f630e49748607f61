using System;
using System.CodeDom.Compiler;
using System.Globalization;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSMeasureForesightObservationMetadata))]
    public class TPSMeasureForesightObservationViewModel : SproutDomainViewModel, ITPSMeasureForesightObservation, IMetadataProvider, IEquatable<ITPSMeasureForesightObservation>
    {
        #region Implementation fields.
        private double azimuth;
        private bool hasResults;
        private double heightDifference;
        private double horizontalAngle;
        private double horizontalAngleFaceDifferenceCalculated;
        private double horizontalAngleReduction;
        private double horizontalAngleResidualCalculated;
        private double horizontalDistance;
        private double reducedHorizontalAngle;
        private double reducedSlopeDistance;
        private double reducedVerticalAngle;
        private string setNumber;
        private double slopeDistance;
        private double slopeDistanceFaceDifferenceCalculated;
        private double slopeDistanceResidualCalculated;
        private ITPSMeasureForesightApplication tpsMeasureForesightApplication;
        private double verticalAngle;
        private double verticalAngleFaceDifferenceCalculated;
        private double verticalAngleResidualCalculated;
        #endregion
        #region Implementation properties.
        /// <inheritdoc/>
        public double AbsoluteHorizontalAngleFaceDifference
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return System.Math.Abs(horizontalAngleFaceDifferenceCalculated);
            }
        }

        /// <inheritdoc/>
        public double AbsoluteSlopeDistanceFaceDifference
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return System.Math.Abs(slopeDistanceFaceDifferenceCalculated);
            }
        }

        /// <inheritdoc/>
        public double AbsoluteVerticalAngleFaceDifference
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return System.Math.Abs(verticalAngleFaceDifferenceCalculated);
            }
        }

        /// <inheritdoc/>
        public double Azimuth
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return azimuth;
            }
        }

        /// <inheritdoc/>
        public double HeightDifference
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return heightDifference;
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngle
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return horizontalAngle;
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngleFaceDifferenceTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseHorizontalAngleFaceDifference)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.HorizontalAngleFaceDifference;
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngleResidualCalculated
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return horizontalAngleResidualCalculated;
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngleResidualTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseHorizontalAngleResidual)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.HorizontalAngleResidual;
            }
        }

        /// <inheritdoc/>
        public double HorizontalDistance
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return horizontalDistance;
            }
        }

        /// <inheritdoc/>
        public string SetNumber
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return setNumber;
            }
        }

        /// <inheritdoc/>
        public double SlopeDistance
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return slopeDistance;
            }
        }

        /// <inheritdoc/>
        public double SlopeDistanceFaceDifferenceTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseSlopeDistanceFaceDifference)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.SlopeDistanceFaceDifference;
            }
        }

        /// <inheritdoc/>
        public double SlopeDistanceResidualCalculated
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return slopeDistanceResidualCalculated;
            }
        }

        /// <inheritdoc/>
        public double SlopeDistanceResidualTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseSlopeDistanceResidual)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.SlopeDistanceResidual;
            }
        }

        /// <inheritdoc/>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                if (FaceOne == null)
                {
                    if (FaceTwo == null)
                        { return null; }

                    return FaceTwo.TargetTechnicalPoint();
                }

                return FaceOne.TargetTechnicalPoint();
            }
        }

        /// <inheritdoc/>
        public double VerticalAngle
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return verticalAngle;
            }
        }

        /// <inheritdoc/>
        public double VerticalAngleFaceDifferenceTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseVerticalAngleFaceDifference)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.VerticalAngleFaceDifference;
            }
        }

        /// <inheritdoc/>
        public double VerticalAngleResidualCalculated
        {
            get
            {
                if (!hasResults)
                    { Calculate(); }

                return verticalAngleResidualCalculated;
            }
        }

        /// <inheritdoc/>
        public double VerticalAngleResidualTolerance
        {
            get
            {
                if (TPSMeasureForesightParameter == null)
                    { return Double.NaN; }

                if (!TPSMeasureForesightParameter.UseVerticalAngleResidual)
                    { return Double.NaN; }

                return TPSMeasureForesightParameter.VerticalAngleResidual;
            }
        }

        private ITPSMeasureForesightApplication TPSMeasureForesightApplication
        {
            get
            {
                return tpsMeasureForesightApplication ?? (tpsMeasureForesightApplication = TPSMeasureForesightObservationExtensions.TPSMeasureForesightApplication(this));
            }
        }

        private ITPSMeasureForesightParameter TPSMeasureForesightParameter
        {
            get
            {
                var tpsMeasureForesightApplication = TPSMeasureForesightApplication; // Note: Kind of cached calls.

                if (tpsMeasureForesightApplication == null)
                    { return null; }

                return tpsMeasureForesightApplication.Parameter;
            }
        }
        #endregion

        private void Calculate()
        {
            horizontalAngleReduction = double.NaN;

            int setId;

            setNumber = TPSMeasureForesightObservationExtensions.TryGetSetId(this, out setId) ? (setId + 1).ToString(CultureInfo.InvariantCulture) : null;

            var application = TPSMeasureForesightApplication;

            if (application == null)
                { return; }

            horizontalAngleReduction = application.ReducedOrientation;

            var parameter = application.Parameter;

            var faceKind = parameter == null ? FaceKind.Two : parameter.FaceKind;

            var observationKind = TPSMeasureForesightNumerics.ToObservationKind(faceKind);

            azimuth = TPSMeasureForesightNumerics.Azimuth(this, observationKind);

            heightDifference = TPSMeasureForesightNumerics.ReduceHeightDifference(this, observationKind);

            reducedHorizontalAngle = this.ReducedHorizontalAngle();
            reducedVerticalAngle = this.ReducedVerticalAngle();
            reducedSlopeDistance = this.ReducedSlopeDistance();

            horizontalAngleFaceDifferenceCalculated = HorizontalAngleFaceDifference;

            if (double.IsNaN(horizontalAngleReduction))
                { horizontalAngle = TPSMeasureForesightNumerics.ReduceHorizontalAngle(this, observationKind, out horizontalAngleFaceDifferenceCalculated); }
            else
            {
                horizontalAngle = Angle.Subtract(TPSMeasureForesightNumerics.ReduceHorizontalAngle(this, observationKind, out horizontalAngleFaceDifferenceCalculated), horizontalAngleReduction);
                horizontalAngleResidualCalculated = Angle.RelativeDifferenceWithSign(reducedHorizontalAngle, Angle.Add(horizontalAngle, horizontalAngleReduction));
            }

            double tmp2;

            horizontalDistance = TPSMeasureForesightNumerics.ReduceHorizontalDistance(this, observationKind, out tmp2);

            slopeDistanceFaceDifferenceCalculated = SlopeDistanceFaceDifference;
            slopeDistance = TPSMeasureForesightNumerics.ReduceSlopeDistance(this, observationKind, out slopeDistanceFaceDifferenceCalculated);
            slopeDistanceResidualCalculated = slopeDistance - reducedSlopeDistance;

            verticalAngleFaceDifferenceCalculated = VerticalDistanceFaceDifference;
            verticalAngle = TPSMeasureForesightNumerics.ReduceVerticalAngle(this, observationKind, out verticalAngleFaceDifferenceCalculated);
            verticalAngleResidualCalculated = Angle.RelativeDifferenceWithSign(reducedVerticalAngle, verticalAngle);

            hasResults = true;
        }

        #region Constructors/destructors.
        /// <inheritdoc/>
        public TPSMeasureForesightObservationViewModel(TPSMeasureForesightObservation boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }

            BoxedObject = boxedObject;
        }

        /// <inheritdoc/>
        protected TPSMeasureForesightObservationViewModel()
        {
            horizontalAngleFaceDifference = Double.NaN;
            verticalAngleFaceDifference = Double.NaN;
            slopeDistanceFaceDifference = Double.NaN;
            horizontalDistanceFaceDifference = Double.NaN;
            verticalDistanceFaceDifference = Double.NaN;
            horizontalAngleResidual = Double.NaN;
            verticalAngleResidual = Double.NaN;
            slopeDistanceResidual = Double.NaN;
            horizontalDistanceResidual = Double.NaN;
            verticalDistanceResidual = Double.NaN;
        }
        #endregion
        #region Implementation fields.
        private bool isActive;
        private double horizontalAngleFaceDifference;
        private double verticalAngleFaceDifference;
        private double slopeDistanceFaceDifference;
        private double horizontalDistanceFaceDifference;
        private double verticalDistanceFaceDifference;
        private double horizontalAngleResidual;
        private double verticalAngleResidual;
        private double slopeDistanceResidual;
        private double horizontalDistanceResidual;
        private double verticalDistanceResidual;
        private ITPSMeasurement faceOne;
        private ITPSMeasurement faceTwo;
        #endregion
        #region Implementation properties.
        /// <inheritdoc/>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (Equals(value, isActive))
                    { return; }

                isActive = value;
                RaisePropertyChangedEvent("IsActive");
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngleFaceDifference
        {
            get
            {
                return horizontalAngleFaceDifference;
            }
            set
            {
                if (value.Equals(horizontalAngleFaceDifference))
                    { return; }

                horizontalAngleFaceDifference = value;
                RaisePropertyChangedEvent("HorizontalAngleFaceDifference");
            }
        }

        /// <inheritdoc/>
        public double VerticalAngleFaceDifference
        {
            get
            {
                return verticalAngleFaceDifference;
            }
            set
            {
                if (value.Equals(verticalAngleFaceDifference))
                    { return; }

                verticalAngleFaceDifference = value;
                RaisePropertyChangedEvent("VerticalAngleFaceDifference");
            }
        }

        /// <inheritdoc/>
        public double SlopeDistanceFaceDifference
        {
            get
            {
                return slopeDistanceFaceDifference;
            }
            set
            {
                if (value.Equals(slopeDistanceFaceDifference))
                    { return; }

                slopeDistanceFaceDifference = value;
                RaisePropertyChangedEvent("SlopeDistanceFaceDifference");
            }
        }

        /// <inheritdoc/>
        public double HorizontalDistanceFaceDifference
        {
            get
            {
                return horizontalDistanceFaceDifference;
            }
            set
            {
                if (Equals(value, horizontalDistanceFaceDifference))
                    { return; }

                horizontalDistanceFaceDifference = value;
                RaisePropertyChangedEvent("HorizontalDistanceFaceDifference");
            }
        }

        /// <inheritdoc/>
        public double VerticalDistanceFaceDifference
        {
            get
            {
                return verticalDistanceFaceDifference;
            }
            set
            {
                if (Equals(value, verticalDistanceFaceDifference))
                    { return; }

                verticalDistanceFaceDifference = value;
                RaisePropertyChangedEvent("VerticalDistanceFaceDifference");
            }
        }

        /// <inheritdoc/>
        public double HorizontalAngleResidual
        {
            get
            {
                return horizontalAngleResidual;
            }
            set
            {
                if (value.Equals(horizontalAngleResidual))
                    { return; }

                horizontalAngleResidual = value;
                RaisePropertyChangedEvent("HorizontalAngleResidual");
            }
        }

        /// <inheritdoc/>
        public double VerticalAngleResidual
        {
            get
            {
                return verticalAngleResidual;
            }
            set
            {
                if (Equals(value, verticalAngleResidual))
                    { return; }

                verticalAngleResidual = value;
                RaisePropertyChangedEvent("VerticalAngleResidual");
            }
        }

        /// <inheritdoc/>
        public double SlopeDistanceResidual
        {
            get
            {
                return slopeDistanceResidual;
            }
            set
            {
                if (Equals(value, slopeDistanceResidual))
                    { return; }

                slopeDistanceResidual = value;
                RaisePropertyChangedEvent("SlopeDistanceResidual");
            }
        }

        /// <inheritdoc/>
        public double HorizontalDistanceResidual
        {
            get
            {
                return horizontalDistanceResidual;
            }
            set
            {
                if (Equals(value, horizontalDistanceResidual))
                    { return; }

                horizontalDistanceResidual = value;
                RaisePropertyChangedEvent("HorizontalDistanceResidual");
            }
        }

        /// <inheritdoc/>
        public double VerticalDistanceResidual
        {
            get
            {
                return verticalDistanceResidual;
            }
            set
            {
                if (Equals(value, verticalDistanceResidual))
                    { return; }

                verticalDistanceResidual = value;
                RaisePropertyChangedEvent("VerticalDistanceResidual");
            }
        }

        /// <inheritdoc/>
        public ITPSMeasurement FaceOne
        {
            get
            {
                return faceOne;
            }
            set
            {
                if (value == faceOne)
                    { return; }

                faceOne = value;
                hasResults = false;
                RaisePropertyChangedEvent("FaceOne");
            }
        }

        /// <inheritdoc/>
        public ITPSMeasurement FaceTwo
        {
            get
            {
                return faceTwo;
            }
            set
            {
                if (value == faceTwo)
                    { return; }

                faceTwo = value;
                hasResults = false;
                RaisePropertyChangedEvent("FaceTwo");
            }
        }
        #endregion
        #region Implementation methods.
        /// <inheritdoc/>
        public bool Equals(ITPSMeasureForesightObservation other)
        {
            return TPSMeasureForesightObservationMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
