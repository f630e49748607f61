namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// A PolarStereographic is a ProjectionParam that holds the parameters of a polar stereographic projection.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PolarStereographicMetadata))]
    public sealed class PolarStereographic : ProjectionParam, IPolarStereographic, IEquatable<IPolarStereographic>, IEquatable<PolarStereographic>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarStereographic"/> class.
        /// </summary>
        public PolarStereographic() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarStereographic"/> class that is a clone of another.
        /// </summary>
        /// <param name="other">The PolarStereographic to clone.</param>
        public PolarStereographic(PolarStereographic other)
        {
            this.CloneFrom(other);
        }

        #endregion Constructor

        #region PolarStereographic Properties

        /// <summary>
        /// Gets or sets the FalseE
        /// </summary>
        public double FalseE
        {
            get { return this.falseE; }
            set
            {
                this.ThrowIfReadOnly();
                this.falseE = value;
            }
        }

        /// <summary>
        /// Gets or sets the FalseN
        /// </summary>
        public double FalseN
        {
            get { return this.falseN; }
            set
            {
                this.ThrowIfReadOnly();
                this.falseN = value;
            }
        }

        /// <summary>
        /// Gets or sets the Phi0
        /// </summary>
        public double Phi0
        {
            get { return this.phi0; }
            set
            {
                this.ThrowIfReadOnly();
                this.phi0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Lambda0
        /// </summary>
        public double Lambda0
        {
            get { return this.lambda0; }
            set
            {
                this.ThrowIfReadOnly();
                this.lambda0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Scale
        /// </summary>
        public double Scale
        {
            get { return this.scale; }
            set
            {
                this.ThrowIfReadOnly();
                this.scale = value;
            }
        }

        #endregion PolarStereographic Properties

        #region IEquatable<PolarStereographic> and IEquatable<T> Members

        /// <summary>
        /// Returns true if this instance and another PolarStereographic are equal, false otherwise.
        /// </summary>
        /// <param name="other">The PolarStereographic to compare with this instance.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public bool Equals(PolarStereographic other)
        {
            return other != null && base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        #endregion IEquatable<PolarStereographic> and IEquatable<T> Members

        #region Overriden Object Members

        /// <summary>
        /// Returns a value indicating whether the current object is equal to another object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if the current object is equal to another object, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as PolarStereographic);
        }

        /// <summary>
        /// Returns a value indicating whether the current object is equal to another object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>True if the current object is equal to another object, false otherwise.</returns>
        public bool Equals(IPolarStereographic other)
        {
            return PolarStereographicMetadata.AreEqual(this, other);
        }
        #endregion Overriden Object Members

        #region Overriden Object Members

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit hash code. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion Overriden Object Members

        #region Special Members

        /// <summary>
        /// Makes this PolarStereographic read-only.
        /// </summary>
        /// <returns>Itself as read-only</returns>
        public PolarStereographic AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this PolarStereographic constant.
        /// </summary>
        /// <returns>A constant version of this instance.</returns>
        public PolarStereographic AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a new writable polarStereographic that is a clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public PolarStereographic CreateWritableClone()
        {
            return new PolarStereographic(this);
        }
        #endregion Special Members

        #region Private Members

        /// <summary>
        /// EqualsBuilder instance using reflection
        /// </summary>
        private static EqualsBuilder<PolarStereographic> EqualsBuilder =
            new EqualsBuilder<PolarStereographic>()
                .IncludeWithPrecision(x => x.FalseE, Tolerance.ToleranceDoubleSixDigits)
                .IncludeWithPrecision(x => x.FalseN, Tolerance.ToleranceDoubleSixDigits)
                .Include(x => x.Phi0)
                .Include(x => x.Lambda0)
                .IncludeWithPrecision(x => x.Scale, Tolerance.ToleranceDoubleSixDigits)
                .Compile();

        /// <summary>
        /// HashCodeBuilder instance using reflection
        /// </summary>
        private static HashCodeBuilder<PolarStereographic> HashCodeBuilder =
            new HashCodeBuilder<PolarStereographic>()
                .IncludeWithPrecision(x => x.FalseE, Tolerance.ToleranceDoubleSixDigits)
                .IncludeWithPrecision(x => x.FalseN, Tolerance.ToleranceDoubleSixDigits)
                .Include(x => x.Phi0)
                .Include(x => x.Lambda0)
                .IncludeWithPrecision(x => x.Scale, Tolerance.ToleranceDoubleSixDigits)
                .Compile();
        #endregion Private Members
#pragma warning restore 659
#pragma warning restore 693

#pragma warning disable 169, 414

        #region Fields

        [DataMember(Name="fe")]
        private double falseE;

        [DataMember(Name="fn")]
        private double falseN;

        [DataMember(Name="p0")]
        private double phi0;

        [DataMember(Name="l0")]
        private double lambda0;

        [DataMember(Name="s")]
        private double scale;

        #endregion Fields
    }
}
