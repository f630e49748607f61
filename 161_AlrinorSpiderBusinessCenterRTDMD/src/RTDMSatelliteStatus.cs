namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    using Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;

    /// <summary>
    /// A data object for the current status per satellite system.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMSatelliteStatusMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMSatelliteStatus : DomainObject, Dom.IRTDMSatelliteStatus
    {
        /// <summary> The satellite system. </summary>
        [DataMember(Name="ssy")] private RTDMSatelliteSystem satelliteSystem;
        /// <summary> The satellite state. </summary>
        [DataMember(Name="sst")] private RTDMSatelliteState satelliteState;
        /// <summary> The elevation in degrees. </summary>
        [DataMember(Name="el")] private byte elevation;

        private static EqualsBuilder<RTDMSatelliteStatus> EqualsBuilder = new EqualsBuilder<RTDMSatelliteStatus>()
            .Include(e => e.SatelliteSystem)
            .Include(e => e.SatelliteState)
            .Include(e => e.Elevation)
            .Compile();

        private static HashCodeBuilder<RTDMSatelliteStatus> HashCodeBuilder = new HashCodeBuilder<RTDMSatelliteStatus>()
            .Include(e => e.SatelliteSystem)
            .Include(e => e.SatelliteState)
            .Include(e => e.Elevation)
            .Compile();

        /// <summary>
        /// Default Constructor. Does nothing special
        /// </summary>
        public RTDMSatelliteStatus() { }

        /// <summary>
        /// Copy constructor that performs a deep copy of the data from another RTDMSatelliteStatus
        /// instance.
        /// </summary>
        /// <param name="other"> The data object to be cloned. </param>
        public RTDMSatelliteStatus(RTDMSatelliteStatus other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// The satellite system.
        /// </summary>
        public RTDMSatelliteSystem SatelliteSystem
        {
            get
            {
                return satelliteSystem;
            }
            set
            {
                ThrowIfReadOnly();
                satelliteSystem = value;
            }
        }

        /// <summary>
        /// The satellite state.
        /// </summary>
        public RTDMSatelliteState SatelliteState
        {
            get
            {
                return satelliteState;
            }
            set
            {
                ThrowIfReadOnly();
                satelliteState = value;
            }
        }

        /// <summary>
        /// The elevation in degrees.
        /// </summary>
        public byte Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                ThrowIfReadOnly();
                elevation = value;
            }
        }

        /// <summary>
        /// Checks if the RTDMSatelliteStatus instance equals another IRTDMSatelliteStatus.
        /// </summary>
        /// <param name="other"> The other RTDMSatelliteStatus. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(RTDMSatelliteStatus other)
        {
            return !ReferenceEquals(other, null) && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks if the RTDMSatelliteStatus instance equals a different object.
        /// </summary>
        /// <param name="obj"> The other object. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMSatelliteStatus);
        }

        /// <summary>
        /// Checks if the RTDMSatelliteStatus instance equals another IRTDMSatelliteStatus.
        /// </summary>
        /// <param name="other"> The other IRTDMSatelliteStatus. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(IRTDMSatelliteStatus other)
        {
            return RTDMSatelliteStatusMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hashcode for the RTDMSatelliteStatus instance.
        /// </summary>
        /// <returns> The hashcode of the instance. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Convenience method to set the object to read-only and return itself.
        /// </summary>
        /// <returns> This RTDMSatelliteStatus instance for chaining. </returns>
        public RTDMSatelliteStatus AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Convenience method to set the object to constant and return itself.
        /// </summary>
        /// <returns> This RTDMSatelliteStatus instance for chaining. </returns>
        public RTDMSatelliteStatus AsConstant()
        {
            MakeConstant();

            return this;
        }
    }

    /// <summary>
    /// Metadata used by the RTDMSatelliteStatus.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMSatelliteStatusMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRTDMSatelliteStatus> EqualsBuilder = new EqualsBuilder<IRTDMSatelliteStatus>()
            .Include(e => e.SatelliteSystem)
            .Include(e => e.SatelliteState)
            .Include(e => e.Elevation)
            .Compile();

        static RTDMSatelliteStatusMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Get the metadata for the properties of RTDMSatelliteStatus.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Get the concrete type of this metadata keeper.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof (RTDMSatelliteStatus);
            }
        }

        /// <summary>
        /// Get the interface type of this metadata keeper.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof (IRTDMSatelliteStatus);
            }
        }

        /// <summary>
        /// Compares two objects implementing the IRTDMSatelliteStatus interface and determines if they are equal.
        /// </summary>
        /// <param name="a"> The first IRTDMSatelliteStatus. </param>
        /// <param name="b"> The second IRTDMSatelliteStatus. </param>
        /// <returns>True if equal, else false.</returns>
        public static bool AreEqual(IRTDMSatelliteStatus a, IRTDMSatelliteStatus b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Translates a call to AreEqual(IRTDMSatelliteStatus, IRTDMSatelliteStatus) to the correct parameters
        /// for the compiled expression.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSatelliteStatus, b as IRTDMSatelliteStatus);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propertyMetadata = new Dictionary<string, IPropertyMetadata>();
            propertyMetadata.Add("SatelliteSystem", new PropertyMetadata<IRTDMSatelliteStatus, RTDMSatelliteSystem>("SatelliteSystem", null, CheckedConstraints<RTDMSatelliteSystem>.Empty, EnforcedConstraints<RTDMSatelliteSystem>.Empty, false));
            propertyMetadata.Add("SatelliteState", new PropertyMetadata<IRTDMSatelliteStatus, RTDMSatelliteState>("SatelliteState", null, CheckedConstraints<RTDMSatelliteState>.Empty, EnforcedConstraints<RTDMSatelliteState>.Empty, false));
            propertyMetadata.Add("Elevation", new PropertyMetadata<IRTDMSatelliteStatus, byte>("Elevation", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false));
            return propertyMetadata;
        }
    }
}
