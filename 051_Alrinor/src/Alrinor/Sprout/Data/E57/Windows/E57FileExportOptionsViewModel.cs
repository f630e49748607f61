using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Data.E57.Windows
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [DefaultMember("Item")]
    [MetadataType(typeof(E57FileExportOptionsMetadata))]
    public sealed class E57FileExportOptionsViewModel : SproutDomainViewModel, IE57FileExportOptions, INotifyPropertyChanged, IDataErrorInfo
    {
        public E57FileExportOptionsViewModel(E57FileExportOptions boxedObject)
        {
            new E57FileExportOptionsViewModel();
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }

        protected E57FileExportOptionsViewModel()
        {
            toStringUtility.IncludeAllPublic().Compile();
            equalsUtility.IncludeAllPublic(false).Compile();
            hashCodeUtility.IncludeAllPublic(false).Compile();
        }

        #region Public Methods

        /// <summary>
        /// Returns a human readable representation of this instance.
        /// </summary>
        public sealed override string ToString()
        {
            return toStringUtility.Stringify(this);
        }

        [UsedImplicitly]
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            var other = obj as E57FileExportOptionsViewModel;
            return Equals(other);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(IE57FileExportOptions other)
        {
            return E57FileExportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns whether or not the given instance equals the current instance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(E57FileExportOptionsViewModel other)
        {
            return other != null && other.GetType() == GetType() && equalsUtility.AreEqual(this, other);
        }

        public sealed override int GetHashCode()
        {
            return hashCodeUtility.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region Private Members

        [UsedImplicitly] private readonly static ToStringBuilder<E57FileExportOptionsViewModel> toStringUtility = new ToStringBuilder<E57FileExportOptionsViewModel>();
        [UsedImplicitly] private readonly static EqualsBuilder<E57FileExportOptionsViewModel> equalsUtility = new EqualsBuilder<E57FileExportOptionsViewModel>();
        [UsedImplicitly] private readonly static HashCodeBuilder<E57FileExportOptionsViewModel> hashCodeUtility = new HashCodeBuilder<E57FileExportOptionsViewModel>();

        #endregion
    }
}
