using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Dom.Windows.Project
{
    /// <summary>
    /// Metadata view providing UI information for <see cref="IStorageReference"/> interface
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Project.StorageReferenceMetadata))]
    public class StorageReferenceViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Project.IStorageReference
    {
        #region construction and destruction

        /// <summary>Constructor that uses a boxed <see cref="StorageReference"/> object.</summary>
        /// <param name="boxedObject">The boxed <see cref="StorageReference"/> object.</param>
        /// <exception cref="ArgumentNullException">
        /// if <see paramref="boxedObject"/> equals null
        /// </exception>
        public StorageReferenceViewModel([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "we want the majority of viewmodels to allow null access")] Alrinor.Sprout.Dom.Project.StorageReference boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>Default constructor used by generic data access</summary>
        /// <remarks>Mark constructor as protected to prevent calls in client code. This warning can be suppressed in cpp files.</remarks>
        protected StorageReferenceViewModel()
        {
        }
        #endregion

        #region PropertyAccessors

        #region ConnectionString Property Accessor

        private string connectionString;
        /// <summary>Gets and sets the ConnectionString.</summary>
        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                if (object.Equals(value, connectionString))
                {
                    return;
                }
                connectionString = value;
                this.RaisePropertyChangedEvent(@"ConnectionString");
            }
        }
        #endregion

        #endregion


        #region IEquatable<IStorageReference> Members

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <remarks>Use <see cref="StorageReferenceMetadata.AreEqual(IStorageReference, IStorageReference)"/> to check if <see paramref="other"/> is equal to this</remarks>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Alrinor.Sprout.Dom.Project.IStorageReference other)
        {
            return Alrinor.Sprout.Dom.Project.StorageReferenceMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
