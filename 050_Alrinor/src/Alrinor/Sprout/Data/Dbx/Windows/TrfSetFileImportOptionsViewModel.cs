using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx.Windows
{

    [Serializable]
    [MetadataType(typeof(TrfSetFileImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [DefaultMember("Item")]
    public sealed class TrfSetFileImportOptionsViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, 
        ITrfSetFileImportOptions, INotifyPropertyChanged, IDataErrorInfo
    {
        private static ToStringBuilder<TrfSetFileImportOptionsViewModel> _stringBuilder = new ToStringBuilder<TrfSetFileImportOptionsViewModel>();
        private static EqualsBuilder<TrfSetFileImportOptionsViewModel> _equalsBuilder = new EqualsBuilder<TrfSetFileImportOptionsViewModel>();
        private static HashCodeBuilder<TrfSetFileImportOptionsViewModel> _hashCodeBuilder = new HashCodeBuilder<TrfSetFileImportOptionsViewModel>();

        /// <summary>
        /// Creates a new view model for the passed <paramref name="boxedObject">TrfSetFileImportOptions</paramref> object.
        /// </summary>
        public TrfSetFileImportOptionsViewModel(TrfSetFileImportOptions boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                var boxedObjectIsNullException = new ArgumentNullException("boxedObject");
                throw boxedObjectIsNullException;
            }
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// This constructor is define required by serialization frameworks and must not be used by clients.
        /// </summary>
        protected TrfSetFileImportOptionsViewModel()
        {
            _stringBuilder.IncludeAllPublic().Compile();
            _equalsBuilder.IncludeAllPublic(false).Compile();
            _hashCodeBuilder.IncludeAllPublic(false).Compile();
        }
               
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public sealed override string ToString()
        {
            return _stringBuilder.Stringify(this);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with this instance.</param>
        /// <returns>
        /// <c>True</c> if specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            TrfSetFileImportOptionsViewModel other = obj as TrfSetFileImportOptionsViewModel;
            return this.Equals(other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this instance.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ITrfSetFileImportOptions other)
        {
            return TrfSetFileImportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this instance.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(TrfSetFileImportOptionsViewModel other)
        {
            return other != null && other.GetType() == this.GetType() && _equalsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public sealed override int GetHashCode()
        {
            return _hashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

    }
}
