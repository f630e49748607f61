namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Utility;

    /// <summary>
    /// A representation of GNSS-Observations over a longer period of time. This class contains a set of metadata-properties
    /// that give an overview over the observations, while the actual measurements are stored in one or multiple blobs.
    /// The referenced blobs are a solution for large datasets that cannot be kept in-memory or exchanged as a whole
    /// between systems.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GNSSObservationsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSObservations : DomainObject, IGNSSObservations, IMetadataProvider, IEquatable<IGNSSObservations>, IEquatable<GNSSObservations>
    {
        #region Static Fields

        /// <summary>
        /// Builder for equals method.
        /// </summary>
        private static EqualsBuilder<GNSSObservations> EqualsBuilder;

        /// <summary>
        /// Builder for hashcode method.
        /// </summary>
        private static HashCodeBuilder<GNSSObservations> HashCodeBuilder;
        #endregion

        #region Fields

        /// <summary>
        /// The format of the raw observation-data.
        /// </summary>
        [DataMember(Name = "df")]
        private string dataFormat;

        /// <summary>
        /// The first epoch in the series of observations.
        /// </summary>
        [DataMember(Name = "fe")]
        private GPSTime firstEpoch;

        /// <summary>
        /// The last epoch in the series of observations.
        /// </summary>
        [DataMember(Name = "le")]
        private GPSTime lastEpoch;

        /// <summary>
        /// The number of epochs in the series of observations.
        /// </summary>
        [DataMember(Name = "c")]
        private int epochCount;

        /// <summary>
        /// The number of bytes in the observation data.
        /// </summary>
        [DataMember(Name = "bc")]
        private int byteCount;

        /// <summary>
        /// The satellite system from which the observations are taken.
        /// </summary>
        [DataMember(Name = "s")]
        private SatelliteSystem system;

        /// <summary>
        /// The set of satellites id's that are present in the observations.
        /// </summary>
        [DataMember(Name = "sv")]
        private HashSet<GNSSSatelliteId> satellites;

        /// <summary>
        /// Glonass frequency map.
        /// </summary>
        [DataMember(Name = "gfm")]
        private byte[] glonassFrequencyMap;

        /// <summary>
        /// Storage-keys to the observation-data. The actual data can be kept in one or more blobs.
        /// </summary>
        [DataMember(Name = "bk")]
        private List<string> blobKeys;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSObservations"/> class.
        /// </summary>
        public GNSSObservations() : base()
        {
            this.satellites = new HashSet<GNSSSatelliteId>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSObservations"/> class as a
        /// clone of another instance.
        /// </summary>
        /// <param name="other">The GNSSObservations instance to be cloned.</param>
        public GNSSObservations(GNSSObservations other) : this()
        {
            this.CloneFrom(other);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the format of the raw observation-data.
        /// </summary>
        public string DataFormat
        {
            get
            {
                return this.dataFormat;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.dataFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the first epoch in the series of observations.
        /// </summary>
        public GPSTime FirstEpoch
        {
            get
            {
                return this.firstEpoch;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.firstEpoch = value;
            }
        }

        /// <summary>
        /// Gets or sets the last epoch in the series of observations.
        /// </summary>
        public GPSTime LastEpoch
        {
            get
            {
                return this.lastEpoch;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.lastEpoch = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of epochs in the series of observations.
        /// </summary>
        public int EpochCount
        {
            get
            {
                return this.epochCount;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.epochCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of bytes in the observation data.
        /// </summary>
        public int ByteCount
        {
            get
            {
                return this.byteCount;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.byteCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the satellite system from which the observations are taken.
        /// </summary>
        public SatelliteSystem System
        {
            get
            {
                return this.system;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.system = value;
            }
        }

        /// <summary>
        /// Gets the set of satellites id's that are present in the observations.
        /// </summary>
        public ISet<GNSSSatelliteId> Satellites
        {
            get
            {
                return this.satellites;
            }
        }

        /// <summary>
        /// Gets or sets the Glonass frequency map.
        /// </summary>
        public byte[] GlonassFrequencyMap
        {
            get
            {
                return this.glonassFrequencyMap;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.glonassFrequencyMap = value;
            }
        }

        /// <summary>
        /// Gets or sets the storage-keys to the observation-data. The actual data can be kept in one or more blobs.
        /// </summary>
        public List<string> BlobKeys
        {
            get
            {
                return this.blobKeys;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.blobKeys = value;
            }
        }
        #endregion

        #region Public Members

        #region IEquatable
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(GNSSObservations other)
        {
            return !ReferenceEquals(other, null) 
                && other.GetType() == this.GetType()
                && EqualsBuilder.AreEqual(this, other);
        }
        #endregion

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>true if obj is an instance of System.Object and equals the value of the current instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSObservations);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IGNSSObservations"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IGNSSObservations"/> instance to compare with.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="IGNSSObservations"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IGNSSObservations other)
        {
            return GNSSObservationsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hashcode of this object.
        /// </summary>
        /// <returns>A hash code for the current <see cref="GNSSObservations"/>.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode()); // Add (GetType().GetHashCode) as means to disambiguate descendent object with nulled out properties
        }

        /// <summary>
        /// Marks this object as readonly.
        /// </summary>
        /// <returns>This <see cref="DomainObject"/>.</returns>
        public GNSSObservations AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Marks this object as const. Allows freezing objects for multi-threaded use, at the cost of
        /// preventing any change afterwards.
        /// </summary>
        /// <returns>This <see cref="DomainObject"/>.</returns>
        public GNSSObservations AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates a non-readonly clone of this object.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        public GNSSObservations CreateWritableClone()
        {
            return new GNSSObservations(this);
        }
        #endregion
    }
}
