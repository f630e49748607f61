namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    using Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using System.Runtime.Serialization;

    /// <summary>
    /// A data objects for the site specific events based on the grouped data, which means that the
    /// events can be reconstructed from the grouped data.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMSiteSatelliteStatusEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class RTDMSiteSatelliteStatusEvent : RTDMSiteEvent, Dom.IRTDMSiteSatelliteStatusEvent
    {
        /// <summary> The cluster id. </summary>
        [DataMember(Name="cid")] private uint clusterId;

        private static EqualsBuilder<RTDMSiteSatelliteStatusEvent> EqualsBuilder = new EqualsBuilder<RTDMSiteSatelliteStatusEvent>()
            .Include(e => e.ClusterId)
            .Compile();

        private static HashCodeBuilder<RTDMSiteSatelliteStatusEvent> HashCodeBuilder = new HashCodeBuilder<RTDMSiteSatelliteStatusEvent>()
            .Include(e => e.ClusterId)
            .Compile();

        /// <summary>
        /// Constructor that does nothing special
        /// </summary>
        protected RTDMSiteSatelliteStatusEvent() { }

        /// <summary>
        /// Copy constructor that performs a deep copy of the data from another
        /// RTDMSiteSatelliteStatusEvent instance.
        /// </summary>
        /// <param name="other"> The data object to be cloned. </param>
        protected RTDMSiteSatelliteStatusEvent(RTDMSiteSatelliteStatusEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// The cluster id.
        /// </summary>
        public uint ClusterId
        {
            get
            {
                return clusterId;
            }
            set
            {
                ThrowIfReadOnly();
                clusterId = value;
            }
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusEvent instance equals another IRTDMSiteSatelliteStatusEvent.
        /// </summary>
        /// <param name="other"> The other RTDMSiteSatelliteStatusEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(RTDMSiteSatelliteStatusEvent other)
        {
            return Equals((RTDMSiteEvent) other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusEvent instance equals a different object.
        /// </summary>
        /// <param name="obj"> The other object. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMSiteSatelliteStatusEvent);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusEvent instance equals another IRTDMSiteSatelliteStatusEvent.
        /// </summary>
        /// <param name="other"> The other IRTDMSiteSatelliteStatusEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(IRTDMSiteSatelliteStatusEvent other)
        {
            return RTDMSiteSatelliteStatusEventMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hashcode for the RTDMSiteSatelliteStatusEvent instance.
        /// </summary>
        /// <returns> The hashcode of the instance. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }

    /// <summary>
    /// Metadata used by the RTDMSiteSatelliteStatusEvent.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMSiteSatelliteStatusEventMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRTDMSiteSatelliteStatusEvent> EqualsBuilder = new EqualsBuilder<IRTDMSiteSatelliteStatusEvent>()
            .Include(e => e.ClusterId)
            .Compile();

        static RTDMSiteSatelliteStatusEventMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Get the metadata for the properties of RTDMSiteSatelliteStatusEvent.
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
                return typeof (RTDMSiteSatelliteStatusEvent);
            }
        }

        /// <summary>
        /// Get the interface type of this metadata keeper.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof (IRTDMSiteSatelliteStatusEvent);
            }
        }

        /// <summary>
        /// Compares two objects implementing the IRTDMSiteSatelliteStatusEvent interface and determines if they are equal.
        /// </summary>
        /// <param name="a"> The first IRTDMSiteSatelliteStatusEvent. </param>
        /// <param name="b"> The second IRTDMSiteSatelliteStatusEvent. </param>
        /// <returns>True if equal, else false.</returns>
        public static bool AreEqual(IRTDMSiteSatelliteStatusEvent a, IRTDMSiteSatelliteStatusEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Translates a call to AreEqual(IRTDMSiteSatelliteStatusEvent, IRTDMSiteSatelliteStatusEvent) to the correct parameters
        /// for the compiled expression.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSiteSatelliteStatusEvent, b as IRTDMSiteSatelliteStatusEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propertyMetadata = new Dictionary<string, IPropertyMetadata>();
            propertyMetadata.Add("ClusterId", new PropertyMetadata<IRTDMSiteSatelliteStatusEvent, uint>("ClusterId", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false));
            return propertyMetadata;
        }
    }
}
