#pragma warning disable CS0659 // 'class' overrides Object.Equals(object o) but does not override Object.GetHashCode()
#pragma warning disable CS0661 // 'class' defines operator == or operator != but does not override Object.GetHashCode()
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Runtime.Serialization.Formatters.Binary;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;


    using System.Linq.Expressions;


    /// <summary>
    /// Class implementing the RoadLayerStakeoutResult.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RoadLayerStakeoutResultMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadLayerStakeoutResult : RoadLayerSurveyResult, IRoadLayerStakeoutResult, IEquatable<RoadLayerStakeoutResult>
    {

        /// <summary>
        /// The equals builder
        /// </summary>
        private static EqualsBuilder<RoadLayerStakeoutResult> EqualsBuilder = new EqualsBuilder<RoadLayerStakeoutResult>().Include(p => p.DesignPosition).Include(p => p.DeltaNorthing).Include(p => p.DeltaEasting).Include(p => p.DeltaHeight).Include(p => p.SlopeDistance).Include(p => p.VerticalDistance).Include(p => p.HorizontalDistance).Include(p => p.Azimuth).Compile();

        /// <summary>
        /// The hash code builder
        /// </summary>
        private static HashCodeBuilder<RoadLayerStakeoutResult> HashCodeBuilder = new HashCodeBuilder<RoadLayerStakeoutResult>().Include(p => p.DesignPosition).Include(p => p.DeltaNorthing).Include(p => p.DeltaEasting).Include(p => p.DeltaHeight).Include(p => p.SlopeDistance).Include(p => p.VerticalDistance).Include(p => p.HorizontalDistance).Include(p => p.Azimuth).Compile();

        /// <summary>
        /// The design position
        /// </summary>
        [DataMember(Name = "DP")]
        private IPosition designPosition;

        /// <summary>
        /// The delta northing
        /// </summary>
        [DataMember(Name = "dn")]
        private double deltaNorthing = double.NaN;

        /// <summary>
        /// The delta easting
        /// </summary>
        [DataMember(Name = "de")]
        private double deltaEasting = double.NaN;

        /// <summary>
        /// The delta height
        /// </summary>
        [DataMember(Name = "dh")]
        private double deltaHeight = double.NaN;

        /// <summary>
        /// The slope distance
        /// </summary>
        [DataMember(Name = "sd")]
        private double slopeDistance = double.NaN;

        /// <summary>
        /// The vertical distance
        /// </summary>
        [DataMember(Name = "vd")]
        private double verticalDistance = double.NaN;

        /// <summary>
        /// The horizontal distance
        /// </summary>
        [DataMember(Name = "hd")]
        private double horizontalDistance = double.NaN;

        /// <summary>
        /// The azimuth
        /// </summary>
        [DataMember(Name = "az")]
        private double azimuth = double.NaN;



        /// <summary>
        /// Initializes a new instance of the <see cref="RoadLayerStakeoutResult"/> class.
        /// </summary>
        public RoadLayerStakeoutResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadLayerStakeoutResult" /> class applying the values of
        /// the specified instance to the new instance.
        /// </summary>
        /// <param name="other">
        /// The instance containing the values to set for this instance.
        /// </param>
        public RoadLayerStakeoutResult(RoadLayerStakeoutResult other)
        {
            CloneFrom(other);
        }

        // implements IRoadLayerStakeoutResult interface

        /// <summary>
        /// Gets or sets the design position.
        /// </summary>
        /// <value>
        /// The design position.
        /// </value>
        public IPosition DesignPosition
        {

            get { return designPosition; }


            set
            {

                ThrowIfReadOnly();



                designPosition = value;


            }
        }

        /// <summary>
        /// Gets or sets the delta northing.
        /// </summary>
        /// <value>
        /// The delta northing.
        /// </value>
        public double DeltaNorthing
        {

            get { return deltaNorthing; }


            set
            {

                ThrowIfReadOnly();


                deltaNorthing = value;


            }
        }

        /// <summary>
        /// Gets or sets the delta easting.
        /// </summary>
        /// <value>
        /// The delta easting.
        /// </value>
        public double DeltaEasting
        {

            get { return deltaEasting; }


            set
            {

                ThrowIfReadOnly();


                deltaEasting = value;


            }
        }

        /// <summary>
        /// Gets or sets the delta height.
        /// </summary>
        /// <value>
        /// The delta height.
        /// </value>
        public double DeltaHeight
        {

            get { return deltaHeight; }


            set
            {

                ThrowIfReadOnly();


                deltaHeight = value;


            }
        }

        /// <summary>
        /// Gets or sets the slope distance.
        /// </summary>
        /// <value>
        /// The slope distance.
        /// </value>
        public double SlopeDistance
        {

            get { return slopeDistance; }


            set
            {

                ThrowIfReadOnly();


                slopeDistance = value;


            }
        }

        /// <summary>
        /// Gets or sets the vertical distance.
        /// </summary>
        /// <value>
        /// The vertical distance.
        /// </value>
        public double VerticalDistance
        {

            get { return verticalDistance; }


            set
            {

                ThrowIfReadOnly();


                verticalDistance = value;


            }
        }

        /// <summary>
        /// Gets or sets the horizontal distance.
        /// </summary>
        /// <value>
        /// The horizontal distance.
        /// </value>
        public double HorizontalDistance
        {

            get { return horizontalDistance; }


            set
            {

                ThrowIfReadOnly();


                horizontalDistance = value;


            }
        }

        /// <summary>
        /// Gets or sets the azimuth.
        /// </summary>
        /// <value>
        /// The azimuth.
        /// </value>
        public double Azimuth
        {

            get { return azimuth; }


            set
            {

                ThrowIfReadOnly();


                azimuth = value;


            }
        }



        /// <summary>
        /// Determines whether the specified <see cref="RoadLayerStakeoutResult"/> instance is equal to the current instance.
        /// </summary>
        /// <param name="other">The object to compare with the current instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="RoadLayerStakeoutResult" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(RoadLayerStakeoutResult other)
        {
            if (!base.Equals(other)) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RoadLayerStakeoutResult);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IRoadStakeoutResult"/> instance is equal to the current instance.
        /// </summary>
        /// <param name="other">The object to compare with the current instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="IRoadStakeoutResult" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IRoadLayerStakeoutResult"/> instance is equal to the current instance.
        /// </summary>
        /// <param name="other">The object to compare with the current instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="IRoadLayerStakeoutResult" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IRoadLayerStakeoutResult other)
        {
            return RoadLayerStakeoutResultMetadata.AreEqual(this, other);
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
        /// Returns a read-only instance of this class.
        /// </summary>
        /// <returns>
        /// A read-only instance.
        /// </returns>
        public RoadLayerStakeoutResult AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Returns a constant, read-only instance of this class.
        /// </summary>
        /// <returns>
        /// A constant, read-only instance.
        /// </returns>
        public RoadLayerStakeoutResult AsConstant()
        {
            MakeConstant();

            return this;
        }

        /// <summary>
        /// Returns a writable clone of this instance.
        /// </summary>
        /// <returns>
        /// A writable clone.
        /// </returns>
        public RoadLayerStakeoutResult CreateWritableClone()
        {
            return new RoadLayerStakeoutResult(this);
        }
    }
}
