namespace Alrinor.Sprout.Dom.Averaging
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Concrete <see cref="IAveragePoint"/> class responsible for:
    /// 
    ///   Averaging Status
    /// 
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AveragePointMetadata))]
    [Serializable]
    public sealed class AveragePoint : DomainObject, IAveragePoint, IMetadataProvider, IEquatable<IAveragePoint>, IEquatable<AveragePoint>
    {
        #region private GENERATED fields

        /// <summary>
        /// Builds equality for two <see cref="AveragePoint"/> instances.
        /// </summary>
        private static readonly EqualsBuilder<AveragePoint> EqualsBuilder;

        /// <summary>
        /// Builds the hash code from deterministic characteristics of a <see cref="AveragePoint"/>
        /// instance.
        /// </summary>
        private static readonly HashCodeBuilder<AveragePoint> HashCodeBuilder;

        /// <summary><para>The technical point that must be part of the averaging</para></summary>
        [DataMember (Name = "TP")]
        private ITechnicalPoint technicalPoint;

        /// <summary><para>The position of the averaged linear</para></summary>
        [DataMember (Name = "HP")]
        private IPosition homogenizedPosition;

        /// <summary><para>The horizontal coordinate difference between start and end of the averaging
        /// linear</para></summary>
        private double dX;

        /// <summary><para>The vertical coordinate difference between start and end of the averaging
        /// linear</para></summary>
        private double dY;

        /// <summary><para>The deviation of Z values from the plane</para></summary>
        private double dZ;

        /// <summary><para>The horizontal distance</para></summary>
        [DataMember (Name = "hd")]
        private double horizontalDistance;

        /// <summary><para>The height difference</para></summary>
        [DataMember (Name = "hgtd")]
        private double heightDifference;

        /// <summary><para>The result of an averaging calculation</para></summary>
        [DataMember (Name = "as")]
        private AveragingStatus averagingStatus;

        #endregion

        #region constructors

        /// <summary>
        /// Creates an averaging point for the given technical point.
        /// </summary>
        public AveragePoint (ITechnicalPoint technicalPoint)
        {
            homogenizedPosition = new Position ();
            dX = double.NaN;
            dY = double.NaN;
            dZ = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;

            if (technicalPoint == null)
            {
                throw new ArgumentNullException ("technicalPoint");
            }

            this.technicalPoint = technicalPoint;
        }

        public AveragingUsage AveragingUsage
        {
            get
            {
                var _technicalPoint = technicalPoint;
                if (_technicalPoint == null)
                {
                    return Alrinor.Sprout.Dom.Averaging.AveragingUsage.Automatically;
                }
                return _technicalPoint.AveragingUsage;
            }
            set
            {
                if (technicalPoint == null)
                {
                    throw new InvalidOperationException ("Navigator or set setter has not been intialized");
                }
                technicalPoint.AveragingUsage = value;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AveragePoint ()
        {
            homogenizedPosition = new Position ();
            dX = double.NaN;
            dY = double.NaN;
            dZ = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The other object to copy the properties from</param>
        public AveragePoint (AveragePoint other)
        {
            homogenizedPosition = new Position ();
            dX = double.NaN;
            dY = double.NaN;
            dZ = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;

            CloneFrom (other);
        }

        #endregion

        #region property getters / setters

        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return technicalPoint;
            }
            set
            {
                this.ThrowIfReadOnly ();
                NotNullConstraint.ThrowIfNotSatisfied (value);
                technicalPoint = value;
            }
        }

        /// <see cref="IPosition"/>
        public IPosition HomogenizedPosition
        {
            get
            {
                return homogenizedPosition;
            }
            set
            {
                this.ThrowIfReadOnly ();
                NotNullConstraint.ThrowIfNotSatisfied (value);
                homogenizedPosition = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public double DX
        {
            get
            {
                return dX;
            }
            set
            {
                this.ThrowIfReadOnly ();
                dX = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public double DY
        {
            get
            {
                return dY;
            }
            set
            {
                this.ThrowIfReadOnly ();
                dY = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public double DZ
        {
            get
            {
                return dZ;
            }
            set
            {
                this.ThrowIfReadOnly ();
                dZ = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public double HorizontalDistance
        {
            get
            {
                return horizontalDistance;
            }
            set
            {
                this.ThrowIfReadOnly ();
                horizontalDistance = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public double HeightDifference
        {
            get
            {
                return heightDifference;
            }
            set
            {
                this.ThrowIfReadOnly ();
                heightDifference = value;
            }
        }

        /// <see cref="IAveragePoint"/>
        public AveragingStatus AveragingStatus
        {
            get
            {
                return averagingStatus;
            }
            set
            {
                this.ThrowIfReadOnly ();
                averagingStatus = value;
            }
        }

        #endregion

        #region generated members

        /// <summary>
        /// Executes a type-safe equals comparing.
        /// </summary>
        /// <param name="other">
        /// Other object to check on equality with current
        /// </param>
        /// <returns>
        /// True if other one is equal, else false
        /// </returns>
        public bool Equals (AveragePoint other)
        {
            if (ReferenceEquals (other, null))
            {
                return false;
            }
            if (other.GetType () != GetType ())
            {
                return false;
            }
            return EqualsBuilder.AreEqual (this, other);
        }

        /// <summary>
        /// Executes a type-safe equals comparing.
        /// </summary>
        /// <param name="obj">
        /// Other object to check on equality with current
        /// </param>
        /// <returns>
        /// True if other one is equal, else false
        /// </returns>
        public override bool Equals (object obj)
        {
            AveragePoint castResult = obj as AveragePoint;
            return Equals (castResult);
        }

        /// <summary>
        /// Executes a type-safe equals comparing.
        /// </summary>
        /// <param name="other">
        /// Other object to check on equality with current
        /// </param>
        /// <returns>
        /// True if other one is equal, else false
        /// </returns>
        public bool Equals (IAveragePoint other)
        {
            return AveragePointMetadata.AreEqual (this, other);
        }

        /// <summary>
        /// Hashes the current value using domain criterions.
        /// </summary>
        /// <return>
        /// int hash value of the object's current state
        /// </return>
        public override int GetHashCode ()
        {
            return HashCodeBuilder.ComputeHashCode (this, GetType ().GetHashCode ());
        }

        /// <summary>
        /// Trys to make the current instance readonly.
        /// </summary>
        /// <returns>
        /// The insatnce as readonly
        /// </returns>
        public AveragePoint AsReadOnly ()
        {
            MakeReadOnly ();
            return this;
        }

        /// <summary>
        /// This method will set the instance and all referenced domain objects as well as
        /// collection elements as read only what leads those to no longer propagate events once
        /// they're changing.
        /// 
        /// The clone as a way to still have this ability will be returned.
        /// 
        /// If an instance is in state constant you are still not able to clone it!
        /// </summary>
        /// <return>
        /// The object's instance
        /// </return>
        public AveragePoint AsConstant ()
        {
            MakeConstant ();
            return this;
        }

        /// <summary>
        /// This method will return a writable clone instead of a readonly.
        /// 
        /// If an instance is in state constant you are still not able to clone it!
        /// </summary>
        /// <return>
        /// A writable typed clone
        /// </return>
        public AveragePoint CreateWritableClone ()
        {
            return new AveragePoint (this);
        }

        /// <summary>
        /// Static constructor to initialize the equality and hash code builders.
        /// </summary>
        static AveragePoint ()
        {
            EqualsBuilder = new EqualsBuilder<AveragePoint> ()
                .Include<ITechnicalPoint> (obj => obj.TechnicalPoint)
                .Include<IPosition> (obj => obj.HomogenizedPosition)
                .Include<double> (obj => obj.DX)
                .Include<double> (obj => obj.DY)
                .Include<double> (obj => obj.DZ)
                .Include<double> (obj => obj.HorizontalDistance)
                .Include<double> (obj => obj.HeightDifference)
                .Include<AveragingUsage> (obj => obj.AveragingUsage)
                .Include<AveragingStatus> (obj => obj.AveragingStatus)
                .Compile ();

            HashCodeBuilder = new HashCodeBuilder<AveragePoint> ()
                .Include<ITechnicalPoint> (obj => obj.TechnicalPoint)
                .Include<IPosition> (obj => obj.HomogenizedPosition)
                .Include<double> (obj => obj.DX)
                .Include<double> (obj => obj.DY)
                .Include<double> (obj => obj.DZ)
                .Include<double> (obj => obj.HorizontalDistance)
                .Include<double> (obj => obj.HeightDifference)
                .Include<AveragingUsage> (obj => obj.AveragingUsage)
                .Include<AveragingStatus> (obj => obj.AveragingStatus)
                .Compile ();
        }
        #endregion
    }
}
