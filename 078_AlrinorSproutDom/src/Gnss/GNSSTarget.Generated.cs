namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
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
    /// GNSSTarget is the concrete, writable implementation of the <see cref="IGNSSTarget" /> domain
    /// interfaces.
    /// </summary>
    /// <remarks>
    /// In addition to the properties in the domain interface, there are some internal fields that keep track of changes and constraints violations
    /// for more efficient database storage, undo/redo and transactions.
    /// </remarks>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSTargetMetadata))]
    public sealed class GNSSTarget : Setup,
        IGNSSTarget
    {
        [DataMember(Name = "IS")]
        private IGNSSInstrumentSetup instrumentSetup;

        private static EqualsBuilder<GNSSTarget> EqualsBuilder;

        private static HashCodeBuilder<GNSSTarget> HashCodeBuilder;

        /// <summary>
        /// Constructs a new instance of the <see cref="GNSSTarget"/> type.
        /// </summary>
        public GNSSTarget()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="GNSSTarget"/> type from an existing instance.
        /// </summary>
        public GNSSTarget(GNSSTarget other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Represents the instrumentation configuration for the target.
        /// </summary>
        public IGNSSInstrumentSetup InstrumentSetup
        {
            get { return this.instrumentSetup; }

            set 
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.instrumentSetup = value; 
            }
        }

        /// <summary>
        /// Returns true if this object is the same as the specified object, otherwise false.
        /// </summary>
        public bool Equals(GNSSTarget other)
        {
            if (!base.Equals((Setup)other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc cref="IEquatable{T}"/>
        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSTarget);
        }

        /// <inheritdoc cref="IEquatable{T}"/>
        public bool Equals(IGNSSTarget other)
        {
            return GNSSTargetMetadata.AreEqual(this, other);
        }

        /// <inheritdoc cref="Object.GetHashCode"/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Creates a read-only reference to "this".
        /// </summary>
        public GNSSTarget AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Creates a constant reference to "this".
        /// </summary>
        public GNSSTarget AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        public GNSSTarget CreateWritableClone()
        {
            return new GNSSTarget(this);
        }

        static GNSSTarget()
        {
            EqualsBuilder = new EqualsBuilder<GNSSTarget>().Include(p => p.InstrumentSetup).Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSTarget>().Include(p => p.InstrumentSetup).Compile();
        }
    }
}
