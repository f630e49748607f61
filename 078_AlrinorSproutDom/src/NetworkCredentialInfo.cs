using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [System.Serializable()]
    [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.NetworkCredentialInfoMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class NetworkCredentialInfo : Alrinor.Sprout.Model.DomainObject, Alrinor.Sprout.Dom.INetworkCredentialInfo, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.INetworkCredentialInfo>, System.IEquatable<Alrinor.Sprout.Dom.NetworkCredentialInfo>
    {
        private static Alrinor.Sprout.Utility.EqualsBuilder<NetworkCredentialInfo> EqualsBuilder;

        private static Alrinor.Sprout.Utility.HashCodeBuilder<NetworkCredentialInfo> HashCodeBuilder;
        [System.Runtime.Serialization.DataMember(Name = "u")] private string user;
        [System.Runtime.Serialization.DataMember(Name = "pw")] private string encryptedPassword;

        public NetworkCredentialInfo()
        {
            this.user = string.Empty;
            this.encryptedPassword = string.Empty;
        }

        public NetworkCredentialInfo(Alrinor.Sprout.Dom.NetworkCredentialInfo other)
        {
            this.user = string.Empty;
            this.encryptedPassword = string.Empty;
            base.CloneFrom(other);
        }

        public string User
        {
            get { return this.user; }
            set
            {
                this.ThrowIfReadOnly();
                this.user = value;
            }
        }

        public string EncryptedPassword
        {
            get { return this.encryptedPassword; }
            set
            {
                this.ThrowIfReadOnly();
                this.encryptedPassword = value;
            }
        }

        public bool Equals(Alrinor.Sprout.Dom.NetworkCredentialInfo other)
        {
            if (other != null)
            {
                if (other.GetType() == base.GetType())
                {
                    return Alrinor.Sprout.Dom.NetworkCredentialInfo.EqualsBuilder.AreEqual(this, other);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Alrinor.Sprout.Dom.NetworkCredentialInfo);
        }

        public bool Equals(Alrinor.Sprout.Dom.INetworkCredentialInfo other)
        {
            return Alrinor.Sprout.Dom.NetworkCredentialInfoMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return Alrinor.Sprout.Dom.NetworkCredentialInfo.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public Alrinor.Sprout.Dom.NetworkCredentialInfo AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public Alrinor.Sprout.Dom.NetworkCredentialInfo AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public Alrinor.Sprout.Dom.NetworkCredentialInfo CreateWritableClone()
        {
            return new Alrinor.Sprout.Dom.NetworkCredentialInfo(this);
        }

        static NetworkCredentialInfo()
        {
            Alrinor.Sprout.Utility.EqualsBuilder<NetworkCredentialInfo> eBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<NetworkCredentialInfo>();
            var lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(NetworkCredentialInfo), "p");
            Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.NetworkCredentialInfo> eTmpBuilder = eBuilder.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<Alrinor.Sprout.Dom.NetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(Alrinor.Sprout.Dom.NetworkCredentialInfo).GetMethod("get_User")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam }));
            lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(NetworkCredentialInfo), "p");
            Alrinor.Sprout.Dom.NetworkCredentialInfo.EqualsBuilder = eTmpBuilder.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<Alrinor.Sprout.Dom.NetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(Alrinor.Sprout.Dom.NetworkCredentialInfo).GetMethod("get_EncryptedPassword")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam })).Compile();
            Alrinor.Sprout.Utility.HashCodeBuilder<NetworkCredentialInfo> hBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<NetworkCredentialInfo>();
            lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(NetworkCredentialInfo), "p");
            Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.NetworkCredentialInfo> hTmpBuidler = hBuilder.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<Alrinor.Sprout.Dom.NetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(Alrinor.Sprout.Dom.NetworkCredentialInfo).GetMethod("get_User")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam }));
            lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(NetworkCredentialInfo), "p");
            Alrinor.Sprout.Dom.NetworkCredentialInfo.HashCodeBuilder = hTmpBuidler.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<Alrinor.Sprout.Dom.NetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(Alrinor.Sprout.Dom.NetworkCredentialInfo).GetMethod("get_EncryptedPassword")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam })).Compile();
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class NetworkCredentialInfoMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        private static Alrinor.Sprout.Utility.EqualsBuilder<INetworkCredentialInfo> EqualsBuilder;

        static NetworkCredentialInfoMetadata()
        {
            Alrinor.Sprout.Utility.EqualsBuilder<INetworkCredentialInfo> eBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<INetworkCredentialInfo>();
            var lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(INetworkCredentialInfo), "p");
            Alrinor.Sprout.Utility.EqualsBuilder<INetworkCredentialInfo> eTmpBuilder = eBuilder.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<INetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(INetworkCredentialInfo).GetMethod("get_User")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam }));
            lambdaParam = System.Linq.Expressions.Expression.Parameter(typeof(INetworkCredentialInfo), "p");
            EqualsBuilder = eTmpBuilder.Include<string>(System.Linq.Expressions.Expression.Lambda<System.Func<INetworkCredentialInfo, string>>(System.Linq.Expressions.Expression.Property(lambdaParam, typeof(INetworkCredentialInfo).GetMethod("get_EncryptedPassword")), new System.Linq.Expressions.ParameterExpression[] { lambdaParam })).Compile();
            properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Gets the metadata objects for the properties of the DomainObject.
        /// </summary>
        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Returns the type of the DomainObject.
        /// </summary>
        public override System.Type DomType
        {
            get { return typeof(NetworkCredentialInfo); }
        }

        /// <summary>
        /// Returns the interface type of the DomainObject.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof(INetworkCredentialInfo); }
        }

        public static bool AreEqual(INetworkCredentialInfo a, INetworkCredentialInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return Alrinor.Sprout.Dom.NetworkCredentialInfoMetadata.AreEqual(a as INetworkCredentialInfo, b as INetworkCredentialInfo);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
                        {
                            { "User", new Alrinor.Sprout.Model.PropertyMetadata<INetworkCredentialInfo, string>("User", (Alrinor.Sprout.Model.Measures.MeasureBase)null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)},
                            { "EncryptedPassword", new Alrinor.Sprout.Model.PropertyMetadata<INetworkCredentialInfo, string>("EncryptedPassword", (Alrinor.Sprout.Model.Measures.MeasureBase)null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)}
                        };
        }
    }
}
