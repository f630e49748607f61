using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Dom.Windows.Project
{
    /// <summary>
    /// Metadata view providing UI information for <see cref="IServerDefinition"/> interface
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Project.ServerDefinitionMetadata))]
    public class ServerDefinitionViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Project.IServerDefinition
    {
        #region construction and destruction

        /// <summary>Default constructor used by generic data access</summary>
        /// <remarks>Mark constructor as protected to prevent calls in client code. This warning can be suppressed in cpp files.</remarks>
        protected ServerDefinitionViewModel()
        {
            storageProvider = "Alrinor.Sprout.Dom.Persistence.NHibernateStorageProvider";
        }
        #endregion

        #region PropertyAccessors

        #region Hostname Property Accessor

        private string hostname;
        /// <summary>Gets and sets the HostName.</summary>
        /// <remarks>Hostname of the persistent storage server.</remarks>
        public string Hostname
        {
            get
            {
                return hostname;
            }
            set
            {
                if (Equals(value, hostname))
                {
                    return;
                }
                hostname = value;
                this.RaisePropertyChangedEvent(@"Hostname");
            }
        }
        #endregion
        #region StorageProvider Property Accessor

        private string storageProvider;
        /// <summary>Gets and sets the StorageProvider.</summary>
        public string StorageProvider
        {
            get
            {
                return storageProvider;
            }
            set
            {
                if (Equals(value, storageProvider))
                {
                    return;
                }
                storageProvider = value;
                this.RaisePropertyChangedEvent(@"StorageProvider");
            }
        }
        #endregion

        #endregion


        #region IEquatable<IServerDefinition> Members

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <remarks>Use <see cref="ServerDefinitionMetadata.AreEqual(IServerDefinition, IServerDefinition)"/> to check if <see paramref="other"/> is equal to this</remarks>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Alrinor.Sprout.Dom.Project.IServerDefinition other)
        {
            return Alrinor.Sprout.Dom.Project.ServerDefinitionMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
