/*
 * Base for identified domain entities: each new instance gets a generated Id, and equality and
 * hashing are compiled once into static builders for the Entity type. Equality combines the
 * SproutDomainObject comparison added through AppendSuper with a comparison of Id, while the hash
 * is built from Id alone, so entities that are equal by this rule share a hash. MakeTransient
 * clears the Id, and from then on equality and hashing work on a null Id.
 */
namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    [Serializable, MetadataType(typeof(EntityMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public abstract class Entity : SproutDomainObject, IEntity, IMetadataProvider, IEquatable<IEntity>, IEquatable<Entity>
    {
        private static EqualsBuilder<Entity> EqualsBuilder;
        private static HashCodeBuilder<Entity> HashCodeBuilder;
        private string id;
        private DateTime lastModified;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Entity()
        {
            HashCodeBuilder = new HashCodeBuilder<Entity>().Append(x => x.Id).Compile();
            // The predicate passed to AppendSuper is true only for a type whose direct base type
            // is SproutDomainObject.
            EqualsBuilder = new EqualsBuilder<Entity>().AppendSuper<SproutDomainObject>(delegate (Type a) {
                Type type = typeof(SproutDomainObject);
                return a.BaseType.Equals(type);
            }).Append(x => x.Id).Compile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Entity()
        {
            this.Id = Utils.GenerateUniqueId("Id");
        }

        /// <summary>
        /// The source entity is not read: the new instance gets its own generated Id rather than a
        /// copy of the source's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Entity(IEntity entity)
        {
            this.Id = Utils.GenerateUniqueId("Id");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeTransient()
        {
            // Clearing the Id also changes the result of GetHashCode, so an entity held in a
            // hash-based collection should be removed before this is called.
            this.id = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Entity other)
        {
            return EqualsBuilder.Invoke(this, other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Any object that is not an IEntity reaches the IEntity overload as null.
            return this.Equals(obj as IEntity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(IEntity other)
        {
            // An IEntity that is not an Entity is passed to the builder as null.
            return EqualsBuilder.Invoke(this, other as Entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return HashCodeBuilder.Invoke(this);
        }

        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                this.id = value;
            }
        }

        public DateTime LastModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastModified;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.lastModified = value;
            }
        }
    }
}
