namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Represents the configuration of a TPS Measure Foresight application.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSMeasureForesightApplicationMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSMeasureForesightApplication : Application, ITPSMeasureForesightApplication, IEquatable<TPSMeasureForesightApplication>
    {
	private static readonly EqualsBuilder<TPSMeasureForesightApplication> EqualsBuilder;
        private static readonly HashCodeBuilder<TPSMeasureForesightApplication> HashCodeBuilder;

        /// <summary>
        /// Gets or sets the name for identifying the measurement.
        /// </summary>
        [DataMember(Name = "nmfa")]
        private string name;

        /// <summary>
        /// Gets or sets the calculated sample deviation for the average horizontal angle.
        /// </summary>
        [DataMember(Name = "sdaha")]
        private double sdAvgHorizontalAngle;

        /// <summary>
        /// Gets or sets the calculated sample deviation for the average vertical angle. The angles are
        /// defined in respect to the selected angle orientation.
        /// </summary>
        [DataMember(Name = "sdava")]
        private double sdAvgVerticalAngle;

        /// <summary>
        /// Gets or sets the calculated sample deviation for the slope distance between instrument and
        /// the target point. The distance is calculated as described in the Dist2 algorithm.
        /// </summary>
        [DataMember(Name = "sdasd")]
        private double sdAvgSlopeDistance;

        /// <summary>
        /// Gets or sets the calculated sample deviation for the horizontal distance from instrument to
        /// the target point.
        /// </summary>
        [DataMember(Name = "sdahd")]
        private double sdAvgHorizontalDistance;

        /// <summary>
        /// Gets or sets the calculated sample deviation for the vertical distance from instrument to
        /// the target point.
        /// </summary>
        [DataMember(Name = "sdavd")]
        private double sdAvgVerticalDistance;

        /// <summary>
        /// Gets or sets the sample deviation of the horizontal angle in all measurement sets.
        /// </summary>
        [DataMember(Name = "sda")]
        private double sdHorizontalAngle;

        /// <summary>
        /// Gets or sets the sample deviation of the vertical angle in all measurement sets.
        /// </summary>
        [DataMember(Name = "sdva")]
        private double sdVerticalAngle;

        /// <summary>
        /// Gets or sets the sample deviation of the slope distance in all measurement sets.
        /// </summary>
        [DataMember(Name = "sdsd")]
        private double sdSlopeDistance;

        /// <summary>
        /// Gets or sets the sample deviation of the horizontal distance in all measurement sets.
        /// </summary>
        [DataMember(Name = "sdhd")]
        private double sdHorizontalDistance;

        /// <summary>
        /// Gets or sets the sample deviation of the vertical distance in all measurement sets.
        /// </summary>
        [DataMember(Name = "sdvd")]
        private double sdVerticalDistance;

        /// <summary>
        /// Gets or sets the reduced orientation, which is the sum of all pointings' orientations
        /// on the backsight target.
        /// </summary>
        [DataMember(Name = "ro")]
        private double reducedOrientation;

        /// <summary>
        /// Gets the settings with which the application was configured.
        /// </summary>        
        [DataMember(Name = "P")]
        private ITPSMeasureForesightParameter parameter;

        /// <summary>
        /// Gets the list of calculated forward and backward measurement sets.
        /// </summary>
        [DataMember(Name = "S")]
        private List<ITPSMeasureForesight> sets;

        /// <summary>
        /// Gets the calculated backsight target information.
        /// </summary>
        [DataMember(Name = "B")]
        private ITPSMeasureForesightTarget backsight;

        /// <summary>
        /// Gets the list of calculated foresight target information.
        /// </summary>
        [DataMember(Name = "F")]
        private List<ITPSMeasureForesightTarget> foresights;

        /// <summary>
        /// Initializes a new instance of the TPSMeasureForesightApplication class.
        /// </summary>
        public TPSMeasureForesightApplication()
        {
            this.sdAvgHorizontalAngle = Double.NaN;
            this.sdAvgVerticalAngle = Double.NaN;
            this.sdAvgSlopeDistance = Double.NaN;
            this.sdAvgHorizontalDistance = Double.NaN;
            this.sdAvgVerticalDistance = Double.NaN;
            this.sdHorizontalAngle = Double.NaN;
            this.sdVerticalAngle = Double.NaN;
            this.sdSlopeDistance = Double.NaN;
            this.sdHorizontalDistance = Double.NaN;
            this.sdVerticalDistance = Double.NaN;
            this.reducedOrientation = Double.NaN;
            this.sets = new List<ITPSMeasureForesight>();
            this.foresights = new List<ITPSMeasureForesightTarget>();
        }

        /// <summary>
        /// Initializes a new instance of the TPSMeasureForesightApplication class by cloning an existing source instance.
        /// </summary>
        /// <param name="other">The instance to clone.</param>
        public TPSMeasureForesightApplication(TPSMeasureForesightApplication other)
        {
            this.sdAvgHorizontalAngle = Double.NaN;
            this.sdAvgVerticalAngle = Double.NaN;
            this.sdAvgSlopeDistance = Double.NaN;
            this.sdAvgHorizontalDistance = Double.NaN;
            this.sdAvgVerticalDistance = Double.NaN;
            this.sdHorizontalAngle = Double.NaN;
            this.sdVerticalAngle = Double.NaN;
            this.sdSlopeDistance = Double.NaN;
            this.sdHorizontalDistance = Double.NaN;
            this.sdVerticalDistance = Double.NaN;
            this.reducedOrientation = Double.NaN;
            this.sets = new List<ITPSMeasureForesight>();
            this.foresights = new List<ITPSMeasureForesightTarget>();
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the name for identifying the measurement.
        /// </summary>        
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated sample deviation for the average horizontal angle.
        /// </summary>        
        public double SdAvgHorizontalAngle
        {
            get
            {
                return this.sdAvgHorizontalAngle;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdAvgHorizontalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated sample deviation for the average vertical angle. The angles are
        /// defined in respect to the selected angle orientation.
        /// </summary>        
        public double SdAvgVerticalAngle
        {
            get
            {
                return this.sdAvgVerticalAngle;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdAvgVerticalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated sample deviation for the slope distance between instrument and
        /// the target point. The distance is calculated as described in the Dist2 algorithm.
        /// </summary>        
        public double SdAvgSlopeDistance
        {
            get
            {
                return this.sdAvgSlopeDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdAvgSlopeDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated sample deviation for the horizontal distance from instrument to
        /// the target point.
        /// </summary>        
        public double SdAvgHorizontalDistance
        {
            get
            {
                return this.sdAvgHorizontalDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdAvgHorizontalDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated sample deviation for the vertical distance from instrument to
        /// the target point.
        /// </summary>        
        public double SdAvgVerticalDistance
        {
            get
            {
                return this.sdAvgVerticalDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdAvgVerticalDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the sample deviation of the horizontal angle in all measurement sets.
        /// </summary>        
        public double SdHorizontalAngle
        {
            get
            {
                return this.sdHorizontalAngle;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdHorizontalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the sample deviation of the vertical angle in all measurement sets.
        /// </summary>        
        public double SdVerticalAngle
        {
            get
            {
                return this.sdVerticalAngle;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdVerticalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the sample deviation of the slope distance in all measurement sets.
        /// </summary>        
        public double SdSlopeDistance
        {
            get
            {
                return this.sdSlopeDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdSlopeDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the sample deviation of the horizontal distance in all measurement sets.
        /// </summary>        
        public double SdHorizontalDistance
        {
            get
            {
                return this.sdHorizontalDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdHorizontalDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the sample deviation of the vertical distance in all measurement sets.
        /// </summary>        
        public double SdVerticalDistance
        {
            get
            {
                return this.sdVerticalDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sdVerticalDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the reduced orientation, which is the sum of all pointings' orientations
        /// on the backsight target.
        /// </summary>        
        public double ReducedOrientation
        {
            get
            {
                return this.reducedOrientation;
            }
            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, -2 * Math.PI, 2 * Math.PI);
                this.reducedOrientation = value;
            }
        }

        /// <summary>
        /// Gets the settings with which the application was configured.
        /// </summary>        
        public ITPSMeasureForesightParameter Parameter
        {
            get
            {
                return this.parameter;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.parameter = value;
            }
        }

        /// <summary>
        /// Gets the list of calculated forward and backward measurement sets.
        /// </summary>        
        public List<ITPSMeasureForesight> Sets
        {
            get
            {
                return this.sets;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.sets = value;
            }
        }

        /// <summary>
        /// Gets the calculated backsight target information.
        /// </summary>        
        public ITPSMeasureForesightTarget Backsight
        {
            get
            {
                return this.backsight;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.backsight = value;
            }
        }

        /// <summary>
        /// Gets the list of calculated foresight target information.
        /// </summary>        
        public List<ITPSMeasureForesightTarget> Foresights
        {
            get
            {
                return this.foresights;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.foresights = value;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
        public bool Equals(TPSMeasureForesightApplication other)
        {
            return (base.Equals((Application)other) && EqualsBuilder.AreEqual(this, other));
        }
        
        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSMeasureForesightApplication);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
        public bool Equals(ITPSMeasureForesightApplication other)
        {
            return TPSMeasureForesightApplicationMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Marks this domain object instance as read-only and returns this instance.
        /// </summary>
        /// <returns>This instance.</returns>
        public TPSMeasureForesightApplication AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Marks this domain object instance as constant and returns this instance.
        /// </summary>
        /// <returns>This instance.</returns>
        public TPSMeasureForesightApplication AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a clone of this domain object instance. The clone is writable.
        /// </summary>
        /// <returns>The clone of this domain object instance.</returns>
        public TPSMeasureForesightApplication CreateWritableClone()
        {
            return new TPSMeasureForesightApplication(this);
        }        

        static TPSMeasureForesightApplication()
        {
	    EqualsBuilder = new EqualsBuilder<TPSMeasureForesightApplication>()
                .Include(application => application.Name)
                .Include(application => application.SdAvgHorizontalAngle)
                .Include(application => application.SdAvgVerticalAngle)
                .Include(application => application.SdAvgSlopeDistance)
                .Include(application => application.SdAvgHorizontalDistance)
                .Include(application => application.SdAvgVerticalDistance)
                .Include(application => application.SdHorizontalAngle)
                .Include(application => application.SdVerticalAngle)
                .Include(application => application.SdSlopeDistance)
                .Include(application => application.SdHorizontalDistance)
                .Include(application => application.SdVerticalDistance)
                .Include(application => application.ReducedOrientation)
                .Include(application => application.Parameter)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<TPSMeasureForesightApplication>()
                .Include(application => application.Name)
                .Include(application => application.SdAvgHorizontalAngle)
                .Include(application => application.SdAvgVerticalAngle)
                .Include(application => application.SdAvgSlopeDistance)
                .Include(application => application.SdAvgHorizontalDistance)
                .Include(application => application.SdAvgVerticalDistance)
                .Include(application => application.SdHorizontalAngle)
                .Include(application => application.SdVerticalAngle)
                .Include(application => application.SdSlopeDistance)
                .Include(application => application.SdHorizontalDistance)
                .Include(application => application.SdVerticalDistance)
                .Include(application => application.ReducedOrientation)
                .Include(application => application.Parameter)
                .Compile();
        }
    }
}
