namespace Alrinor.Sprout.Dom.Windows.Tps
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Model;

    [MetadataType(typeof(TPSMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class VirtualTPSMeasurementViewModel : MeasurementViewModel, ITPSMeasurement
    {
        private TPSMeasurementFlags tPSMeasurementFlags;
        private double horizontalAngle;
        private double verticalAngle;
        private double slopeDistance;
        private double horizontalDistance;
        private double verticalDistance;
        private IOffset offset;
        private double targetCenteringPositionAccuracy;
        private double targetCenteringHeightAccuracy;
        private ITPSCorrection correction;

        public VirtualTPSMeasurementViewModel(VirtualTPSMeasurement boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException();
            this.BoxedObject = boxedObject;
        }

        protected VirtualTPSMeasurementViewModel()
        {
            this.horizontalAngle = double.NaN;
            this.verticalAngle = double.NaN;
            this.slopeDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.targetCenteringPositionAccuracy = double.NaN;
            this.targetCenteringHeightAccuracy = double.NaN;
        }

        public TPSMeasurementFlags TPSMeasurementFlags
        {
            get
            {
                return this.tPSMeasurementFlags;
            }

            set
            {
                if (!object.Equals(value, tPSMeasurementFlags))
                {
                    this.tPSMeasurementFlags = value;
                    this.RaisePropertyChangedEvent("TPSMeasurementFlags");
                }
            }
        }

        public double HorizontalAngle
        {
            get
            {
                return this.horizontalAngle;
            }

            set
            {
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);

                if (object.Equals(value, this.horizontalAngle))
                {
                    return;
                }

                this.horizontalAngle = value;
                this.RaisePropertyChangedEvent("HorizontalAngle");
            }
        }

        public double VerticalAngle
        {
            get
            {
                return this.verticalAngle;
            }

            set
            {
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);

                if (!object.Equals(value, this.verticalAngle))
                {
                    verticalAngle = value;

                    this.RaisePropertyChangedEvent("VerticalAngle");
                }
            }
        }

        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

            set
            {
                if (!object.Equals(value, this.slopeDistance))
                {
                    this.slopeDistance = value;
                    this.RaisePropertyChangedEvent("SlopeDistance");
                }
            }
        }

        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

            set
            {
                if (object.Equals(value, this.horizontalDistance))
                {
                    return;
                }

                this.horizontalDistance = value;
                this.RaisePropertyChangedEvent("HorizontalDistance");
            }
        }

        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }

            set
            {
                if (object.Equals(value, this.verticalDistance))
                {
                    return;
                }

                this.verticalDistance = value;
                this.RaisePropertyChangedEvent("VerticalDistance");
            }
        }

        public IOffset Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                if (value == offset)
                {
                    return;
                }

                this.offset = value;
                this.RaisePropertyChangedEvent("Offset");
            }
        }

        public double TargetCenteringPositionAccuracy
        {
            get
            {
                return this.targetCenteringPositionAccuracy;
            }

            set
            {
                if (object.Equals(value, this.targetCenteringPositionAccuracy))
                {
                    return;
                }

                targetCenteringPositionAccuracy = value;
                this.RaisePropertyChangedEvent("TargetCenteringPositionAccuracy");
            }
        }

        public double TargetCenteringHeightAccuracy
        {
            get
            {
                return this.targetCenteringHeightAccuracy;
            }

            set
            {
                if (object.Equals(value, this.targetCenteringHeightAccuracy))
                {
                    return;
                }

                targetCenteringHeightAccuracy = value;
                this.RaisePropertyChangedEvent("TargetCenteringHeightAccuracy");
            }
        }

        public ITPSCorrection Correction
        {
            get
            {
                return this.correction;
            }

            set
            {
                if (value == correction)
                {
                    return;
                }

                this.correction = value;
                this.RaisePropertyChangedEvent("Correction");
            }
        }

        public bool Equals(ITPSMeasurement other)
        {
            return TPSMeasurementMetadata.AreEqual(this, other);
        }
    }
}
