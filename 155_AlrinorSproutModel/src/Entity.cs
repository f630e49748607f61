/*
 * Provides an abstract base for entities carrying a string Id and a last-modified time, with both
 * setters calling ThrowIfReadOnly before storing. Equality and hashing depend only on runtime
 * type, so two instances of one concrete class compare equal whatever their Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Entity class, can be used for persistence or a transient object while doing calculations.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(EntityMetadata))]
    public abstract class Entity : DomainObject, IEntity
    {
        private string id;
        private DateTime lastModified;

        protected Entity()
        {
        }

        /// <summary>
        /// Copies only the Id, and only from a source of exactly the same runtime type; a null or
        /// other-typed source leaves Id null.
        /// </summary>
        protected Entity(IEntity entity)
        {
            if (entity != null && this.GetType() == entity.GetType())
            {
                this.Id = entity.Id;
            }
        }

        public string Id
        {
            get { return this.id; }
            protected set
            {
                this.ThrowIfReadOnly();
                this.id = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public DateTime LastModified
        {
            get
            {
                return this.lastModified;
            }
            private set 
            {
                this.ThrowIfReadOnly();
                this.lastModified = value;
            }
        }

        public void SetLastModified(DateTime lastModified)
        {
            this.LastModified = lastModified;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "Valid case to not implement alternate method")]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool Equals(object obj)
        {
            // A null or non-Entity argument becomes null and compares unequal.
            return this.Equals(obj as Entity);
        }

        public override int GetHashCode()
        {
            // Hashing by type keeps equal objects, which share a type, on equal hash codes.
            return this.GetType().GetHashCode();
        }

        public void MakeTransient()
        {
            // Uses the guarded setter, so ThrowIfReadOnly applies here too.
            this.Id = null;
        }

        protected bool Equals(Entity other)
        {
            return other != null && other.GetType() == this.GetType();
        }
    }
}
