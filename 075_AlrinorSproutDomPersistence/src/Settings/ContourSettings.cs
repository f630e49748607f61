namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using Features;
    using Model;
    using Model.Constraints;
    using Utility;

    /// <summary>
    /// This is the class that records the application settings for a contour display.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ContourSettingsMetadata))]
    public class ContourSettings : PersistenceSettings, IContourSettings, IEquatable<ContourSettings>
    {
        #region Fields
        /// <summary>
        /// The default settings.
        /// </summary>
        private static readonly ContourSettings DefaultSettingsField = new ContourSettings().AsReadOnly();

        private static EqualsBuilder<ContourSettings> EqualsBuilder = new EqualsBuilder<ContourSettings>()
            .Include(x => x.MinorInterval)
            .Include(x => x.MajorFrequency)
            .Include(x => x.MinEdgeLength)
            .Include(x => x.ApplyMinEdgeLength)
            .Compile();

        private static HashCodeBuilder<ContourSettings> HashCodeBuilder = new HashCodeBuilder<ContourSettings>()
            .Include(x => x.MinorInterval)
            .Include(x => x.MajorFrequency)
            .Include(x => x.MinEdgeLength)
            .Include(x => x.ApplyMinEdgeLength)
            .Compile();

        /// <summary>
        /// The minorInterval of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "minin")]
        private double minorInterval;

        /// <summary>
        /// The majorFrequency of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "majfr")]
        private int majorFrequency;

        /// <summary>
        /// The smoothingKind of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "csk")]
        private ContourSmoothingKind smoothingKind;

        /// <summary>
        /// The minNumberOfPoints of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "mnp")]
        private int minNumberOfPoints;

        /// <summary>
        /// The minEdgeLength of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "minel")]
        private double minEdgeLength;

        /// <summary>
        /// The maxEdgeLength of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "maxel")]
        private double maxEdgeLength;

        /// <summary>
        /// The applyMinEdgeLength of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "aminel")]
        private bool applyMinEdgeLength;

        /// <summary>
        /// The smoothingIntensity of backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "si")]
        private int smoothingIntensity;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ContourSettings"/> class.
        /// </summary>
        public ContourSettings()
        {
            this.minorInterval = 10.0;
            this.majorFrequency = 5;
            this.smoothingKind = ContourSmoothingKind.BSpline;
            this.minNumberOfPoints = 4;
            this.minEdgeLength = 0.5;
            this.maxEdgeLength = 0.5;
            this.applyMinEdgeLength = true;
            this.smoothingIntensity = 10;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourSettings"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public ContourSettings(ContourSettings other)
        {
            this.minorInterval = 10.0;
            this.majorFrequency = 5;
            this.smoothingKind = ContourSmoothingKind.BSpline;
            this.minNumberOfPoints = 4;
            this.minEdgeLength = 0.5;
            this.maxEdgeLength = 0.5;
            this.applyMinEdgeLength = true;
            this.smoothingIntensity = 10;
            this.CloneFrom(other);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the default contour settings.
        /// </summary>
        /// <value>
        /// The contour settings.
        /// </value>
        public static ContourSettings Default
        {
            get { return DefaultSettingsField; }
        }

        /// <summary>
        /// Gets the settings key.
        /// </summary>
        /// <value>
        /// The settings key.
        /// </value>
        public override string SettingsKey
        {
            get { return "Contour"; }
        }

        /// <summary>
        /// Gets the minorInterval.
        /// </summary>
        /// <value>The minorInterval value.</value>
        public double MinorInterval
        {
            get
            {
                return this.minorInterval;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.minorInterval = value;
            }
        }

        /// <summary>
        /// Gets the majorFrequency.
        /// </summary>
        /// <value>The majorFrequency value.</value>
        public int MajorFrequency
        {
            get
            {
                return this.majorFrequency;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.majorFrequency = value;
            }
        }

        /// <summary>
        /// Gets the smoothingKind.
        /// </summary>
        /// <value>The smoothingKind value.</value>
        public ContourSmoothingKind SmoothingKind
        {
            get
            {
                return this.smoothingKind;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.smoothingKind = value;
            }
        }

        /// <summary>
        /// Gets the minNumberOfPoints.
        /// </summary>
        /// <value>The minNumberOfPoints value.</value>
        public int MinNumberOfPoints
        {
            get
            {
                return this.minNumberOfPoints;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<int>.ThrowIfNotSatisfied(value);
                this.minNumberOfPoints = value;
            }
        }

        /// <summary>
        /// Gets the minEdgeLength.
        /// </summary>
        /// <value>The minEdgeLength value.</value>
        public double MinEdgeLength
        {
            get
            {
                return this.minEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.minEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets the maxEdgeLength.
        /// </summary>
        /// <value>The maxEdgeLength value.</value>
        public double MaxEdgeLength
        {
            get
            {
                return this.maxEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets the applyMinEdgeLength.
        /// </summary>
        /// <value>The applyMinEdgeLength value.</value>
        public bool ApplyMinEdgeLength
        {
            get
            {
                return this.applyMinEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.applyMinEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets the smoothingIntensity.
        /// </summary>
        /// <value>The smoothingIntensity value.</value>
        public int SmoothingIntensity
        {
            get
            {
                return this.smoothingIntensity;
            }

            set
            {
                this.ThrowIfReadOnly();
                IntegerWrapConstraint.Ensure(ref value, 0, 20);
                this.smoothingIntensity = value;
            }
        }

        /// <summary>
        /// Gets or sets the smoothing intensity kind.
        /// </summary>
        public ContourSmoothingIntensityKind SmoothingIntensityKind
        {
            get { return Enum.IsDefined(typeof(ContourSmoothingIntensityKind), this.SmoothingIntensity) ? (ContourSmoothingIntensityKind)this.SmoothingIntensity : ContourSmoothingIntensityKind.Custom; }
            set { this.SmoothingIntensity = (int)value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Determines whether the specified <see cref="ContourSettings" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The settings to compare with this instance.</param>
        /// <returns><c>true</c> if the settings are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(ContourSettings other)
        {
            // call the base class Equals method to ensure all properties of the base class are compared
            return (base.Equals(other) && EqualsBuilder.AreEqual(this, other));
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ContourSettings);
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Whether the contour settings are equal.</returns>
        public bool Equals(IContourSettings other)
        {
            return ContourSettingsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only.
        /// </summary>
        /// <returns>This instance as read-only.</returns>
        public ContourSettings AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance read-only and constant.
        /// </summary>
        /// <returns>
        /// This instance as constant.
        /// </returns>
        public ContourSettings AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        #endregion
    }
}
