using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;

// ReSharper disable RedundantDefaultMemberInitializer
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable RedundantNameQualifier
// ReSharper disable ArrangeMissingParentheses
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Velocity data provided by a Gnss rover as derived from Doppler shift differences between signals 
    /// received at successive epochs.
    /// </summary>
    [Serializable]
    [MetadataTypeAttribute(typeof(GNSSVelocityMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSVelocity : DomainObject, IGNSSVelocity, IMetadataProvider, IEquatable<IGNSSVelocity>, IEquatable<GNSSVelocity>
    {
        static GNSSVelocity()
        {
            EqualsBuilder = new EqualsBuilder<GNSSVelocity>()
                .Include(_ => _.VelocityNorthing)
                .Include(_ => _.VelocityEasting)
                .Include(_ => _.VelocityUp)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GNSSVelocity>()
                .Include(_ => _.VelocityNorthing)
                .Include(_ => _.VelocityEasting)
                .Include(_ => _.VelocityUp)
                .Compile();
        }

        private static readonly EqualsBuilder<GNSSVelocity>   EqualsBuilder;
        private static readonly HashCodeBuilder<GNSSVelocity> HashCodeBuilder;

        [System.Runtime.Serialization.DataMember(Name = "a")] private double velocityNorthing;
        [System.Runtime.Serialization.DataMember(Name = "o")] private double velocityEasting;
        [System.Runtime.Serialization.DataMember(Name = "h")] private double velocityUp;
        [System.Runtime.Serialization.DataMember(Name = "Q")] private IQuality quality;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSVelocity"/> class.
        /// </summary>
        public GNSSVelocity(double? velocityNorthing, double? velocityEasting, double? velocityUp)
        {
            this.velocityNorthing = double.NaN;
            this.velocityEasting = double.NaN;
            this.velocityUp = double.NaN;
            if (velocityNorthing != null) VelocityNorthing = velocityNorthing.Value;
            if (velocityEasting != null) VelocityEasting = velocityEasting.Value;
            if (velocityUp != null) VelocityUp = velocityUp.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSVelocity"/> class.
        /// </summary>
        public GNSSVelocity(
            double velocityNorthing,
            double velocityEasting,
            double velocityUp
        )
        {
            this.velocityNorthing = double.NaN;
            this.velocityEasting = double.NaN;
            this.velocityUp = double.NaN;
            VelocityNorthing = velocityNorthing;
            VelocityEasting = velocityEasting;
            VelocityUp = velocityUp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSVelocity"/> class.
        /// </summary>
        public GNSSVelocity()
        {
            velocityNorthing = double.NaN;
            velocityEasting = double.NaN;
            velocityUp = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSVelocity"/> class.
        /// </summary>
        public GNSSVelocity(GNSSVelocity other)
        {
            velocityNorthing = double.NaN;
            velocityEasting = double.NaN;
            velocityUp = double.NaN;
            CloneFrom(other);
        }

        /// <summary>
        /// Velocity component in direction of North
        /// </summary>
        public double VelocityNorthing
        {
            get => velocityNorthing;
            set
            {
                this.ThrowIfReadOnly();
                velocityNorthing = value;
            }
        }

        /// <summary>
        /// Velocity component in direction of East
        /// </summary>
        public double VelocityEasting
        {
            get => velocityEasting;
            set
            {
                this.ThrowIfReadOnly();
                velocityEasting = value;
            }
        }

        /// <summary>
        /// Velocity component in direction of up (vertically)
        /// </summary>
        public double VelocityUp
        {
            get => velocityUp;
            set
            {
                this.ThrowIfReadOnly();
                velocityUp = value;
            }
        }


        public IQuality Quality
        {
            get => quality;
            set
            {
                this.ThrowIfReadOnly();
                quality = value;
            }
        }

        public bool Equals(GNSSVelocity other)
        {
            if (other is null)
            {
                return false;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSVelocity); 
        }

        public bool Equals(IGNSSVelocity other)
        {
            return GNSSVelocityMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSVelocity AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GNSSVelocity AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSVelocity CreateWritableClone() => new GNSSVelocity(this);
   }

    /// <summary>
    /// Definition for GNSSVelocity
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSVelocityMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType => typeof(GNSSVelocity);

        public override Type InterfaceType => typeof(IGNSSVelocity);

        private static readonly EqualsBuilder<IGNSSVelocity> EqualsBuilder;

        static GNSSVelocityMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSVelocity>().Include(a => a.VelocityNorthing).Include(a => a.VelocityEasting).Include(a => a.VelocityUp).Include(a => a.Quality).Compile();
        }

        public static bool AreEqual(IGNSSVelocity a, IGNSSVelocity b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSVelocity, b as IGNSSVelocity);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {"VelocityNorthing", new PropertyMetadata<IGNSSVelocity, double>("VelocityNorthing",  new Alrinor.Sprout.Model.Measures.Velocity(), Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false)},
                {"VelocityEasting", new PropertyMetadata<IGNSSVelocity, double>("VelocityEasting",  new Alrinor.Sprout.Model.Measures.Velocity(), Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false)},
                {"VelocityUp", new PropertyMetadata<IGNSSVelocity, double>("VelocityUp",  new Alrinor.Sprout.Model.Measures.Velocity(), Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false)},
                {"Quality", new PropertyMetadata<IGNSSVelocity, Alrinor.Sprout.Dom.IQuality>("Quality", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.IQuality>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.IQuality>.Empty, false)}
            };
        }
    }

}
