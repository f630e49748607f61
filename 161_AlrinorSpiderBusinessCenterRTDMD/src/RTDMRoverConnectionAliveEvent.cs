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
    /// Alive event for external device connection.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMRoverConnectionAliveEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMRoverConnectionAliveEvent : RTDMRoverEvent, IRTDMRoverConnectionAliveEvent, IMetadataProvider, IEquatable<IRTDMRoverConnectionAliveEvent>, IEquatable<RTDMRoverConnectionAliveEvent>
    {
        /// <summary>
        /// Create empty object.
        /// </summary>
        public RTDMRoverConnectionAliveEvent()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">An instance to copy from.</param>
        public RTDMRoverConnectionAliveEvent(RTDMRoverConnectionAliveEvent other)
        {
            CloneFrom(other);
        }

        /// <inheritdoc />
        public bool Equals(RTDMRoverConnectionAliveEvent other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRoverConnectionAliveEvent);
        }

        /// <inheritdoc />
        public bool Equals(IRTDMRoverConnectionAliveEvent other)
        {
            return RTDMRoverConnectionAliveEventMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RTDMRoverConnectionAliveEvent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public RTDMRoverConnectionAliveEvent AsConstant()
        {
            MakeConstant();
            return this;
        }

        private static readonly EqualsBuilder<RTDMRoverConnectionAliveEvent> EqualsBuilder = new EqualsBuilder<RTDMRoverConnectionAliveEvent>()
.Compile();

        private static readonly HashCodeBuilder<RTDMRoverConnectionAliveEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRoverConnectionAliveEvent>()
.Compile();
    }

    /// <summary>
    /// Metadata of <see cref="RTDMRoverConnectionAliveEvent"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMRoverConnectionAliveEventMetadata : MetadataObject
    {
        private static readonly EqualsBuilder<IRTDMRoverConnectionAliveEvent> EqualsBuilder = new EqualsBuilder<IRTDMRoverConnectionAliveEvent>()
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
                return typeof(RTDMRoverConnectionAliveEvent);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IRTDMRoverConnectionAliveEvent);
            }
        }

        public static bool AreEqual(IRTDMRoverConnectionAliveEvent a, IRTDMRoverConnectionAliveEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMRoverConnectionAliveEvent, b as IRTDMRoverConnectionAliveEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            return result;
        }
    }
}
