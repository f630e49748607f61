/*
 * Holds the observation values for one GNSS signal as a serializable domain object. Every setter
 * refuses changes once the base object is locked. Fields are serialized under short data member
 * names, and both constructors start the three measurement doubles at NaN rather than zero. Typed
 * equality and hashing run through builders compiled once in the static constructor over the same
 * nine properties, while interface equality is handed to the metadata class. AsReadOnly and
 * AsConstant lock this instance in place, whereas CreateWritableClone produces a separate instance
 * through the copy constructor.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSFrequencyObservationMetadata))]
    public sealed class GNSSFrequencyObservation : DomainObject, IGNSSFrequencyObservation,  IMetadataProvider, IEquatable<IGNSSFrequencyObservation>, IEquatable<GNSSFrequencyObservation>
    {
        /// <summary>
        /// Compiled once in the static constructor and compares the nine properties listed there.
        /// </summary>
        static readonly EqualsBuilder<GNSSFrequencyObservation> EqualsBuilder;

        /// <summary>
        /// Built over the same property list as EqualsBuilder, so objects it finds equal feed
        /// identical values into the hash.
        /// </summary>
        static readonly HashCodeBuilder<GNSSFrequencyObservation> HashCodeBuilder;

            /// <summary>
            /// The DataMember names are the keys in serialized data, so renaming one changes the
            /// serialized form rather than only the code.
            /// </summary>
            [DataMember(Name = "s")] // Signal
            Signal signal;
            [DataMember(Name = "f")] // Status
            FrequencyObservationStatus status;
            [DataMember(Name = "p")] // Phase
            double phase;
            [DataMember(Name = "pr")] // PRange
            double pRange;
            [DataMember(Name = "d")] // DopplerFrequency
            double dopplerFrequency;
            [DataMember(Name = "cmc")] // ContinuousMeasurementCount
            ushort continuousMeasurementCount;
            [DataMember(Name = "q")] // Quality
            ushort quality;
            [DataMember(Name = "prms")] // PhaseRms
            ushort phaseRms;
            [DataMember(Name = "rrms")] // PRangeRms
            ushort pRangeRms;

        public GNSSFrequencyObservation()
        {
            // NaN marks a measurement that has not been set, so a fresh object can be told apart
            // from one holding a real 0.0.
            phase = Double.NaN;
            pRange = Double.NaN;
            dopplerFrequency = Double.NaN;
        }

        public GNSSFrequencyObservation(GNSSFrequencyObservation other)
        {
            phase = Double.NaN;
            pRange = Double.NaN;
            dopplerFrequency = Double.NaN;
            // Defaults are set first, so any field that CloneFrom leaves untouched stays NaN
            // rather than zero.
            this.CloneFrom(other);
        }

        public Signal Signal
        {
            get => signal;
            set
            {
                // Each setter calls ThrowIfReadOnly before assigning, so the field is written only
                // when that check returns normally.
                ThrowIfReadOnly();
                signal = value;
            }
        }
        public FrequencyObservationStatus Status
        {
            get => status;
            set
            {
                base.ThrowIfReadOnly();
                status = value;
            }
        }
        public double Phase
        {
            get => phase;
            set
            {
                ThrowIfReadOnly();
                phase = value;
            }
        }
        public double PRange
        {
            get => pRange;
            set
            {
                base.ThrowIfReadOnly();
                pRange = value;
            }
        }
        public double DopplerFrequency
        {
            get => dopplerFrequency;
            set
            {
                base.ThrowIfReadOnly();
                dopplerFrequency = value;
            }
        }
        public UInt16 ContinuousMeasurementCount
        {
            get => continuousMeasurementCount;
            set
            {
                ThrowIfReadOnly();
                continuousMeasurementCount = value;
            }
        }
        public UInt16 Quality
        {
            get => quality;
            set
            {
                ThrowIfReadOnly();
                quality = value;
            }
        }
        public UInt16 PhaseRms
        {
            get => phaseRms;
            set
            {
                ThrowIfReadOnly();
                phaseRms = value;
            }
        }
        public UInt16 PRangeRms
        {
            get => pRangeRms;
            set
            {
                base.ThrowIfReadOnly();
                pRangeRms = value;
            }
        }

        public bool Equals(GNSSFrequencyObservation other)
        {
            if (other == null) return false;
            if (GetType() != other.GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// A null, or an object that is not a GNSSFrequencyObservation, becomes null through the as
        /// cast and so compares unequal.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as GNSSFrequencyObservation);
        /// <summary>
        /// This overload takes a different path from the typed one: the metadata class does the
        /// comparison, so any IGNSSFrequencyObservation implementation can be compared.
        /// </summary>
        public bool Equals(IGNSSFrequencyObservation other) => GNSSFrequencyObservationMetadata.AreEqual(this, other);

        public override int GetHashCode()
        {
            // The type's own hash seeds the builder, so the result depends on both the runtime
            // type and the nine property values.
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// This changes the state of this same instance and returns it, so every existing reference
        /// sees the lock and no copy is made.
        /// </summary>
        public GNSSFrequencyObservation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GNSSFrequencyObservation AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSFrequencyObservation CreateWritableClone()
        {
            // Goes through the copy constructor, so the result is a new instance that starts from
            // NaN defaults before CloneFrom is applied with this object as the source.
            return new GNSSFrequencyObservation(this);
        }

        /// <summary>
        /// Runs once before the type is first used. A property added to the hash list but not to
        /// the equality list would let equal objects hash differently, so both lists must change
        /// together.
        /// </summary>
        static GNSSFrequencyObservation()
        {
            EqualsBuilder = new EqualsBuilder<GNSSFrequencyObservation>()
                .Include(x => x.Signal)
                .Include(x => x.Status)
                .Include(x => x.Phase)
                .Include(x => x.PRange)
                .Include(x => x.DopplerFrequency)
                .Include(x => x.ContinuousMeasurementCount)
                .Include(x => x.Quality)
                .Include(x => x.PhaseRms)
                .Include(x => x.PRangeRms)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GNSSFrequencyObservation>()
                .Include(x => x.Signal)
                .Include(x => x.Status)
                .Include(x => x.Phase)
                .Include(x => x.PRange)
                .Include(x => x.DopplerFrequency)
                .Include(x => x.ContinuousMeasurementCount)
                .Include(x => x.Quality)
                .Include(x => x.PhaseRms)
                .Include(x => x.PRangeRms)
                .Compile();
        }
    }
}
