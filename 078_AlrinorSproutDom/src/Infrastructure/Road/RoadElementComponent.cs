#pragma warning disable 1587

using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    ///<summary>
    ///Default implementation of the IRoadElementComponent domain type
    ///</summary>
    [Serializable]
    [MetadataType(typeof(RoadElementComponentMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadElementComponent : DomainObject, IRoadElementComponent, IMetadataProvider, IEquatable<IRoadElementComponent>, IEquatable<RoadElementComponent>
    {
        /// <summary>
        /// Initializes a new instance of the RoadElementComponent class.
        /// </summary>
        public RoadElementComponent()
        {
        }

        /// <summary>
        /// Copy constructor which copies the state of the given RoadElementComponent instance.
        /// </summary>
        /// <param name="other">
        /// The object from which to copy state.
        /// </param>
        public RoadElementComponent(RoadElementComponent other)
        {
            CloneFrom(other);
        }

        ///<summary>
        ///Property accessor for the RoadElementComponentFlags property of the RoadElementComponent domain type
        ///</summary>
        [DataMember(Name = "c")]
        private RoadElementComponentFlags roadElementComponentFlags;
        public RoadElementComponentFlags RoadElementComponentFlags
        {
            get
            {
                return this.roadElementComponentFlags;
            }
            set
            {
#pragma warning disable 436

                this.ThrowIfReadOnly();
                this.roadElementComponentFlags = value;
#pragma warning restore 436

            }
        }

        /// <summary>
        /// EqualsBuilder instance used to implement the IEquatable.Equals methods of the RoadElementComponent class.
        /// </summary>
        private static EqualsBuilder<RoadElementComponent> EqualsBuilder;

        /// <summary>
        /// HashCodeBuilder instance used to implement the GetHashCode method of the RoadElementComponent class.
        /// </summary>
        private static HashCodeBuilder<RoadElementComponent> HashCodeBuilder;

        /// <summary>
        /// Static constructor for the RoadElementComponent class, to initialize the EqualsBuilder and HashCodeBuilder instances
        /// used to implement equals and hash code functionality, via reflection on the RoadElementComponent DomainObject subclass.
        /// </summary>
        static RoadElementComponent()
        {
            var equalsBuilder = new EqualsBuilder<RoadElementComponent>();
            var e = Expression.Parameter(typeof(RoadElementComponent), "x");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<RoadElementComponent, RoadElementComponentFlags>>(Expression.Property(e, typeof(RoadElementComponent).GetMethod("get_RoadElementComponentFlags", new Type[] { })), e));
            e = Expression.Parameter(typeof(RoadElementComponent), "x");
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<RoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature>>(Expression.Property(e, typeof(RoadElementComponent).GetMethod("get_Feature", new Type[] { })), e)).Compile();

            var hashCodeBuilder = new HashCodeBuilder<RoadElementComponent>();
            var i = Expression.Parameter(typeof(RoadElementComponent), "x");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<RoadElementComponent, RoadElementComponentFlags>>(Expression.Property(i, typeof(RoadElementComponent).GetMethod("get_RoadElementComponentFlags", new Type[] { })), i));
            i = Expression.Parameter(typeof(RoadElementComponent), "x");
            HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<RoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature>>(Expression.Property(i, typeof(RoadElementComponent).GetMethod("get_Feature", new Type[] { })), i)).Compile();
        }

        [DataMember(Name = "F")]
private Alrinor.Sprout.Dom.Features.IFeature feature;

        public Alrinor.Sprout.Dom.Features.IFeature Feature
        {
            get
            {
                return feature;
            }
            set
            {
                this.ThrowIfReadOnly();
                feature = value;
            }
        }

        /// <summary>
        /// Returns whether this RoadElementComponent instance is equal to the other RoadElementComponent instance.
        /// </summary>
        public bool Equals(RoadElementComponent other)
        {
            if (other != null && other.GetType() == this.GetType()) return EqualsBuilder.AreEqual(this, other);
            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadElementComponent);
        }

        public bool Equals(IRoadElementComponent other)
        {
            return RoadElementComponentMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hash code of this RoadElementComponent instance.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Return a read-only version of this RoadElementComponent instance.
        /// </summary>
        /// <returns></returns>
        public RoadElementComponent AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Return a constant version of this RoadElementComponent instance.
        /// </summary>
        /// <returns></returns>
        public RoadElementComponent AsConstant() {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a clone of this domain object.
        /// </summary>
        /// <returns>Not null</returns>
        public RoadElementComponent CreateWritableClone()
        {
            return new RoadElementComponent(this);
        }
    } // class RoadElementComponent
} // namespace Alrinor.Sprout.Dom.Infrastructure.Road
