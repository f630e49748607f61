namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    using Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// A data objects for the site specific events based on the grouped data, which means that the
    /// events can be reconstructed from the grouped data.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMSiteSatelliteStatusUpdateEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMSiteSatelliteStatusUpdateEvent : RTDMSiteSatelliteStatusEvent, Dom.IRTDMSiteSatelliteStatusUpdateEvent
    {
        /// <summary> The epoch time. </summary>
        [DataMember(Name="et")] private DateTime epochTime;
        /// <summary> The status of satellite systems. </summary>
        [DataMember(Name="s")] private List<RTDMSatelliteStatus> satellites;

        private static EqualsBuilder<RTDMSiteSatelliteStatusUpdateEvent> EqualsBuilder = new EqualsBuilder<RTDMSiteSatelliteStatusUpdateEvent>()
            .Include(e => e.EpochTime)
            .Include(e => e.Satellites)
            .Compile();

        private static HashCodeBuilder<RTDMSiteSatelliteStatusUpdateEvent> HashCodeBuilder = new HashCodeBuilder<RTDMSiteSatelliteStatusUpdateEvent>()
            .Include(e => e.EpochTime)
            .Include(e => e.Satellites)
            .Compile();

        /// <summary>
        /// Default Constructor. Does nothing special
        /// </summary>
        public RTDMSiteSatelliteStatusUpdateEvent() { }

        /// <summary>
        /// Copy constructor that performs a deep copy of the data from another RTDMSiteSatelliteStatusUpdateEvent
        /// instance.
        /// </summary>
        /// <param name="other"> The data object to be cloned. </param>
        public RTDMSiteSatelliteStatusUpdateEvent(RTDMSiteSatelliteStatusUpdateEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// The epoch time.
        /// </summary>
        public DateTime EpochTime
        {
            get
            {
                return epochTime;
            }
            set
            {
                ThrowIfReadOnly();
                epochTime = value;
            }
        }

        /// <summary>
        /// The status of satellite systems.
        /// </summary>
        public List<RTDMSatelliteStatus> Satellites
        {
            get
            {
                return satellites;
            }
            set
            {
                ThrowIfReadOnly();
                satellites = value;
            }
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusUpdateEvent instance equals another IRTDMSiteSatelliteStatusUpdateEvent.
        /// </summary>
        /// <param name="other"> The other RTDMSiteSatelliteStatusUpdateEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(RTDMSiteSatelliteStatusUpdateEvent other)
        {
            return Equals((RTDMSiteSatelliteStatusEvent) other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusUpdateEvent instance equals a different object.
        /// </summary>
        /// <param name="obj"> The other object. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMSiteSatelliteStatusUpdateEvent);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusUpdateEvent instance equals another IRTDMSiteSatelliteStatusUpdateEvent.
        /// </summary>
        /// <param name="other"> The other IRTDMSiteSatelliteStatusUpdateEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(IRTDMSiteSatelliteStatusUpdateEvent other)
        {
            return RTDMSiteSatelliteStatusUpdateEventMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hashcode for the RTDMSiteSatelliteStatusUpdateEvent instance.
        /// </summary>
        /// <returns> The hashcode of the instance. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Convenience method to set the object to read-only and return itself.
        /// </summary>
        /// <returns> This RTDMSiteSatelliteStatusUpdateEvent instance for chaining. </returns>
        public RTDMSiteSatelliteStatusUpdateEvent AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Convenience method to set the object to constant and return itself.
        /// </summary>
        /// <returns> This RTDMSiteSatelliteStatusUpdateEvent instance for chaining. </returns>
        public RTDMSiteSatelliteStatusUpdateEvent AsConstant()
        {
            MakeConstant();

            return this;
        }
    }

    /// <summary>
    /// Metadata used by the RTDMSiteSatelliteStatusUpdateEvent.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMSiteSatelliteStatusUpdateEventMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRTDMSiteSatelliteStatusUpdateEvent> EqualsBuilder = new EqualsBuilder<IRTDMSiteSatelliteStatusUpdateEvent>()
            .Include(e => e.EpochTime)
            .Include(e => e.Satellites)
            .Compile();

        static RTDMSiteSatelliteStatusUpdateEventMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Get the metadata for the properties of RTDMSiteSatelliteStatusUpdateEvent.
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
                return typeof (RTDMSiteSatelliteStatusUpdateEvent);
            }
        }

        /// <summary>
        /// Get the interface type of this metadata keeper.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof (IRTDMSiteSatelliteStatusUpdateEvent);
            }
        }

        /// <summary>
        /// Compares two objects implementing the IRTDMSiteSatelliteStatusUpdateEvent interface and determines if they are equal.
        /// </summary>
        /// <param name="a"> The first IRTDMSiteSatelliteStatusUpdateEvent. </param>
        /// <param name="b"> The second IRTDMSiteSatelliteStatusUpdateEvent. </param>
        /// <returns>True if equal, else false.</returns>
        public static bool AreEqual(IRTDMSiteSatelliteStatusUpdateEvent a, IRTDMSiteSatelliteStatusUpdateEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Translates a call to AreEqual(IRTDMSiteSatelliteStatusUpdateEvent, IRTDMSiteSatelliteStatusUpdateEvent) to the correct parameters
        /// for the compiled expression.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSiteSatelliteStatusUpdateEvent, b as IRTDMSiteSatelliteStatusUpdateEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propertyMetadata = new Dictionary<string, IPropertyMetadata>();
            propertyMetadata.Add("EpochTime", new PropertyMetadata<IRTDMSiteSatelliteStatusUpdateEvent, DateTime>("EpochTime", null, CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false));
            propertyMetadata.Add("Satellites", new PropertyMetadata<IRTDMSiteSatelliteStatusUpdateEvent, List<RTDMSatelliteStatus>>("Satellites", null, CheckedConstraints<List<RTDMSatelliteStatus>>.Empty, EnforcedConstraints<List<RTDMSatelliteStatus>>.Empty, false));
            return propertyMetadata;
        }
    }
}
