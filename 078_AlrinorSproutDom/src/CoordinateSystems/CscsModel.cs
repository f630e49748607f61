using System;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System.Reflection;
    using System.Runtime.Serialization;

    [Serializable]
    [MetadataType(typeof(CscsModelMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CscsModel : Entity, ICscsModel, IMetadataProvider,
        IEquatable<ICscsModel>, IEquatable<CscsModel>
    {
        #region Fields
        [NonSerialized]
        private string localFileName;

        private static readonly EqualsBuilder<CscsModel> EqualsBuilder = new EqualsBuilder<CscsModel>()
            .Include(d => d.Name)
            .Include(d => d.ModelKind)
            .Include(d => d.Hash).Compile();

        private static readonly HashCodeBuilder<CscsModel> HashCodeBuilder = new HashCodeBuilder<CscsModel>()
            .Include(d => d.Name)
            .Include(d => d.ModelKind)
            .Include(d => d.Hash).Compile();
        #endregion Fields
        #region Properties

        [DataMember(Name = "n")]
        private string name;

        [DataMember(Name = "mk")]
        private CscsModelKind modelKind;

        [DataMember(Name = "fn")]
        private string fileName;

        [DataMember(Name = "h")]
        private string hash;

        [DataMember(Name = "bk")]
        private string blobKey;

        public string LocalFileName
        {
            get
            {
                return localFileName;
            }
            set
            {
                localFileName = value;
            }
        }



        #endregion Properties
        #region Constructors
        static CscsModel()
        {
            CloneFactory.Default.IncludeField(typeof(CscsModel).GetField("localFileName", BindingFlags.Instance | BindingFlags.NonPublic));
        }

        public CscsModel() : base()
        {
        }

        public CscsModel(CscsModel other) : this()
        {
            this.CloneFrom(other);
        }
        #endregion Constructors
        #region Public Properties
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                name = value;
            }
        }

        public CscsModelKind ModelKind
        {
            get
            {
                return modelKind;
            }
            set
            {
                ThrowIfReadOnly();
                modelKind = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                ThrowIfReadOnly();
                fileName = value;
            }
        }

        public string Hash
        {
            get
            {
                return hash;
            }
            set
            {
                ThrowIfReadOnly();
                hash = value;
            }
        }

        public string BlobKey
        {
            get
            {
                return blobKey;
            }
            set
            {
                ThrowIfReadOnly();
                blobKey = value;
            }
        }
        #endregion Public Properties
        #region Equality & HashCoding
        public bool Equals(CscsModel other)
        {
            if (!base.Equals((Entity)other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CscsModel);
        }

        public bool Equals(ICscsModel other)
        {
            return CscsModelMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion Equality & HashCoding
        #region Conversions and Cloning
        #endregion Conversions and Cloning
        #region ReadOnly Implementation member

        public CscsModel AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public CscsModel AsConstant()
        {
            this.MakeConstant();
            return this;
        }


        #endregion ReadOnly Implementation member
        #region Constants
        #endregion Constants
        public CscsModel CreateWritableClone()
        {
            return new CscsModel(this);
        }
    }
}
