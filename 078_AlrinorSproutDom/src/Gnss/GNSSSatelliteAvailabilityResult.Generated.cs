namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Dom;

    /// <summary>
    /// GNSSSatelliteAvailabilityResult is the concrete, writable implementation of the <see cref="IGNSSSatelliteAvailabilityResult" /> domain
    /// interfaces.
    /// </summary>
    /// <remarks>
    /// In addition to the properties in the domain interface, there are some internal fields that keep track of changes and constraints violations
    /// for more efficient database storage, undo/redo and transactions.
    /// </remarks>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSatelliteAvailabilityResultMetadata))]
    public sealed class GNSSSatelliteAvailabilityResult : DomainObject,
        IGNSSSatelliteAvailabilityResult
    {
        [DataMember(Name = "DOP")]
        private List<IGNSSDOP> dOPs;

        [DataMember(Name = "ea")]
        private Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth;

        private static EqualsBuilder<GNSSSatelliteAvailabilityResult> EqualsBuilder;

        private static HashCodeBuilder<GNSSSatelliteAvailabilityResult> HashCodeBuilder;

        /// <summary>
        /// Constructs a new instance of the <see cref="GNSSSatelliteAvailabilityResult"/> type.
        /// </summary>
        public GNSSSatelliteAvailabilityResult()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="GNSSSatelliteAvailabilityResult"/> type from an existing instance.
        /// </summary>
        public GNSSSatelliteAvailabilityResult(GNSSSatelliteAvailabilityResult other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets the null-terminated list of GNSS DOP of a time slot.
        /// </summary>
        public List<IGNSSDOP> DOPs
        {
            get { return this.dOPs; }

            set 
            {
                this.ThrowIfReadOnly();
                this.dOPs = value; 
            }
        }

        /// <summary>
        /// Gets the null-terminated list of elevation angles and azimuths using GNSS satellite ID as an index.
        /// </summary>
        public Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth
        {
            get { return this.elevationAzimuth; }

            set 
            {
                this.ThrowIfReadOnly();
                this.elevationAzimuth = value; 
            }
        }

        /// <summary>
        /// Returns true if this object is the same as the specified object, otherwise false.
        /// </summary>
        public bool Equals(GNSSSatelliteAvailabilityResult other)
        {
            if (other != null && other.GetType() == this.GetType())
                return EqualsBuilder.AreEqual(this, other);
            return false;
        }

        /// <inheritdoc cref="IEquatable{T}"/>
        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSSatelliteAvailabilityResult);
        }

        /// <inheritdoc cref="IEquatable{T}"/>
        public bool Equals(IGNSSSatelliteAvailabilityResult other)
        {
            return GNSSSatelliteAvailabilityResultMetadata.AreEqual(this, other);
        }

        /// <inheritdoc cref="Object.GetHashCode"/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Creates a read-only reference to "this".
        /// </summary>
        public GNSSSatelliteAvailabilityResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Creates a constant reference to "this".
        /// </summary>
        public GNSSSatelliteAvailabilityResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        public GNSSSatelliteAvailabilityResult CreateWritableClone()
        {
            return new GNSSSatelliteAvailabilityResult(this);
        }

        static GNSSSatelliteAvailabilityResult()
        {
            EqualsBuilder = new EqualsBuilder<GNSSSatelliteAvailabilityResult>().Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSSatelliteAvailabilityResult>().Compile();
        }
    }

    /// <summary>
    /// MetadataObject for GNSSSatelliteAvailabilityResult.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSSatelliteAvailabilityResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IGNSSSatelliteAvailabilityResult> EqualsBuilder;

        static GNSSSatelliteAvailabilityResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSSatelliteAvailabilityResult>().Compile();
        }

        /// <inheritdoc cref="MetadataObject.Properties"/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc cref="MetadataObject.DomType"/>
        public override Type DomType
        {
            get { return typeof(GNSSSatelliteAvailabilityResult); }
        }

        /// <inheritdoc cref="MetadataObject.InterfaceType"/>
        public override Type InterfaceType
        {
            get { return typeof(IGNSSSatelliteAvailabilityResult); }
        }

        /// <summary>
        /// Returns true if the two values are equal, otherwise false.
        /// </summary>
        public static bool AreEqual(IGNSSSatelliteAvailabilityResult a, IGNSSSatelliteAvailabilityResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc cref="MetadataObject.AreInterfaceEqual"/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSSatelliteAvailabilityResult, b as IGNSSSatelliteAvailabilityResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                { nameof(IGNSSSatelliteAvailabilityResult.DOPs), new PropertyMetadata<IGNSSSatelliteAvailabilityResult, List<IGNSSDOP>>(nameof(IGNSSSatelliteAvailabilityResult.DOPs), (MeasureBase)null, CheckedConstraints<List<IGNSSDOP>>.Empty, EnforcedConstraints<List<IGNSSDOP>>.Empty, false) },
                { nameof(IGNSSSatelliteAvailabilityResult.ElevationAzimuth), new PropertyMetadata<IGNSSSatelliteAvailabilityResult, Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>(nameof(IGNSSSatelliteAvailabilityResult.ElevationAzimuth), (MeasureBase)null, CheckedConstraints<Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>.Empty, false) },
            };
        }
    }
}
