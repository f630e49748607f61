using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using SysExpression = System.Linq.Expressions.Expression;

namespace Alrinor.Sprout.Dom
{
    #region IQL
    /// <summary>
    /// Encapsulates <see cref="Application"/> instance data.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.ApplicationMetadata))]
    public abstract class ApplicationEntity : Groupable, Alrinor.Sprout.Dom.IApplication, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.IApplication>, System.IEquatable<Alrinor.Sprout.Dom.ApplicationEntity>
    {
        #region Declarations of metadata fields
        /// <summary>
        /// Represents the backing field of the <see cref="DateTime"/> property.
        /// </summary>
        [DataMember(Name = "dt")]
        private DateTime dateTime;

        private static readonly EqualsBuilder<Alrinor.Sprout.Dom.ApplicationEntity> EqualsBuilder;

        private static readonly HashCodeBuilder<Alrinor.Sprout.Dom.ApplicationEntity> HashCodeBuilder;

        #endregion

        #region Singleton metadata field management

        /// <summary>
        /// Initializes the <see cref="ApplicationEntity"/> class.
        /// </summary>
        static ApplicationEntity()
        {
            {
                EqualsBuilder<ApplicationEntity> builder = new EqualsBuilder<ApplicationEntity>();
                var a = SysExpression.Parameter(typeof(ApplicationEntity), "a");
                EqualsBuilder = builder.Include(SysExpression.Lambda<System.Func<ApplicationEntity, System.DateTime>>(SysExpression.Property(a, typeof(ApplicationEntity).GetMethod("get_DateTime", new System.Type[] { })), a)).Compile();
            }

            {
                HashCodeBuilder<ApplicationEntity> builder = new HashCodeBuilder<ApplicationEntity>();
                var a = SysExpression.Parameter(typeof(ApplicationEntity), "a");
                HashCodeBuilder = builder.Include(SysExpression.Lambda<System.Func<ApplicationEntity, System.DateTime>>(SysExpression.Property(a, typeof(ApplicationEntity).GetMethod("get_DateTime", new System.Type[] { })), a)).Compile();
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationEntity"/> class.
        /// </summary>
        protected ApplicationEntity()
        {
        }

        /// <inheritdoc cref="Alrinor.Sprout.Dom.IApplication.DateTime"/>
        public DateTime DateTime
        {
            get
            {
                {
                    return dateTime;
                }
            }

            set
            {
                {
                    ThrowIfReadOnly();
                    dateTime = value;
                }

            }
        }

        /// <inheritdoc />
        public bool Equals(ApplicationEntity other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <see cref="Object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            return Equals(obj as ApplicationEntity);
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Dom.IApplication other)
        {
            return ApplicationMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes a hash value for the given <see cref="ApplicationEntity"/> instance
        /// by using all properties defining its identity.
        /// </summary>
        /// <returns>A hash value of the current object.</returns>
        public override int GetHashCode()
        {
            return  HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }
    #endregion
    #region IQL
    /// <summary>
    /// Represents Application domain object.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(Alrinor.Sprout.Dom.ApplicationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class Application : DomainObject, Alrinor.Sprout.Dom.IApplication, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.IApplication>, System.IEquatable<Alrinor.Sprout.Dom.Application>
    {
        private static EqualsBuilder<Alrinor.Sprout.Dom.Application> EqualsBuilder;

        private static HashCodeBuilder<Alrinor.Sprout.Dom.Application> HashCodeBuilder;

        /// <summary>
        /// Represents the backing field of the <see cref="DateTime"/> property.
        /// </summary>
        [DataMember(Name = "dt")]
        private DateTime dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="Application"/> class.
        /// </summary>
        public Application()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Application"/> class
        /// by copying the given instance.
        /// </summary>
        /// <param name="other">The instance to copy from.</param>
        public Application(Application other)
        {
            base.CloneFrom(other);
        }

        /// <inheritdoc cref="Alrinor.Sprout.Dom.IApplication.DateTime"/>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                ThrowIfReadOnly();
                dateTime = value;
            }
        }

        /// <see cref="Object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            return Equals(obj as Application);
        }

        /// <inheritdoc />
        public bool Equals(Application other)
        {
            if (ReferenceEquals(other, null) || other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Dom.IApplication other)
        {
            return ApplicationMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes a hash value for the given <see cref="Application"/> instance
        /// by using all properties defining its identity.
        /// </summary>
        /// <returns>A hash value of the current object.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
    }
    #endregion
}
