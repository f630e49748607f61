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
    /// Start of connection for external device connection.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMRoverConnectionStartEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMRoverConnectionStartEvent : RTDMRoverUpdateEvent, IRTDMRoverConnectionStartEvent, IMetadataProvider, IEquatable<IRTDMRoverConnectionStartEvent>, IEquatable<RTDMRoverConnectionStartEvent>
    {
        /// <summary>
        /// Create empty object.
        /// </summary>
        public RTDMRoverConnectionStartEvent()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">An instance to copy from.</param>
        public RTDMRoverConnectionStartEvent(RTDMRoverConnectionStartEvent other)
        {
            CloneFrom(other);
        }

        /// <inheritdoc />
        public bool Equals(RTDMRoverConnectionStartEvent other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRoverConnectionStartEvent);
        }

        /// <inheritdoc />
        public bool Equals(IRTDMRoverConnectionStartEvent other)
        {
            return RTDMRoverConnectionStartEventMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RTDMRoverConnectionStartEvent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public RTDMRoverConnectionStartEvent AsConstant()
        {
            MakeConstant();
            return this;
        }

        private static readonly EqualsBuilder<RTDMRoverConnectionStartEvent> EqualsBuilder = new EqualsBuilder<RTDMRoverConnectionStartEvent>()
.Compile();

        private static readonly HashCodeBuilder<RTDMRoverConnectionStartEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRoverConnectionStartEvent>()
.Compile();
    }

    /// <summary>
    /// Metadata of <see cref="RTDMRoverConnectionStartEvent"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMRoverConnectionStartEventMetadata : MetadataObject
    {
        private static readonly EqualsBuilder<IRTDMRoverConnectionStartEvent> EqualsBuilder = new EqualsBuilder<IRTDMRoverConnectionStartEvent>()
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
                return typeof(RTDMRoverConnectionStartEvent);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IRTDMRoverConnectionStartEvent);
            }
        }

        public static bool AreEqual(IRTDMRoverConnectionStartEvent a, IRTDMRoverConnectionStartEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMRoverConnectionStartEvent, b as IRTDMRoverConnectionStartEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            return result;
        }
    }
}
