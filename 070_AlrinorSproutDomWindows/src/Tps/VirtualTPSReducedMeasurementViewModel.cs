using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    /// <summary>
    /// Domain view model decorator of the <see cref="VirtualTPSReducedMeasurement"/> domain virtual object.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSReducedMeasurementMetadata))]
    public class VirtualTPSReducedMeasurementViewModel : VirtualTPSMeasurementViewModel, ITPSReducedMeasurement
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualTPSReducedMeasurementViewModel"/> class. 
        /// </summary>
        /// <param name="boxedObject">The decorated object.</param>
        public VirtualTPSReducedMeasurementViewModel(VirtualTPSReducedMeasurement boxedObject) : this()
        {
            // Check input argument
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            // Set values of the auto-properties
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="VirtualTPSReducedMeasurementViewModel"/> class from being created.
        /// </summary>
        protected VirtualTPSReducedMeasurementViewModel()
        {   
            // Initialize
            this.sdHorizontalAngle = double.NaN;
            this.sdVerticalAngle = double.NaN;
            this.sdSlopeDistance = double.NaN;
            this.sdHorizontalDistance = double.NaN;
            this.sdVerticalDistance = double.NaN;
            this.measurements = new List<IMeasurement>();
        }

        #endregion

        #region ITPSReducedMeasurement implementation

        private double sdHorizontalAngle;

        /// <remarks/>
        public double SdHorizontalAngle
        {
            get
            {
                return sdHorizontalAngle;
            }
            set
            {
                if (object.Equals(value, this.sdHorizontalAngle))
                {
                    return;
                }

                this.sdHorizontalAngle = value;
                this.RaisePropertyChangedEvent("SdHorizontalAngle");
            }
        }

        private double sdVerticalAngle;

        /// <remarks/>
        public double SdVerticalAngle
        {
            get
            {
                return sdVerticalAngle;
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

        private double sdSlopeDistance;

        /// <remarks/>
        public double SdSlopeDistance
        {
            get
            {
                return sdSlopeDistance;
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

        private double sdHorizontalDistance;

        /// <remarks/>
        public double SdHorizontalDistance
        {
            get
            {
                return sdHorizontalDistance;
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

        private double sdVerticalDistance;

        /// <remarks/>
        public double SdVerticalDistance
        {
            get
            {
                return sdVerticalDistance;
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

        private List<IMeasurement> measurements;

        /// <remarks/>
        public List<IMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }
            private set
            {
                if (object.Equals(value, this.measurements))
                {
                    return;
                }

                this.measurements = value;
                this.RaisePropertyChangedEvent("Measurements");
            }
        }

        #endregion

        #region ICompositeMeasurement Members

        /// <summary>
        /// Property value comparison.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if both objects have equal properties.</returns>
        public bool Equals(ICompositeMeasurement other)
        {
            return CompositeMeasurementMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if the objects are equal.</returns>
        public bool Equals(ITPSReducedMeasurement other)
        {
            return TPSReducedMeasurementMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
