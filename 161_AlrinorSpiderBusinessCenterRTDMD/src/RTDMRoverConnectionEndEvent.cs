using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// End of connection for external device connection.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMRoverConnectionEndEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RTDMRoverConnectionEndEvent : RTDMRoverRtkEvent, IRTDMRoverConnectionEndEvent, IMetadataProvider, IEquatable<IRTDMRoverConnectionEndEvent>, IEquatable<RTDMRoverConnectionEndEvent>
    {
        [System.Runtime.Serialization.DataMember(Name = "eoc")]
        private DateTime endOfConnection;

        /// <summary>
        /// Create empty object.
        /// </summary>
        public RTDMRoverConnectionEndEvent()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">An instance to copy from.</param>
        public RTDMRoverConnectionEndEvent(RTDMRoverConnectionEndEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Time when RTDM-Adapter has noted an end of message transmission.
        /// </summary>
        public DateTime EndOfConnection
        {
            get
            {
                return endOfConnection;
            }

            set
            {
                ThrowIfReadOnly();
                endOfConnection = value;
            }
        }

        /// <inheritdoc />
        public bool Equals(RTDMRoverConnectionEndEvent other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRoverConnectionEndEvent);
        }

        /// <inheritdoc />
        public bool Equals(IRTDMRoverConnectionEndEvent other)
        {
            return RTDMRoverConnectionEndEventMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RTDMRoverConnectionEndEvent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public RTDMRoverConnectionEndEvent AsConstant()
        {
            MakeConstant();
            return this;
        }

        private static readonly EqualsBuilder<RTDMRoverConnectionEndEvent> EqualsBuilder = new EqualsBuilder<RTDMRoverConnectionEndEvent>()
.Include<DateTime>(e => e.EndOfConnection)
.Compile();

        private static readonly HashCodeBuilder<RTDMRoverConnectionEndEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRoverConnectionEndEvent>()
.Include<DateTime>(e => e.EndOfConnection)
.Compile();
    }

    /// <summary>
    /// Metadata of <see cref="RTDMRoverConnectionEndEvent"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RTDMRoverConnectionEndEventMetadata : MetadataObject
    {
        private static readonly EqualsBuilder<IRTDMRoverConnectionEndEvent> EqualsBuilder = new EqualsBuilder<IRTDMRoverConnectionEndEvent>()
.Include<DateTime>(e => e.EndOfConnection)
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
                return typeof(RTDMRoverConnectionEndEvent);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IRTDMRoverConnectionEndEvent);
            }
        }

        public static bool AreEqual(IRTDMRoverConnectionEndEvent a, IRTDMRoverConnectionEndEvent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMRoverConnectionEndEvent, b as IRTDMRoverConnectionEndEvent);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();
            result.Add("EndOfConnection", new PropertyMetadata<IRTDMRoverConnectionEndEvent, DateTime>(
                "EndOfConnection",
                new Alrinor.Sprout.Model.Measures.DateTime(default(Alrinor.Sprout.Model.Measures.DateTimeFormat)),
                CheckedConstraints<DateTime>.Empty,
                EnforcedConstraints<DateTime>.Empty,
                false));
            return result;
        }
    }
}
