/*
 * Holds one GLONASS ephemeris record as 28 private fields, each serialized under a short key and
 * exposed through a matching property. Every property setter calls ThrowIfReadOnly before it
 * writes, so the base class's read-only or constant state controls whether changes are allowed.
 * AsReadOnly and AsConstant switch on that state for this same instance, and CreateWritableClone
 * produces a separate copy through the copy constructor. Equality between two GlonassEphemeris
 * instances and the hash code each use a static builder over the same 28 properties. Equality
 * against the interface type is handled by GlonassEphemerisMetadata instead.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// GlonassEphemerisMetadata, named in this attribute, is also the helper that
    /// Equals(IGlonassEphemeris) calls, so the class and its metadata type are tied together in two
    /// places.
    /// </summary>
    [MetadataType(typeof(GlonassEphemerisMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.Serializable]
    public sealed class GlonassEphemeris : DomainObject, IGlonassEphemeris, IMetadataProvider, IEquatable<IGlonassEphemeris>, IEquatable<GlonassEphemeris>
    {
        #region Glonass Ephemeris

        /// <summary>
        /// The DataMember names are the serialized keys, not the field names. Renaming a field
        /// leaves stored data readable, but changing a Name string breaks the match with data
        /// already written under the old key.
        /// </summary>
        [DataMember(Name = "si")] private byte slotId;
        [DataMember(Name = "es")] private EphemerisSource source;
        [DataMember(Name = "wn")] private ushort wN;
        [DataMember(Name = "toe")] private uint toe;
        /// <summary>
        /// This field is signed, unlike the neighbouring byte fields, so negative values survive
        /// serialization and equality.
        /// </summary>
        [DataMember(Name = "fn")] private sbyte freqNumber;
        [DataMember(Name = "st")] private byte satType;
        [DataMember(Name = "tft")] private byte timeFrameToe;
        [DataMember(Name = "hlth")] private uint health;
        /// <summary>
        /// This field is a signed int, while most other integer fields are unsigned, so negative
        /// offsets can be stored.
        /// </summary>
        [DataMember(Name = "to")] private int timeOffset;
        [DataMember(Name = "i")] private uint issue;
        /// <summary>
        /// This is the first of the twelve double fields, which run through gamma. Both
        /// constructors start all twelve at NaN rather than the default 0.0.
        /// </summary>
        [DataMember(Name = "spx")] private double satPositionX;
        [DataMember(Name = "spy")] private double satPositionY;
        [DataMember(Name = "spz")] private double satPositionZ;
        [DataMember(Name = "svx")] private double satVelocityX;
        [DataMember(Name = "svy")] private double satVelocityY;
        [DataMember(Name = "svz")] private double satVelocityZ;
        [DataMember(Name = "sax")] private double satAccelerationX;
        [DataMember(Name = "say")] private double satAccelerationY;
        [DataMember(Name = "saz")] private double satAccelerationZ;
        [DataMember(Name = "tau")] private double tau;
        [DataMember(Name = "dtau")] private double deltaTau;
        [DataMember(Name = "g")] private double gamma;
        [DataMember(Name = "tk")] private uint tK;
        [DataMember(Name = "a")] private uint age;
        [DataMember(Name = "f")] private uint flags;
        [DataMember(Name = "nt")] private ushort nT;
        [DataMember(Name = "tp")] private uint techParam;
        [DataMember(Name = "ft")] private uint fT;

        // A note on constructors: 
        // The default, no-argument constructor and the copy constructor are both explicitly defined here, because 
        // they need to initialize private data.

        public GlonassEphemeris()
        {
            // A new instance reports NaN for all twelve double properties until they are set,
            // while every integer and enum field keeps its default of zero.
            satPositionX = double.NaN;
            satPositionY = double.NaN;
            satPositionZ = double.NaN;
            satVelocityX = double.NaN;
            satVelocityY = double.NaN;
            satVelocityZ = double.NaN;
            satAccelerationX = double.NaN;
            satAccelerationY = double.NaN;
            satAccelerationZ = double.NaN;
            tau = double.NaN;
            deltaTau = double.NaN;
            gamma = double.NaN;
        }

        /// <summary>
        /// The copy constructor repeats the NaN defaults so the new object starts in the same state
        /// as one from the default constructor.
        /// </summary>
        public GlonassEphemeris(GlonassEphemeris other)
        {
            satPositionX = double.NaN;
            satPositionY = double.NaN;
            satPositionZ = double.NaN;
            satVelocityX = double.NaN;
            satVelocityY = double.NaN;
            satVelocityZ = double.NaN;
            satAccelerationX = double.NaN;
            satAccelerationY = double.NaN;
            satAccelerationZ = double.NaN;
            tau = double.NaN;
            deltaTau = double.NaN;
            gamma = double.NaN;

            // CloneFrom comes from the base class and runs only after the NaN defaults are in
            // place, so its copying is applied on top of them. This constructor sets no read-only
            // state of its own.
            CloneFrom(other);
        }

        /// <summary>
        /// Each of the 28 properties follows the same pattern. The getter returns the field
        /// directly, and the setter runs the read-only guard and then assigns the field.
        /// </summary>
        public byte SlotId
        {
            get { return slotId; }
            set
            {
                // The guard runs before the assignment, so a refused write leaves the field
                // unchanged. The same order is used in every setter below.
                ThrowIfReadOnly();
                slotId = value;
            }
        }

        public EphemerisSource Source
        {
            get { return source; }
            set
            {
                ThrowIfReadOnly();
                source = value;
            }
        }

        public ushort WN
        {
            get { return wN; }
            set
            {
                ThrowIfReadOnly();
                wN = value;
            }
        }

        public uint Toe
        {
            get { return toe; }
            set
            {
                ThrowIfReadOnly();
                toe = value;
            }
        }

        public sbyte FreqNumber
        {
            get { return freqNumber; }
            set
            {
                ThrowIfReadOnly();
                freqNumber = value;
            }
        }

        public byte SatType
        {
            get { return satType; }
            set
            {
                ThrowIfReadOnly();
                satType = value;
            }
        }

        public byte TimeFrameToe
        {
            get { return timeFrameToe; }
            set
            {
                ThrowIfReadOnly();
                timeFrameToe = value;
            }
        }

        public uint Health
        {
            get { return health; }
            set
            {
                ThrowIfReadOnly();
                health = value;
            }
        }

        public int TimeOffset
        {
            get { return timeOffset; }
            set
            {
                ThrowIfReadOnly();
                timeOffset = value;
            }
        }

        public uint Issue
        {
            get { return issue; }
            set
            {
                ThrowIfReadOnly();
                issue = value;
            }
        }

        /// <summary>
        /// The position, velocity and acceleration triples are stored as separate X, Y and Z
        /// doubles, and each one is listed on its own in the equality and hash builders.
        /// </summary>
        public double SatPositionX
        {
            get { return satPositionX; }
            set
            {
                ThrowIfReadOnly();
                satPositionX = value;
            }
        }

        public double SatPositionY
        {
            get { return satPositionY; }
            set
            {
                ThrowIfReadOnly();
                satPositionY = value;
            }
        }

        public double SatPositionZ
        {
            get { return satPositionZ; }
            set
            {
                ThrowIfReadOnly();
                satPositionZ = value;
            }
        }

        public double SatVelocityX
        {
            get { return satVelocityX; }
            set
            {
                ThrowIfReadOnly();
                satVelocityX = value;
            }
        }

        public double SatVelocityY
        {
            get { return satVelocityY; }
            set
            {
                ThrowIfReadOnly();
                satVelocityY = value;
            }
        }

        public double SatVelocityZ
        {
            get { return satVelocityZ; }
            set
            {
                ThrowIfReadOnly();
                satVelocityZ = value;
            }
        }

        public double SatAccelerationX
        {
            get { return satAccelerationX; }
            set
            {
                ThrowIfReadOnly();
                satAccelerationX = value;
            }
        }

        public double SatAccelerationY
        {
            get { return satAccelerationY; }
            set
            {
                ThrowIfReadOnly();
                satAccelerationY = value;
            }
        }

        public double SatAccelerationZ
        {
            get { return satAccelerationZ; }
            set
            {
                ThrowIfReadOnly();
                satAccelerationZ = value;
            }
        }

        public double Tau
        {
            get { return tau; }
            set
            {
                ThrowIfReadOnly();
                tau = value;
            }
        }

        public double DeltaTau
        {
            get { return deltaTau; }
            set
            {
                ThrowIfReadOnly();
                deltaTau = value;
            }
        }

        public double Gamma
        {
            get { return gamma; }
            set
            {
                ThrowIfReadOnly();
                gamma = value;
            }
        }

        public uint TK
        {
            get { return tK; }
            set
            {
                ThrowIfReadOnly();
                tK = value;
            }
        }

        public uint Age
        {
            get { return age; }
            set
            {
                ThrowIfReadOnly();
                age = value;
            }
        }

        public uint Flags
        {
            get { return flags; }
            set
            {
                ThrowIfReadOnly();
                flags = value;
            }
        }

        public ushort NT
        {
            get { return nT; }
            set
            {
                ThrowIfReadOnly();
                nT = value;
            }
        }

        public uint TechParam
        {
            get { return techParam; }
            set
            {
                ThrowIfReadOnly();
                techParam = value;
            }
        }

        public uint FT
        {
            get { return fT; }
            set
            {
                ThrowIfReadOnly();
                fT = value;
            }
        }
        #region Generated members

        /// <summary>
        /// Null gives false. Next, the runtime types must match exactly. Only then does the
        /// compiled EqualsBuilder compare the 28 listed properties of the two instances.
        /// </summary>
        public bool Equals(GlonassEphemeris other)
        {
            if ((object)other == null) return false;
            if (other.GetType() != this.GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            // The as cast turns any object that is not a GlonassEphemeris, including null, into
            // null. The typed overload then returns false for it.
            return this.Equals(obj as GlonassEphemeris);
        }

        public bool Equals(IGlonassEphemeris other)
        {
            // This overload takes any implementation of the interface, so it compares through the
            // metadata helper rather than the private EqualsBuilder, which is typed to this class.
            return GlonassEphemerisMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // The hash is seeded with the hash of the runtime type, and HashCodeBuilder then folds
            // in the same 28 properties that EqualsBuilder compares. Instances that are equal by
            // Equals(GlonassEphemeris) therefore hash alike. Adding a property to one builder list
            // without the other would break that match.
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public GlonassEphemeris AsReadOnly()
        {
            // AsReadOnly freezes this instance in place and returns the same reference, not a
            // copy. Any other code holding that reference sees the setters refuse writes from then
            // on.
            MakeReadOnly();
            return this;
        }

        public GlonassEphemeris AsConstant()
        {
            // Like AsReadOnly, this changes the state of this same instance and returns it, so
            // calls can be chained after construction or after setting values.
            MakeConstant();
            return this;
        }
        public GlonassEphemeris CreateWritableClone()
        {
            // A read-only or constant instance can still yield an editable copy this way, because
            // the new object goes through the copy constructor, which makes no read-only call of
            // its own.
            return new GlonassEphemeris(this);
        }

        #endregion Generated members

        /// <summary>
        /// Instance of a HashCodeBuilder that incorporates all members of GlonassEphemeris.
        /// </summary>
        private static readonly HashCodeBuilder<GlonassEphemeris> HashCodeBuilder
            = new HashCodeBuilder<GlonassEphemeris>()
                .Include(c => c.SlotId)
                .Include(c => c.Source)
                .Include(c => c.WN)
                .Include(c => c.Toe)
                .Include(c => c.FreqNumber)
                .Include(c => c.SatType)
                .Include(c => c.TimeFrameToe)
                .Include(c => c.Health)
                .Include(c => c.TimeOffset)
                .Include(c => c.Issue)
                .Include(c => c.SatPositionX)
                .Include(c => c.SatPositionY)
                .Include(c => c.SatPositionZ)
                .Include(c => c.SatVelocityX)
                .Include(c => c.SatVelocityY)
                .Include(c => c.SatVelocityZ)
                .Include(c => c.SatAccelerationX)
                .Include(c => c.SatAccelerationY)
                .Include(c => c.SatAccelerationZ)
                .Include(c => c.Tau)
                .Include(c => c.DeltaTau)
                .Include(c => c.Gamma)
                .Include(c => c.TK)
                .Include(c => c.Age)
                .Include(c => c.Flags)
                .Include(c => c.NT)
                .Include(c => c.TechParam)
                .Include(c => c.FT)
                .Compile();

        /// <summary>
        /// Instance of a EqualsBuilder that incorporates all members of GlonassEphemeris.
        /// </summary>
        private static readonly EqualsBuilder<GlonassEphemeris> EqualsBuilder
            = new EqualsBuilder<GlonassEphemeris>()
                .Include(c => c.SlotId)
                .Include(c => c.Source)
                .Include(c => c.WN)
                .Include(c => c.Toe)
                .Include(c => c.FreqNumber)
                .Include(c => c.SatType)
                .Include(c => c.TimeFrameToe)
                .Include(c => c.Health)
                .Include(c => c.TimeOffset)
                .Include(c => c.Issue)
                .Include(c => c.SatPositionX)
                .Include(c => c.SatPositionY)
                .Include(c => c.SatPositionZ)
                .Include(c => c.SatVelocityX)
                .Include(c => c.SatVelocityY)
                .Include(c => c.SatVelocityZ)
                .Include(c => c.SatAccelerationX)
                .Include(c => c.SatAccelerationY)
                .Include(c => c.SatAccelerationZ)
                .Include(c => c.Tau)
                .Include(c => c.DeltaTau)
                .Include(c => c.Gamma)
                .Include(c => c.TK)
                .Include(c => c.Age)
                .Include(c => c.Flags)
                .Include(c => c.NT)
                .Include(c => c.TechParam)
                .Include(c => c.FT)
                .Compile();

        #endregion Glonass Ephemeris
    }
}
