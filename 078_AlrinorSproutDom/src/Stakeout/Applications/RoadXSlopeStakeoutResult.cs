namespace Alrinor.Sprout.Dom.Stakeout.Applications {
    /// <summary>
    /// Generated class that combines generic properties of stakeout and road survey with readonly mechanism and
    /// metadata support. Combines properties of single road stakeout and road cross slope survey.
    ///
    /// The <see cref="DesignPosition"/> and <see cref="DeltaNorthing"/>, <see cref="DeltaEasting"/>, <see cref="DeltaHeight"/>
    /// describe the cartesian deviations to the design position.
    /// The other properties <see cref="SlopeDistance"/> and <see cref="VerticalDistance"/>, <see cref="HorizontalDistance"/>,
    /// <see cref="Azimuth"/> describe the polar deviations to the design position.
    /// A result can be read-only  and or constant.
    /// </summary>
    [global::System.Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(RoadXSlopeStakeoutResultMetadata))]
    public sealed class RoadXSlopeStakeoutResult : RoadXSlopmiviLorResult,
        IRoadXSlopeStakeoutResult,
        global::System.IEquatable<RoadXSlopeStakeoutResult> {
        private static global::Alrinor.Sprout.Utility.EqualsBuilder<RoadXSlopeStakeoutResult> EqualsBuilder;
        private static global::Alrinor.Sprout.Utility.HashCodeBuilder<RoadXSlopeStakeoutResult> HashCodeBuilder;

        /// <summary>
        /// The short data member names are the serialized keys; renaming one breaks reading data
        /// that was written earlier.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "DP")]
        private global::Alrinor.Sprout.Dom.IPosition designPosition;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "dn")]
        private double deltaNorthing;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "de")]
        private double deltaEasting;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "dh")]
        private double deltaHeight;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "sd")]
        private double slopeDistance;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "vd")]
        private double verticalDistance;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "hd")]
        private double horizontalDistance;
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "az")]
        private double azimuth;

        /// <summary>
        /// The equality and hash builders must list the same members; a member added to only one of
        /// them lets two equal results produce different hash codes.
        /// </summary>
        static RoadXSlopeStakeoutResult() {
            // The lambdas are compiled once per type here and then shared by every instance and
            // every comparison.
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<RoadXSlopeStakeoutResult>()
                .Include<global::Alrinor.Sprout.Dom.IPosition>(result => result.DesignPosition)
                .Include<double>(result => result.DeltaNorthing)
                .Include<double>(result => result.DeltaEasting)
                .Include<double>(result => result.DeltaHeight)
                .Include<double>(result => result.SlopeDistance)
                .Include<double>(result => result.VerticalDistance)
                .Include<double>(result => result.HorizontalDistance)
                .Include<double>(result => result.Azimuth)
                .Compile();
            HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<RoadXSlopeStakeoutResult>()
                .Include<global::Alrinor.Sprout.Dom.IPosition>(result => result.DesignPosition)
                .Include<double>(result => result.DeltaNorthing)
                .Include<double>(result => result.DeltaEasting)
                .Include<double>(result => result.DeltaHeight)
                .Include<double>(result => result.SlopeDistance)
                .Include<double>(result => result.VerticalDistance)
                .Include<double>(result => result.HorizontalDistance)
                .Include<double>(result => result.Azimuth)
                .Compile();
        }

        /// <summary>
        /// Default constructor of class RoadXSlopeStakeoutResult.
        /// </summary>
        public RoadXSlopeStakeoutResult() {
            // NaN marks a deviation or distance that has not been measured yet, so a fresh result
            // never passes for a genuine zero offset.
            deltaNorthing = double.NaN;
            deltaEasting = double.NaN;
            deltaHeight = double.NaN;
            slopeDistance = double.NaN;
            verticalDistance = double.NaN;
            horizontalDistance = double.NaN;
            azimuth = double.NaN;
        }

        /// <summary>
        /// Copy constructor of class RoadXSlopeStakeoutResult that creates a deep copy of this result.
        /// </summary>
        ///
        /// <param name="other">The other to copy.</param>
        public RoadXSlopeStakeoutResult(RoadXSlopeStakeoutResult other) {
            deltaNorthing = double.NaN;
            deltaEasting = double.NaN;
            deltaHeight = double.NaN;
            slopeDistance = double.NaN;
            verticalDistance = double.NaN;
            horizontalDistance = double.NaN;
            azimuth = double.NaN;
            // Every field is reset to NaN before CloneFrom so that anything CloneFrom leaves
            // untouched still reads as not measured rather than zero; CloneFrom is defined outside
            // this class, so how deep the copy goes depends on it.
            CloneFrom(other);
        }

        /// <summary>
        /// The design position. The position, where we want our polar measurement.
        /// This can be any position, but most often it is the origin of the polar measurement.
        /// </summary>
        public global::Alrinor.Sprout.Dom.IPosition DesignPosition {
            get { return designPosition; }
            set {
                // Every setter checks the lock before writing, so a result that is read-only or
                // constant rejects changes to any property.
                ThrowIfReadOnly();
                // Only the reference is stored, so the position object stays shared with the
                // caller.
                designPosition = value;
            }
        }

        /// <summary>
        /// The northing property assigns delta Northing. Northing is the b value in the grid ellipsoidal
        /// coordinate system.
        /// </summary>
        public double DeltaNorthing {
            get { return deltaNorthing; }
            set {
                ThrowIfReadOnly();
                deltaNorthing = value;
            }
        }

        /// <summary>
        /// The Easting property assigns delta easting. Easting is the l value in the grid ellipsoidal
        /// coordinate system.
        /// </summary>
        public double DeltaEasting {
            get { return deltaEasting; }
            set {
                ThrowIfReadOnly();
                deltaEasting = value;
            }
        }

        /// <summary>
        /// The height property assigns delta height. Height is the h value of the global ellipsoidal
        /// coordinate system or the height value in the grid coordinate system.
        /// </summary>
        public double DeltaHeight {
            get { return deltaHeight; }
            set {
                ThrowIfReadOnly();
                deltaHeight = value;
            }
        }

        /// <summary>
        /// Slope distance between origin of polar measurement and target point.
        /// </summary>
        public double SlopeDistance {
            get { return slopeDistance; }
            set {
                ThrowIfReadOnly();
                slopeDistance = value;
            }
        }

        /// <summary>
        /// Vertical distance between origin of polar measurement and target point.
        /// </summary>
        public double VerticalDistance {
            get { return verticalDistance; }
            set {
                ThrowIfReadOnly();
                verticalDistance = value;
            }
        }

        /// <summary>
        /// Horizontal distance between origin of polar measurement and target point.
        /// </summary>
        public double HorizontalDistance {
            get { return horizontalDistance; }
            set {
                ThrowIfReadOnly();
                horizontalDistance = value;
            }
        }

        /// <summary>
        /// Azimuth between line origin of polar measurement to target point.
        /// </summary>
        public double Azimuth {
            get { return azimuth; }
            set {
                ThrowIfReadOnly();
                azimuth = value;
            }
        }

        /// <summary>
        /// Value semantic equality for RoadXSlopeStakeoutResult that returns true if values are identical.
        /// </summary>
        ///
        /// <param name="other">The other value to compare to.</param>
        ///
        /// <returns>true if values are identical.</returns>
        public bool Equals(RoadXSlopeStakeoutResult other) {
            // Base fields are compared first, then the eight members listed in the static
            // constructor; a null other has to come back false from one of these two calls.
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Value semantic equal for whether the given object is a RoadXSlopeStakeoutResult and returns true if
        /// values are identical.
        /// </summary>
        ///
        /// <param name="obj">The other value to compare to.</param>
        ///
        /// <returns>true if values are identical and both objects are RoadXSlopeStakeoutResult's.</returns>
        public override bool Equals(object obj) {
            // The as cast yields null for any object of another type, so mixed-type comparisons go
            // to the typed overload with null.
            return Equals(obj as RoadXSlopeStakeoutResult);
        }

        /// <summary>
        /// Value semantic equality for other road stakeout results respectively two crosslope surveys.
        /// </summary>
        ///
        /// <param name="other">The other to compare to.</param>
        ///
        /// <returns>true if properties of the road stakeout result are identical.</returns>
        public bool Equals(IRoadStakeoutResult other) {
            // The comparison goes through the metadata helper and sees only the road stakeout
            // properties, so two results that differ only in members outside that view compare
            // equal here.
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Value semantic equality for other road stakeout result
        /// </summary>
        ///
        /// <param name="other">The other to compare to.</param>
        ///
        /// <returns>true if properties of the road stakeout result are identical.</returns>
        public bool Equals(IRoadXSlopeStakeoutResult other) {
            // This overload accepts any IRoadXSlopeStakeoutResult implementation, not only this
            // sealed class, and compares through the metadata helper.
            return RoadXSlopeStakeoutResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Override to ensure value semantic hashcode.
        /// </summary>
        ///
        /// <returns>Hash code that changes when a value changes.</returns>
        public override int GetHashCode() {
            // The base hash code seeds this hash, so results whose base fields differ usually hash
            // differently even when the stakeout fields match.
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes road stakeout result readonly.
        /// </summary>
        ///
        /// <returns>This in case of as readonly for single line assignment.</returns>
        public global::Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult AsReadOnly() {
            // Locks this instance in place and returns it, so a result can be built and frozen in
            // one assignment.
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Make road stakeout read only and constant.
        /// </summary>
        ///
        /// <returns>This in case of as a constant for single line assignments.</returns>
        public global::Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult AsConstant() {
            // Constant goes beyond read-only; it also returns this same instance rather than a
            // copy.
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a deep clone with no readonly lock.
        /// </summary>
        ///
        /// <returns>A writable clone of this instance.</returns>
        public global::Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult CreateWritableClone() {
            // The copy constructor returns a new, unlocked instance, so the returned copy stays
            // writable even when this one is constant.
            return new global::Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult(this);
        }
    }
}
