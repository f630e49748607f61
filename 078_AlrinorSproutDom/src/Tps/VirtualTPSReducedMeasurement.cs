/*
 * Holds five standard deviation values and a list of measurements on top of VirtualTPSMeasurement.
 * Every setter calls ThrowIfReadOnly before storing, so after AsReadOnly or AsConstant has run,
 * later writes go through that check. Equality and hashing combine the base result with the five
 * standard deviation properties through static builders built once, while the interface-typed
 * Equals overloads hand off to metadata helpers. CreateWritableClone and the copy constructor
 * reset every field to its default and then copy from the source with CloneFrom.
 */
namespace Alrinor.Sprout.Dom.Tps {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [MetadataTypeAttribute(typeof(TPSReducedMeasurementMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class VirtualTPSReducedMeasurement : VirtualTPSMeasurement, ITPSReducedMeasurement, IEquatable<VirtualTPSReducedMeasurement> {
        /// <summary>
        /// Built once and shared by all instances; its property list must match the one in
        /// HashCodeBuilder so that equal objects hash alike. Measurements is in neither list, so
        /// these builders never tell two objects apart by their lists.
        /// </summary>
        private static readonly EqualsBuilder<VirtualTPSReducedMeasurement> EqualsBuilder =
                     new EqualsBuilder<VirtualTPSReducedMeasurement>()
                           .Include(a => a.SdHorizontalAngle)
                           .Include(a => a.SdVerticalAngle)
                           .Include(a => a.SdSlopeDistance)
                           .Include(a => a.SdHorizontalDistance)
                           .Include(a => a.SdVerticalDistance)
                           .Compile();


        /// <summary>
        /// Folds the same five properties into a seed taken from base.GetHashCode; see GetHashCode
        /// below.
        /// </summary>
        private static readonly HashCodeBuilder<VirtualTPSReducedMeasurement> HashCodeBuilder =
                     new HashCodeBuilder<VirtualTPSReducedMeasurement>()
                           .Include(a => a.SdHorizontalAngle)
                           .Include(a => a.SdVerticalAngle)
                           .Include(a => a.SdSlopeDistance)
                           .Include(a => a.SdHorizontalDistance)
                           .Include(a => a.SdVerticalDistance)
                           .Compile();


        /// <summary>
        /// The DataMember names are the serialized keys, so renaming one changes the stored form,
        /// while the field names themselves can change without that effect.
        /// </summary>
        [DataMember(Name = "sdha")]
        private double sdHorizontalAngle;


        [DataMember(Name = "sdva")]
        private double sdVerticalAngle;


        [DataMember(Name = "sdsd")]
        private double sdSlopeDistance;


        [DataMember(Name = "sdhd")]
        private double sdHorizontalDistance;


        [DataMember(Name = "sdvd")]
        private double sdVerticalDistance;


        /// <summary>
        /// The getter hands out this list itself, so callers can add or remove items without going
        /// through ThrowIfReadOnly.
        /// </summary>
        [DataMember(Name = "M")]
        private List<IMeasurement> measurements;

        /// <summary>
        /// Is the standard deviation of the measurement
        /// </summary>
        public double SdHorizontalAngle {
            get { return this.sdHorizontalAngle; }
            set {
                // The check runs before the assignment, so a rejected write leaves the old value
                // in place; the other setters keep the same order.
                this.ThrowIfReadOnly();
                this.sdHorizontalAngle = value;
            }
        }




        /// <summary>
        /// Is the standard deviation of the measurement
        /// </summary>
        public double SdVerticalAngle {
            get { return this.sdVerticalAngle; }
            set {
                this.ThrowIfReadOnly();
                this.sdVerticalAngle = value;
            }
        }




        /// <summary>
        /// Is the standard deviation of the measurement.
        /// </summary>
        public double SdSlopeDistance {
            get { return this.sdSlopeDistance; }
            set {
                this.ThrowIfReadOnly();
                this.sdSlopeDistance = value;
            }
        }




        /// <summary>
        /// Is the standard deviation of the horizontal distance
        /// </summary>
        public double SdHorizontalDistance {
            get { return this.sdHorizontalDistance; }
            set {
                this.ThrowIfReadOnly();
                this.sdHorizontalDistance = value;
            }
        }




        /// <summary>
        /// Is the standard deviation of the vertical distance
        /// </summary>
        public double SdVerticalDistance {
            get { return this.sdVerticalDistance; }
            set {
                this.ThrowIfReadOnly();
                this.sdVerticalDistance = value;
            }
        }




        /// <summary>
        /// A collection of measurements that compose a reduced tps measurement
        /// </summary>
        public List<IMeasurement> Measurements {
            get { return this.measurements; }
            // Private, so only this class replaces the list, and even such internal replacements
            // still pass the read-only check.
            private set {
                this.ThrowIfReadOnly();
                this.measurements = value;
            }
        }



        /// <summary>
        /// The as cast turns any other type, including another class implementing
        /// ITPSReducedMeasurement, into null before the typed overload runs.
        /// </summary>
        public override bool Equals(object obj) { return this.Equals(obj as VirtualTPSReducedMeasurement); }

        /// <summary>
        /// Determines whether this instance and <paramref name="other"/> are equal.
        /// </summary>
        /// <returns>
        /// true if this instance and <paramref name="other"/> are equal; otherwise, false.
        /// </returns>
        public bool Equals(VirtualTPSReducedMeasurement other) { return base.Equals(other) && EqualsBuilder.AreEqual(this, other); }
        /// <summary>
        /// Compares by the ICompositeMeasurement contract through CompositeMeasurementMetadata, so
        /// unlike the VirtualTPSReducedMeasurement overload it can match objects of other classes.
        /// </summary>
        public bool Equals(ICompositeMeasurement other) { return CompositeMeasurementMetadata.AreEqual(this, other); }
        /// <summary>
        /// Determines whether this instance and <paramref name="other"/> are equal.
        /// </summary>
        /// <returns>
        /// true if this instance and <paramref name="other"/> are equal; otherwise, false.
        /// </returns>
        public bool Equals(ITPSReducedMeasurement other) { return TPSReducedMeasurementMetadata.AreEqual(this, other); }


        /// <summary>
        /// base.GetHashCode seeds the builder, which keeps the hash in step with Equals, since
        /// Equals also requires base equality.
        /// </summary>
        public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }


        /// <summary>
        /// Returns this instance rather than a copy, so the caller's own reference becomes
        /// read-only and the call can be chained.
        /// </summary>
        public VirtualTPSReducedMeasurement AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }


        public VirtualTPSReducedMeasurement AsConstant() {
            this.MakeConstant();
            return this;
        }


        /// <summary>
        /// Goes through the copy constructor, which creates a fresh object with its own new list
        /// before CloneFrom runs.
        /// </summary>
        public VirtualTPSReducedMeasurement CreateWritableClone() { return new VirtualTPSReducedMeasurement(this); }


        public VirtualTPSReducedMeasurement() {
            
            
            // NaN rather than the default zero, so a zero standard deviation set by a caller stays
            // distinct from one never assigned.
            this.sdHorizontalAngle = double.NaN;
            this.sdVerticalAngle = double.NaN;
            this.sdSlopeDistance = double.NaN;
            this.sdHorizontalDistance = double.NaN;
            this.sdVerticalDistance = double.NaN;
            this.measurements = new List<IMeasurement>();
            
        }


        public VirtualTPSReducedMeasurement(VirtualTPSReducedMeasurement other) {
            
            
            this.sdHorizontalAngle = double.NaN;
            this.sdVerticalAngle = double.NaN;
            this.sdSlopeDistance = double.NaN;
            this.sdHorizontalDistance = double.NaN;
            this.sdVerticalDistance = double.NaN;
            // Fields are reset to the same defaults as in the parameterless constructor first, so
            // anything CloneFrom does not copy keeps those defaults instead of zero or null.
            this.measurements = new List<IMeasurement>();
            this.CloneFrom(other);
        }
        
    }
}
