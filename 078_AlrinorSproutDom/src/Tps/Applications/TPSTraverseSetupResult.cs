namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// This class represents a tps traverse setup result.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSTraverseSetupResultMetadata))]
    public sealed partial class TPSTraverseSetupResult : DomainObject, ITPSTraverseSetupResult, IMetadataProvider, IEquatable<ITPSTraverseSetupResult>, IEquatable<TPSTraverseSetupResult>
    {
        /// <summary>
        /// The EqualsBuilder to use to implement Equals.
        /// </summary>
        private static readonly EqualsBuilder<TPSTraverseSetupResult> EqualsBuilder =
            new EqualsBuilder<TPSTraverseSetupResult>()
            .Include(x => x.AdjustedPoint)
            .Include(x => x.PreliminaryPosition)
            .Include(x => x.PreliminaryAngleCorrection)
            .Include(x => x.PreliminaryDeparture)
            .Include(x => x.PreliminaryLatitude)
            .Compile();

        /// <summary>
        /// The HashCodeBuilder to use to implement GetHashCode.
        /// </summary>
        private static readonly HashCodeBuilder<TPSTraverseSetupResult> HashCodeBuilder =
            new HashCodeBuilder<TPSTraverseSetupResult>()
            .Include(x => x.AdjustedPoint)
            .Include(x => x.PreliminaryPosition)
            .Include(x => x.PreliminaryAngleCorrection)
            .Include(x => x.PreliminaryDeparture)
            .Include(x => x.PreliminaryLatitude)
            .Compile();

        /// <summary>
        /// The storage for the AdjustedPoint property.
        /// </summary>
        [DataMember(Name = "AP")]
        private ITechnicalPoint adjustedPoint;

        /// <summary>
        /// The storage for the PreliminaryPosition property.
        /// </summary>
        [DataMember(Name = "PP")]
        private IPosition preliminaryPosition;

        /// <summary>
        /// The storage for the PreliminaryAngleCorrection property.
        /// </summary>
        [DataMember(Name = "pac")]
        private double preliminaryAngleCorrection;

        /// <summary>
        /// The storage for the PreliminaryDeparture property.
        /// </summary>
        [DataMember(Name = "pd")]
        private double preliminaryDeparture;

        /// <summary>
        /// The storage for the PreliminaryLatitude property.
        /// </summary>
        [DataMember(Name = "pl")]
        private double preliminaryLatitude;

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSTraverseSetupResult" /> class.
        /// </summary>
        public TPSTraverseSetupResult()
        {
            this.preliminaryAngleCorrection = double.NaN;
            this.preliminaryDeparture = double.NaN;
            this.preliminaryLatitude = double.NaN;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the adjusted detailled tps technical point.
        /// </summary>
        /// <value>The adjusted point.</value>
        public ITechnicalPoint AdjustedPoint
        {
            get
            {
                return this.adjustedPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.adjustedPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the preliminary position.
        /// </summary>
        /// <value>The preliminary position.</value>
        public IPosition PreliminaryPosition
        {
            get
            {
                return this.preliminaryPosition;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.preliminaryPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the preliminary angle correction.
        /// </summary>
        /// <value>The preliminary angle correction.</value>
        public double PreliminaryAngleCorrection
        {
            get
            {
                return this.preliminaryAngleCorrection;
            }

            set
            {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -6.283185307179586D, 6.283185307179586D);
                this.preliminaryAngleCorrection = value;
            }
        }

        /// <summary>
        /// Gets or sets the preliminary departure.
        /// </summary>
        /// <value>The preliminary departure.</value>
        public double PreliminaryDeparture
        {
            get
            {
                return this.preliminaryDeparture;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.preliminaryDeparture = value;
            }
        }

        /// <summary>
        /// Gets or sets the preliminary latitude.
        /// </summary>
        /// <value>The preliminary latitude.</value>
        public double PreliminaryLatitude
        {
            get
            {
                return this.preliminaryLatitude;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.preliminaryLatitude = value;
            }
        }

        #endregion

        #region Equals implementation

        /// <summary>
        /// Indicates whether this domain object is equal to another.
        /// </summary>
        /// <param name="other">The other domain object to compare to.</param>
        /// <returns><c>true</c> if the objects are equal, <c>false</c> otherwise.</returns>
        public bool Equals(TPSTraverseSetupResult other)
        {
            if ((other == null) || (other.GetType() != this.GetType()))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Indicates whether this domain object is equal to another.
        /// </summary>
        /// <param name="obj">The other domain object to compare to.</param>
        /// <returns><c>true</c> if the objects are equal, <c>false</c> otherwise.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSTraverseSetupResult);
        }

        /// <summary>
        /// Indicates whether this domain object is equal to another.
        /// </summary>
        /// <param name="other">The other domain object to compare to.</param>
        /// <returns><c>true</c> if the objects are equal, <c>false</c> otherwise.</returns>
        public bool Equals(ITPSTraverseSetupResult other)
        {
            return TPSTraverseSetupResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets a hash code for this instance.
        /// </summary>
        /// <returns>A hash code composited from all domain object's properties.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        #endregion

        #region IReadWritable implementation

        /// <summary>
        /// Makes an existing writable domain object read-only.
        /// </summary>
        /// <returns>
        /// The <see cref="TPSTraverseSetupResult" /> (remark: does not return a new object).
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// If setting the readonly flag failed (e.g. when the object was already readonly and the lambda in MakeReadOnly returns false).
        /// </exception>
        public TPSTraverseSetupResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes an existing writable domain object constant.
        /// </summary>
        /// <returns>
        /// The <see cref="TPSTraverseSetupResult" /> (remark: does not return a new object).
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// If setting the constant flag failed (e.g. when the object was already constant and the lambda in MakeConstant returns false).
        /// </exception>
        public TPSTraverseSetupResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public TPSTraverseSetupResult(TPSTraverseSetupResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a writable clone of a domain object.
        /// </summary>
        /// <returns>
        /// The <see cref="TPSTraverseSetupResult" />.
        /// </returns>
        public TPSTraverseSetupResult CreateWritableClone()
        {
            return new TPSTraverseSetupResult(this);
        }

        #endregion
    }
}
