using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

using Utility = Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>As read when possibly identical points are measured.</summary>
    [MetadataType(typeof(PossibleIdenticalMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed partial class PossibleIdenticalMeasurement : DomainObject, IPossibleIdenticalMeasurement, IEquatable<IPossibleIdenticalMeasurement>, IEquatable<PossibleIdenticalMeasurement>
    {
        private static readonly Utility.EqualsBuilder<PossibleIdenticalMeasurement> EqualsBuilder;
        private static readonly Utility.HashCodeBuilder<PossibleIdenticalMeasurement> HashCodeBuilder;
        [DataMember(Name = "spid")]
        private string sourcePointId;
        [DataMember(Name = "tpid")]
        private string targetPointId;
        [DataMember(Name = "ih")]
        private double instrumentHeight;
        [DataMember(Name = "th")]
        private double targetHeight;
        [DataMember(Name = "R")]
        private Dictionary<ObservationKind, double> readings;
        [DataMember(Name = "M")]
        private IMeasurement measurement;
        /// <overloads>Initializes a new instance of the <see cref="PossibleIdenticalMeasurement"/> class.</overloads>
        /// <summary>Instantiates an empty instance of the <see cref="PossibleIdenticalMeasurement"/> class.</summary>
        public PossibleIdenticalMeasurement()
        {
            this.instrumentHeight = double.NaN;
            this.targetHeight = double.NaN;
            this.readings = new Dictionary<ObservationKind, double>();
        }


        /// <summary>Get/Set identification of the source point.</summary>
        public string SourcePointId
        {
            get { return this.sourcePointId; }
            set { this.ThrowIfReadOnly(); this.sourcePointId = value; }
        }

        /// <summary>Get/Set identification of the target point.</summary>
        public string TargetPointId
        {
            get { return this.targetPointId; }
            set { this.ThrowIfReadOnly(); this.targetPointId = value; }
        }

        /// <summary>Get/Set instrument height.</summary>
        public double InstrumentHeight
        {
            get { return this.instrumentHeight; }
            set { this.ThrowIfReadOnly(); this.instrumentHeight = value; }
        }

        /// <summary>Get/Set target height.</summary>
        public double TargetHeight
        {
            get { return this.targetHeight; }
            set { this.ThrowIfReadOnly(); this.targetHeight = value; }
        }

        /// <summary>Get/Set readings.</summary>
        public Dictionary<ObservationKind, double> Readings
        {
            get { return this.readings; }
            set { this.ThrowIfReadOnly(); this.readings = value; }
        }

        /// <summary>Get/Set measurement</summary>
        public IMeasurement Measurement
        {
            get { return this.measurement; }
            set { this.ThrowIfReadOnly(); this.measurement = value; }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(PossibleIdenticalMeasurement other)
        {
            // Rationale: The following check is to prevent Equals() being called for instances of derived classes.
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as PossibleIdenticalMeasurement);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IPossibleIdenticalMeasurement other)
        {
            return PossibleIdenticalMeasurementMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode" /> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>Makes this <see cref="PossibleIdenticalMeasurement"/> read-only and returns it.</summary>
        public PossibleIdenticalMeasurement AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>Makes this <see cref="PossibleIdenticalMeasurement"/> constant and returns it.</summary>
        public PossibleIdenticalMeasurement AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        public PossibleIdenticalMeasurement(PossibleIdenticalMeasurement other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>Creates a new <see cref="PossibleIdenticalMeasurement"/>  that is a writable clone of this one.</summary>
        public PossibleIdenticalMeasurement CreateWritableClone()
        {
            return new PossibleIdenticalMeasurement(this);
        }

        static PossibleIdenticalMeasurement()
        {
            var hashCodeBuilder = new Utility.HashCodeBuilder<PossibleIdenticalMeasurement>();

            var parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, string>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_SourcePointId")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, string>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_TargetPointId")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, double>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_InstrumentHeight")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, double>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_TargetHeight")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, IMeasurement>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_Measurement")), parameter));

            HashCodeBuilder = hashCodeBuilder.Compile();

            var equalBuilder = new Utility.EqualsBuilder<PossibleIdenticalMeasurement>();

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            equalBuilder = equalBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, string>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_SourcePointId")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            equalBuilder = equalBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, string>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_TargetPointId")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            equalBuilder = equalBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, double>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_InstrumentHeight")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            equalBuilder = equalBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, double>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_TargetHeight")), parameter));

            parameter = Expression.Parameter(typeof(PossibleIdenticalMeasurement), "obj");
            equalBuilder = equalBuilder.Include(Expression.Lambda<Func<PossibleIdenticalMeasurement, IMeasurement>>(Expression.Property(parameter, typeof(PossibleIdenticalMeasurement).GetMethod("get_Measurement")), parameter));

            EqualsBuilder = equalBuilder.Compile();
        }
    }
}
