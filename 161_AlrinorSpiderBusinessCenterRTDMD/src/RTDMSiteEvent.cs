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
    [MetadataType(typeof(RTDMSiteEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class RTDMSiteEvent : RTDMEvent, Dom.IRTDMSiteEvent
    {
        /// <summary> The site id. </summary>
        [DataMember(Name="sid")] private uint siteId;
        /// <summary> The site server id. </summary>
        [DataMember(Name="ssid")] private uint siteServerId;
        /// <summary> Host name of the network server. </summary>
        [DataMember(Name="nwh")] private string networkServerHostName;

        private static EqualsBuilder<RTDMSiteEvent> EqualsBuilder = new EqualsBuilder<RTDMSiteEvent>()
            .Include(e => e.SiteId)
            .Include(e => e.SiteServerId)
            .Include(e => e.NetworkServerHostName)
            .Compile();

        private static HashCodeBuilder<RTDMSiteEvent> HashCodeBuilder = new HashCodeBuilder<RTDMSiteEvent>()
            .Include(e => e.SiteId)
            .Include(e => e.SiteServerId)
            .Include(e => e.NetworkServerHostName)
            .Compile();

        /// <summary>
        /// Constructor that does nothing special
        /// </summary>
        protected RTDMSiteEvent() { }

        /// <summary>
        /// Copy constructor that performs a deep copy of the data from another RTDMSiteEvent instance.
        /// </summary>
        /// <param name="other"> The data object to be cloned. </param>
        protected RTDMSiteEvent(RTDMSiteEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// The site id.
        /// </summary>
        public uint SiteId
        {
            get
            {
                return siteId;
            }
            set
            {
                ThrowIfReadOnly();
                siteId = value;
            }
        }

        /// <summary>
        /// The site server id.
        /// </summary>
        public uint SiteServerId
        {
            get
            {
                return siteServerId;
            }
            set
            {
                ThrowIfReadOnly();
                siteServerId = value;
            }
        }

        /// <summary>
        /// Host name of the network server.
        /// </summary>
        public string NetworkServerHostName
        {
            get
            {
                return networkServerHostName;
            }
            set
            {
                ThrowIfReadOnly();
                networkServerHostName = value;
            }
        }

        /// <summary>
        /// Checks if the RTDMSiteEvent instance equals another IRTDMSiteEvent.
        /// </summary>
        /// <param name="other"> The other RTDMSiteEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(RTDMSiteEvent other)
        {
            return Equals((RTDMEvent) other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks if the RTDMSiteEvent instance equals a different object.
        /// </summary>
        /// <param name="obj"> The other object. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMSiteEvent);
        }

        /// <summary>
        /// Checks if the RTDMSiteEvent instance equals another IRTDMSiteEvent.
        /// </summary>
        /// <param name="other"> The other IRTDMSiteEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(IRTDMSiteEvent other)
        {
            return RTDMSiteEventMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hashcode for the RTDMSiteEvent instance.
        /// </summary>
        /// <returns> The hashcode of the instance. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }

    /// <summary>
    /// Metadata used by the RTDMSiteEvent.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMSiteEventMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRTDMSiteEvent> EqualsBuilder = new EqualsBuilder<IRTDMSiteEvent>()
            .Include(e => e.SiteId)
            .Include(e => e.SiteServerId)
            .Include(e => e.NetworkServerHostName)
            .Compile();

        static RTDMSiteEventMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Get the metadata for the properties of RTDMSiteEvent.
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
                return typeof (RTDMSiteEvent);
            }
        }

        /// <summary>
        /// Get the interface type of this metadata keeper.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof (IRTDMSiteEvent);
            }
        }

        /// <summary>
        /// Compares two objects implementing the IRTDMSiteEvent interface and determines if they are equal.
        /// </summary>
        /// <param name="a"> The first IRTDMSiteEvent. </param>
        /// <param name="b"> The second IRTDMSiteEvent. </param>
        /// <returns>True if equal, else false.</returns>
        public static bool AreEqual(IRTDMSiteEvent a, IRTDMSiteEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Translates a call to AreEqual(IRTDMSiteEvent, IRTDMSiteEvent) to the correct parameters
        /// for the compiled expression.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSiteEvent, b as IRTDMSiteEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propertyMetadata = new Dictionary<string, IPropertyMetadata>();
            propertyMetadata.Add("SiteId", new PropertyMetadata<IRTDMSiteEvent, uint>("SiteId", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false));
            propertyMetadata.Add("SiteServerId", new PropertyMetadata<IRTDMSiteEvent, uint>("SiteServerId", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false));
            propertyMetadata.Add("NetworkServerHostName", new PropertyMetadata<IRTDMSiteEvent, string>("NetworkServerHostName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            return propertyMetadata;
        }
    }
}
