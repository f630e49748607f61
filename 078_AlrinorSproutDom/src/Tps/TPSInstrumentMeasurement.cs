#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Represents a measurement for a Tachymeter, a clamped/static stationed total station
    ///	measuring horizontal directions, distances and vertical angles.
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataType(typeof(TPSInstrumentMeasurementMetadata))]
    public sealed class TPSInstrumentMeasurement : TPSMeasurement, ITPSInstrumentMeasurement, System.IEquatable<TPSInstrumentMeasurement>
    {
        #region Fields
        
        /// <summary>
        /// The instrument's face (kind) in which the measurement is obtained.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "fk")]
        private FaceKind faceKind;
        
        /// <summary>
        /// The instrument's calibration.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "CAL")]
        private ITPSCalibration calibration;
        
        /// <summary>
        /// The instrument's inclination.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "I")]
        private IInclination inclination;
        
        /// <summary>
        /// The instrument's absolute distance accuracy.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ada")]
        private double absDistanceAccuracy;
        
        /// <summary>
        /// The instrument's relative distance accuracy.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "rda")]
        private double relDistanceAccuracy;
        
        /// <summary>
        /// The EDM kind used to measure.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "edmk")]
        private EDMKind eDMKind;
        
        /// <summary>
        /// The EDM mode used to measure.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "edmm")]
        private EDMMode eDMMode;
        
        /// <summary>
        /// The ATR mode used to measure.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "atrm")]
        private ATRMode aTRMode;
        
        #endregion // Fields

        #region ctor
        
        /// <summary>
        /// Initializes a new, mutable <see cref="TPSInstrumentMeasurement"/>.
        /// </summary>
        public TPSInstrumentMeasurement() 
            : base()
        {
            // Explicit default values from the domain model
            this.absDistanceAccuracy = double.NaN;
            this.relDistanceAccuracy = double.NaN;
        }

        /// <summary>
        /// Initializes a new, mutable <see cref="TPSInstrumentMeasurement"/>, created from the given other <see cref="TPSInstrumentMeasurement"/>.
        /// </summary>
        /// <param name="other">A <see cref="TPSInstrumentMeasurement"/> which is used to initialize the values.</param>
        public TPSInstrumentMeasurement(TPSInstrumentMeasurement other) 
        {
            // Explicit default values from the domain model
            this.absDistanceAccuracy = double.NaN;
            this.relDistanceAccuracy = double.NaN;

            this.CloneFrom(other);
        }
        #endregion // ctor

        #region Properties
        
        /// <summary>
        /// Gets or sets the instrument's face (kind) in which the measurement is obtained.
        /// </summary>
        /// <remarks>
        /// <para>This might be removed in the future.</para>
        /// </remarks>
        public FaceKind FaceKind 
        { 
            get                 
            {
                return this.faceKind;
            }
            set
            {
                base.ThrowIfReadOnly();

                this.faceKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the instrument's calibration.
        /// </summary>
        /// <remarks>
        /// <para>This might be removed in the future.</para>
        /// </remarks>
        public ITPSCalibration Calibration 
        { 
            get                 
            {
                return this.calibration;
            }
            set
            {
                this.ThrowIfReadOnly();

                this.calibration = value;
            }
        }

        /// <summary>
        /// Gets or sets the instrument's inclination.
        /// </summary>
        /// <remarks>
        /// <para>This might be removed in the future.</para>
        /// </remarks>
        public IInclination Inclination 
        { 
            get                 
            {
                return this.inclination;
            }
            set
            {
                this.ThrowIfReadOnly();

                this.inclination = value;
            }
        }

        /// <summary>
        /// Gets or sets the instrument's absolute distance accuracy.
        /// </summary>
        public double AbsDistanceAccuracy 
        { 
            get                 
            {
                return this.absDistanceAccuracy;
            }
            set
            {
                this.ThrowIfReadOnly();

                Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                this.absDistanceAccuracy = value;
            }
        }

        /// <summary>
        /// Gets or sets the instrument's relative distance accuracy.
        /// </summary>
        public double RelDistanceAccuracy 
        { 
            get                 
            {
                return this.relDistanceAccuracy;
            }
            set
            {
                this.ThrowIfReadOnly();

                this.relDistanceAccuracy = value;
            }
        }

        /// <summary>
        /// Gets or sets the EDM kind used to measure.
        /// </summary>
        public EDMKind EDMKind
        {
            get
            {
                return this.eDMKind;
            }
            set
            {
                base.ThrowIfReadOnly();

                this.eDMKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the EDM mode used to measure.
        /// </summary>
        /// <remarks>
        /// <para>The EDM mode describes the distance measuring sequence of an EDM measurement. E.g. if which sequences,
        /// short, long, tracking etc., are used for a distance measurement.</para>
        /// <para>This might be removed in the future.</para>
        /// </remarks>
        public EDMMode EDMMode 
        { 
            get                 
            {
                return this.eDMMode;
            }
            set
            {
                this.ThrowIfReadOnly();

                this.eDMMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the ATR mode used to measure.
        /// </summary>
        /// <remarks>
        /// <para>This might be removed in the future.</para>
        /// </remarks>
        public ATRMode ATRMode 
        { 
            get                 
            {
                return this.aTRMode;
            }
            set
            {
                this.ThrowIfReadOnly();

                this.aTRMode = value;
            }
        }

        #endregion // Properties

        #region Business

        #region IEquatable<TPSInstrumentMeasurement>

        #region Comparer and Hashcode builder

        static Alrinor.Sprout.Utility.EqualsBuilder<TPSInstrumentMeasurement> EqualsBuilder;

        static Alrinor.Sprout.Utility.HashCodeBuilder<TPSInstrumentMeasurement> HashCodeBuilder;

        #endregion // Comparer and Hashcode builder

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><value>true</value> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <value>false</value>.</returns>
        public bool Equals(TPSInstrumentMeasurement other)
        {
            if (!base.Equals((TPSMeasurement) other))
                return false;

            return TPSInstrumentMeasurementMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as TPSInstrumentMeasurement);
        }

        /// <inheritdoc cref="object.Equals(object)" />
        public bool Equals(ITPSInstrumentMeasurement other)
        {
            return TPSInstrumentMeasurementMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion // IEquatable<TPSInstrumentMeasurement>

        /// <summary>
        /// Make this instance read-only and return it.
        /// </summary>
        public TPSInstrumentMeasurement AsReadOnly()
        {
            base.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Make this instance constant and return it.
        /// </summary>
        public TPSInstrumentMeasurement AsConstant()
        {
            base.MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates a new writable instance of <see cref="TPSInstrumentMeasurement"/> and fills it with the values of this instance.
        /// </summary>
        /// <returns>A new writable <see cref="TPSInstrumentMeasurement"/>, populated with the values of this instance.</returns>
        public TPSInstrumentMeasurement CreateWritableClone()
        {
            return new TPSInstrumentMeasurement(this);
        }
        #endregion // Business
    }
}
#pragma warning restore 1591
