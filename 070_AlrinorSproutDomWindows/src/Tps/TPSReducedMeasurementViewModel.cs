namespace Alrinor.Sprout.Dom.Windows.Tps
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Model;

    [MetadataType(typeof(TPSReducedMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSReducedMeasurementViewModel : TPSMeasurementViewModel, ITPSReducedMeasurement
    {
        private double sdHorizontalAngle;
        private double sdVerticalAngle;
        private double sdSlopeDistance;
        private double sdHorizontalDistance;
        private double sdVerticalDistance;
        private List<IMeasurement> measurements;

        public TPSReducedMeasurementViewModel(TPSReducedMeasurement boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException();
            this.BoxedObject = boxedObject;
        }

        protected TPSReducedMeasurementViewModel()
        {
            sdHorizontalAngle = double.NaN;
            sdVerticalAngle = double.NaN;
            sdSlopeDistance = double.NaN;
            sdHorizontalDistance = double.NaN;
            sdVerticalDistance = double.NaN;
            measurements = new List<IMeasurement>();
        }

        public double SdHorizontalAngle
        {
            get
            {
                return this.sdHorizontalAngle;
            }

            set
            {
                if (!object.Equals(value, this.sdHorizontalAngle))
                {
                    this.sdHorizontalAngle = value;
                    this.RaisePropertyChangedEvent("SdHorizontalAngle");
                }
            }
        }

        public double SdVerticalAngle
        {
            get
            {
                return this.sdVerticalAngle;
            }

            set
            {
                if (object.Equals(value, this.sdVerticalAngle))
                {
                    return;
                }

                this.sdVerticalAngle = value;
                this.RaisePropertyChangedEvent("SdVerticalAngle");
            }
        }

        public double SdSlopeDistance
        {
            get
            {
                return this.sdSlopeDistance;
            }

            set
            {
                if (object.Equals(value, this.sdSlopeDistance))
                {
                    return;
                }

                this.sdSlopeDistance = value;
                this.RaisePropertyChangedEvent("SdSlopeDistance");
            }
        }

        public double SdHorizontalDistance
        {
            get
            {
                return this.sdHorizontalDistance;
            }

            set
            {
                if (object.Equals(value, this.sdHorizontalDistance))
                {
                    return;
                }

                this.sdHorizontalDistance = value;
                this.RaisePropertyChangedEvent("SdHorizontalDistance");
            }
        }

        public double SdVerticalDistance
        {
            get
            {
                return this.sdVerticalDistance;
            }

            set
            {
                if (object.Equals(value, this.sdVerticalDistance))
                {
                    return;
                }

                this.sdVerticalDistance = value;
                this.RaisePropertyChangedEvent("SdVerticalDistance");
            }
        }

        public List<IMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }

            private set
            {
                if (!object.Equals(value, this.measurements))
                {
                    this.measurements = value;
                    this.RaisePropertyChangedEvent("Measurements");
                }
            }
        }

        public bool Equals(ICompositeMeasurement other)
        {
            return CompositeMeasurementMetadata.AreEqual(this, other);
        }

        public bool Equals(ITPSReducedMeasurement other)
        {
            return TPSReducedMeasurementMetadata.AreEqual(this, other);
        }
    }
}
