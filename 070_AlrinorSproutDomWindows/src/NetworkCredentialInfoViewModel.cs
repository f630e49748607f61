namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// View model class for the NetworkCredentialInfo.
    /// Together with other classes defined in "Alrinor.Sprout.Dom.CodeGen", this code has been automatically generated from the business logic described through the concrete domain model.
    /// It is designed to realise the enclosed business logic.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(NetworkCredentialInfoMetadata))]
    public class NetworkCredentialInfoViewModel : SproutDomainViewModel, INetworkCredentialInfo, IMetadataProvider, IEquatable<INetworkCredentialInfo>
    {
        #region Private variables
        private string user;
        private string encryptedPassword;
        #endregion //Private variables

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="boxedObject">DBO to be mapped.</param>
        public NetworkCredentialInfoViewModel(NetworkCredentialInfo boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(Properties.Resources.NetworkCredentialInfoVM_DBOisNull);
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Protected CTOR
        /// </summary>
        protected NetworkCredentialInfoViewModel()
        {
            user = String.Empty;
            encryptedPassword = String.Empty;
        }

        /// <summary>
        /// The user name to access a network resource.
        /// </summary>
        public string User
        {
            get => user;
            set
            {
                if (value != user)
                {
                    user = value;
                    RaisePropertyChangedEvent("User");
                }
            }
        }

        /// <summary>
        /// The encrypted password to access a network resource.
        /// </summary>
        public string EncryptedPassword
        {
            get => encryptedPassword;
            set
            {
                if (value != encryptedPassword)
                {
                    encryptedPassword = value;
                    RaisePropertyChangedEvent("EncryptedPassword");
                }
            }
        }

        /// <summary>
        /// Compares this instance with another network credential info by content.
        /// </summary>
        /// <param name="other">The instance to compare with.</param>
        public bool Equals(INetworkCredentialInfo other)
        {
            return NetworkCredentialInfoMetadata.AreEqual(this, other);
        }
    }
}
