#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Mercator projection.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::Alrinor.Sprout.Model.MetadataType(typeof(MercatorMetadata))]
    public sealed unsafe class Mercator
        : ProjectionParam
        , Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator
        , global::Alrinor.Sprout.Model.IMetadataProvider
        , IEquatable<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator>
        , IEquatable<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator>
    {
        private static EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator> EqualsBuilder;
        private static HashCodeBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator> HashCodeBuilder;

        [DataMember(Name = "fe")] private double falseE;
        /// <summary>
        /// Gets or sets the parameter FalseE.
        /// </summary>
        public double FalseE { get => this.falseE; set { base.ThrowIfReadOnly(); this.falseE = value; } }

        [DataMember(Name = "fn")] private double falseN;
        /// <summary>
        /// Gets or sets the parameter FalseN.
        /// </summary>
        public double FalseN { get => this.falseN; set { base.ThrowIfReadOnly(); this.falseN = value; } }

        [DataMember(Name = "l0")] private double lambda0;
        /// <summary>
        /// Gets or sets the parameter Lambda0.
        /// </summary>
        public double Lambda0 { get => this.lambda0; set { base.ThrowIfReadOnly(); this.lambda0 = value; } }


        /// <summary>
        /// Initializes a new instance of the <c>Mercator</c> Class.
        /// </summary>
        public Mercator()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <c>Mercator</c> Class.
        /// </summary>
        public Mercator(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Returns true if the other <c>Mercator</c>'s parameters are the same as this one, otherwise it returns false.
        /// </summary>
        public bool Equals(Mercator other)
        {
            if (base.Equals(other))
                return EqualsBuilder.AreEqual(this, other);
            else
                return false;
        }

        /// <summary>
        /// Returns true if the other <c>object</c> has identical parameters to this <c>Mercator</c>, otherwise it returns false.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code")]
        public override bool Equals(object obj)
        {
            return Equals(obj as global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator);
        }

        /// <summary>
        /// Returns true if the other <c>IMercator</c> has identical parameters to this <c>Mercator</c>, otherwise it returns false.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code")]
        public bool Equals(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator other)
        {
            return global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.MercatorMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets the hash code for this <c>Mercator</c>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2301:Embeddable types should not override GetHashCode", Justification = "Hashcode is stable")]
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Return this <c>Mercator</c> as a read-only object.
        /// </summary>
        public global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator AsReadOnly()
        {
            ((global::Alrinor.Sprout.Model.DomainObject)this).MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Return this constant object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator AsConstant()
        {
            ((global::Alrinor.Sprout.Model.DomainObject)this).MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a deep copy of this <c>Mercator</c>.
        /// </summary>
        public global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator CreateWritableClone()
        {
            return new global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator(this);
        }


        static Mercator()
        {
            EqualsBuilder = new EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator>().IncludeWithPrecision(x=>x.FalseE, 12).IncludeWithPrecision(x=>x.FalseN, 12).Include(x=>x.Lambda0).Compile();
            HashCodeBuilder = new HashCodeBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator>().IncludeWithPrecision(x => x.FalseE, 12).IncludeWithPrecision(x => x.FalseN, 12).Include(x => x.Lambda0).Compile();
        }
    }
}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
