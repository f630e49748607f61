using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;


namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// Semantic domain class that implements a result for stakeout.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RoadStringlineStakeoutResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadStringlineStakeoutResult : RoadStringlinmiviLorResult, IRoadStringlineStakeoutResult, IEquatable<RoadStringlineStakeoutResult>
    {
        private static EqualsBuilder<RoadStringlineStakeoutResult> EqualsBuilder;
        private static HashCodeBuilder<RoadStringlineStakeoutResult> HashCodeBuilder;

        static RoadStringlineStakeoutResult()
        {
            // Setup properties.
            HashCodeBuilder =
                new HashCodeBuilder<RoadStringlineStakeoutResult>()
                    .Include<IPosition>(x => x.DesignPosition)
                    .Include<double>(x => x.DeltaNorthing)
                    .Include<double>(x => x.DeltaEasting)
                    .Include<double>(x => x.DeltaHeight)
                    .Include<double>(x => x.SlopeDistance)
                    .Include<double>(x => x.VerticalDistance)
                    .Include<double>(x => x.HorizontalDistance)
                    .Include<double>(x => x.Azimuth)
                .Compile();

            EqualsBuilder =
                new EqualsBuilder<RoadStringlineStakeoutResult>()
                    .Include<IPosition>(x => x.DesignPosition)
                    .Include<double>(x => x.DeltaNorthing)
                    .Include<double>(x => x.DeltaEasting)
                    .Include<double>(x => x.DeltaHeight)
                    .Include<double>(x => x.SlopeDistance)
                    .Include<double>(x => x.VerticalDistance)
                    .Include<double>(x => x.HorizontalDistance)
                    .Include<double>(x => x.Azimuth)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlineStakeoutResult"/> class.
        /// </summary>
        public RoadStringlineStakeoutResult() : base()
        {
            // Initialize fields.
            this.deltaNorthing = Double.NaN;
            this.deltaEasting = Double.NaN;
            this.deltaHeight = Double.NaN;
            this.slopeDistance = Double.NaN;
            this.verticalDistance = Double.NaN;
            this.horizontalDistance = Double.NaN;
            this.azimuth = Double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlineStakeoutResult"/> class.
        /// </summary>
        public RoadStringlineStakeoutResult(RoadStringlineStakeoutResult other) : base()
        {
            // Initialize fields.
            this.deltaNorthing = Double.NaN;
            this.deltaEasting = Double.NaN;
            this.deltaHeight = Double.NaN;
            this.slopeDistance = Double.NaN;
            this.verticalDistance = Double.NaN;
            this.horizontalDistance = Double.NaN;
            this.azimuth = Double.NaN;
            this.CloneFrom(other);
        }


        [DataMember(Name = "DP")]
        private IPosition designPosition;

        /// <summary>
        /// Gets or sets the design position.
        /// </summary>
        public IPosition DesignPosition
        {
            // BackingFieldGetter
            get
            {
                return designPosition; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                designPosition = value;
            }
        }


        [DataMember(Name = "dn")]
        private double deltaNorthing;

        /// <summary>
        /// Gets or sets the delta northing.
        /// </summary>
        public double DeltaNorthing
        {
            // BackingFieldGetter
            get
            {
                return deltaNorthing; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                deltaNorthing = value;
            }
        }


        [DataMember(Name = "de")]
        private double deltaEasting;

        /// <summary>
        /// Gets or sets the delta easting.
        /// </summary>
        public double DeltaEasting
        {
            // BackingFieldGetter
            get
            {
                return deltaEasting; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                deltaEasting = value;
            }
        }


        [DataMember(Name = "dh")]
        private double deltaHeight;

        /// <summary>
        /// Gets or sets the delta height.
        /// </summary>
        public double DeltaHeight
        {
            // BackingFieldGetter
            get
            {
                return deltaHeight; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                deltaHeight = value;
            }
        }


        [DataMember(Name = "sd")]
        private double slopeDistance;

        /// <summary>
        /// Gets or sets the slope distance.
        /// </summary>
        public double SlopeDistance
        {
            // BackingFieldGetter
            get
            {
                return slopeDistance; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                slopeDistance = value;
            }
        }


        [DataMember(Name = "vd")]
        private double verticalDistance;

        /// <summary>
        /// Gets or sets the vertical distance.
        /// </summary>
        public double VerticalDistance
        {
            // BackingFieldGetter
            get
            {
                return verticalDistance; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                verticalDistance = value;
            }
        }


        [DataMember(Name = "hd")]
        private double horizontalDistance;

        /// <summary>
        /// Gets or sets the horizontal distance.
        /// </summary>
        public double HorizontalDistance
        {
            // BackingFieldGetter
            get
            {
                return horizontalDistance; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                horizontalDistance = value;
            }
        }


        [DataMember(Name = "az")]
        private double azimuth;

        /// <summary>
        /// Gets or sets the azimuth.
        /// </summary>
        public double Azimuth
        {
            // BackingFieldGetter
            get
            {
                return azimuth; 
            }

            // BackingFieldSetter
            set {
                this.ThrowIfReadOnly();
                azimuth = value;
            }
        }



        public bool Equals(RoadStringlineStakeoutResult other)
        {
            return base.Equals((RoadStringlinmiviLorResult)other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RoadStringlineStakeoutResult);
        }

        public bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        public bool Equals(IRoadStringlineStakeoutResult other)
        {
            return RoadStringlineStakeoutResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RoadStringlineStakeoutResult AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public RoadStringlineStakeoutResult AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public RoadStringlineStakeoutResult CreateWritableClone()
        {
            return new RoadStringlineStakeoutResult(this);
        }
    }
}
