namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    using Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// A data objects for the site specific events based on the grouped data, which means that the
    /// events can be reconstructed from the grouped data.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMSiteSatelliteStatusRemoveEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMSiteSatelliteStatusRemoveEvent : RTDMSiteSatelliteStatusEvent, Dom.IRTDMSiteSatelliteStatusRemoveEvent
    {
        private static EqualsBuilder<RTDMSiteSatelliteStatusRemoveEvent> EqualsBuilder = new EqualsBuilder<RTDMSiteSatelliteStatusRemoveEvent>()
            .Compile();

        private static HashCodeBuilder<RTDMSiteSatelliteStatusRemoveEvent> HashCodeBuilder = new HashCodeBuilder<RTDMSiteSatelliteStatusRemoveEvent>()
            .Compile();

        /// <summary>
        /// Default Constructor. Does nothing special
        /// </summary>
        public RTDMSiteSatelliteStatusRemoveEvent() { }

        /// <summary>
        /// Copy constructor that performs a deep copy of the data from another RTDMSiteSatelliteStatusRemoveEvent
        /// instance.
        /// </summary>
        /// <param name="other"> The data object to be cloned. </param>
        public RTDMSiteSatelliteStatusRemoveEvent(RTDMSiteSatelliteStatusRemoveEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusRemoveEvent instance equals another IRTDMSiteSatelliteStatusRemoveEvent.
        /// </summary>
        /// <param name="other"> The other RTDMSiteSatelliteStatusRemoveEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(RTDMSiteSatelliteStatusRemoveEvent other)
        {
            return Equals((RTDMSiteSatelliteStatusEvent) other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusRemoveEvent instance equals a different object.
        /// </summary>
        /// <param name="obj"> The other object. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMSiteSatelliteStatusRemoveEvent);
        }

        /// <summary>
        /// Checks if the RTDMSiteSatelliteStatusRemoveEvent instance equals another IRTDMSiteSatelliteStatusRemoveEvent.
        /// </summary>
        /// <param name="other"> The other IRTDMSiteSatelliteStatusRemoveEvent. </param>
        /// <returns> true if satisfies the condition otherwise false.</returns>
        public bool Equals(IRTDMSiteSatelliteStatusRemoveEvent other)
        {
            return RTDMSiteSatelliteStatusRemoveEventMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hashcode for the RTDMSiteSatelliteStatusRemoveEvent instance.
        /// </summary>
        /// <returns> The hashcode of the instance. </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Convenience method to set the object to read-only and return itself.
        /// </summary>
        /// <returns> This RTDMSiteSatelliteStatusRemoveEvent instance for chaining. </returns>
        public RTDMSiteSatelliteStatusRemoveEvent AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Convenience method to set the object to constant and return itself.
        /// </summary>
        /// <returns> This RTDMSiteSatelliteStatusRemoveEvent instance for chaining. </returns>
        public RTDMSiteSatelliteStatusRemoveEvent AsConstant()
        {
            MakeConstant();

            return this;
        }
    }

    /// <summary>
    /// Metadata used by the RTDMSiteSatelliteStatusRemoveEvent.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMSiteSatelliteStatusRemoveEventMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRTDMSiteSatelliteStatusRemoveEvent> EqualsBuilder = new EqualsBuilder<IRTDMSiteSatelliteStatusRemoveEvent>()
            .Compile();

        static RTDMSiteSatelliteStatusRemoveEventMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Get the metadata for the properties of RTDMSiteSatelliteStatusRemoveEvent.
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
                return typeof (RTDMSiteSatelliteStatusRemoveEvent);
            }
        }

        /// <summary>
        /// Get the interface type of this metadata keeper.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof (IRTDMSiteSatelliteStatusRemoveEvent);
            }
        }

        /// <summary>
        /// Compares two objects implementing the IRTDMSiteSatelliteStatusRemoveEvent interface and determines if they are equal.
        /// </summary>
        /// <param name="a"> The first IRTDMSiteSatelliteStatusRemoveEvent. </param>
        /// <param name="b"> The second IRTDMSiteSatelliteStatusRemoveEvent. </param>
        /// <returns>True if equal, else false.</returns>
        public static bool AreEqual(IRTDMSiteSatelliteStatusRemoveEvent a, IRTDMSiteSatelliteStatusRemoveEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Translates a call to AreEqual(IRTDMSiteSatelliteStatusRemoveEvent, IRTDMSiteSatelliteStatusRemoveEvent) to the correct parameters
        /// for the compiled expression.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSiteSatelliteStatusRemoveEvent, b as IRTDMSiteSatelliteStatusRemoveEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propertyMetadata = new Dictionary<string, IPropertyMetadata>();
            return propertyMetadata;
        }
    }
}
