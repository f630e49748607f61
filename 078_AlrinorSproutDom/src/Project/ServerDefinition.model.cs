using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
    [Serializable]
    [MetadataType(typeof(ServerDefinitionMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ServerDefinition : DomainObject, IServerDefinition, IMetadataProvider, IEquatable<IServerDefinition>, IEquatable<ServerDefinition>
    {
        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        /// <value>
        /// The hostname.
        /// </value>
        public System.String Hostname
        {
            get
            {
                return this.hostname;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.hostname = value;
            }
        }

        /// <summary>
        /// Gets or sets the storage provider.
        /// </summary>
        /// <value>
        /// The storage provider.
        /// </value>
        public System.String StorageProvider
        {
            get
            {
                return this.storageProvider;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.storageProvider = value;
            }
        }

        /// <summary>
        /// Determines whether the specified ServerDefinition is equal to this instance.
        /// </summary>
        /// <param name="other">The ServerDefinition to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified ServerDefinition is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public Boolean Equals(ServerDefinition other)
        {
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }

            return ServerDefinition.EqualsBuilder.AreEqual(this, other);
        }

        public override Boolean Equals(Object obj)
        {
            return this.Equals(obj as ServerDefinition);
        }

        public Boolean Equals(IServerDefinition other)
        {
            return ServerDefinitionMetadata.AreEqual(this, other);
        }

        public override Int32 GetHashCode()
        {
            return ServerDefinition.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Makes the ServerDefinition read-only and returns this instance.
        /// </summary>
        /// <returns>Returns the current instance.</returns>
        public ServerDefinition AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes the ServerDefinition constant and returns this instance.
        /// </summary>
        /// <returns>Returns the current instance.</returns>
        public ServerDefinition AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public ServerDefinition CreateWritableClone()
        {
            return new ServerDefinition(this);
        }

        [NonSerialized]
        private static readonly EqualsBuilder<ServerDefinition> EqualsBuilder = new EqualsBuilder<ServerDefinition>()
            .Include(it => it.Hostname)
            .Include(it => it.StorageProvider)
            .Compile();

        [NonSerialized]
        private static readonly HashCodeBuilder<ServerDefinition> HashCodeBuilder = new HashCodeBuilder<ServerDefinition>()
            .Include(it => it.Hostname)
            .Include(it => it.StorageProvider)
            .Compile();

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public ServerDefinition()
            {
                this.storageProvider = "BIReader";
            }

        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public ServerDefinition(ServerDefinition other)
        {
            this.storageProvider = "BIReader";
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the hostname.
        /// </summary>
        /// <value>
        /// The hostname.
        /// </value>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        [DataMember(Name = "h")]
        private System.String hostname;

        /// <summary>
        /// Gets or sets the storage provider.
        /// </summary>
        /// <value>
        /// The storage provider.
        /// </value>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        [DataMember(Name = "p")]
        private System.String storageProvider;
    }
}
