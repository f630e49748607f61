using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Request data refresh event published from the RTDM-Adapter to RTDM-DataProvider.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMRequestDataRefreshEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMRequestDataRefreshEvent : RTDMEvent, IRTDMRequestDataRefreshEvent, IMetadataProvider, IEquatable<IRTDMRequestDataRefreshEvent>, IEquatable<RTDMRequestDataRefreshEvent>
    {
        /// <summary>
        /// Create empty object.
        /// </summary>
        public RTDMRequestDataRefreshEvent()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">An instance to copy from.</param>
        public RTDMRequestDataRefreshEvent(RTDMRequestDataRefreshEvent other)
        {
            CloneFrom(other);
        }

        /// <inheritdoc />
        public bool Equals(RTDMRequestDataRefreshEvent other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRequestDataRefreshEvent);
        }

        /// <inheritdoc />
        public bool Equals(IRTDMRequestDataRefreshEvent other)
        {
            return RTDMRequestDataRefreshEventMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RTDMRequestDataRefreshEvent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public RTDMRequestDataRefreshEvent AsConstant()
        {
            MakeConstant();
            return this;
        }

        private static readonly EqualsBuilder<RTDMRequestDataRefreshEvent> EqualsBuilder = new EqualsBuilder<RTDMRequestDataRefreshEvent>()
.Compile();

        private static readonly HashCodeBuilder<RTDMRequestDataRefreshEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRequestDataRefreshEvent>()
.Compile();
    }

    /// <summary>
    /// Metadata of <see cref="RTDMRequestDataRefreshEvent"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMRequestDataRefreshEventMetadata : MetadataObject
    {
        private static readonly EqualsBuilder<IRTDMRequestDataRefreshEvent> EqualsBuilder = new EqualsBuilder<IRTDMRequestDataRefreshEvent>()
.Compile();

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get
            {
                return typeof(RTDMRequestDataRefreshEvent);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IRTDMRequestDataRefreshEvent);
            }
        }

        public static bool AreEqual(IRTDMRequestDataRefreshEvent a, IRTDMRequestDataRefreshEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMRequestDataRefreshEvent, b as IRTDMRequestDataRefreshEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            return result;
        }
    }
}
