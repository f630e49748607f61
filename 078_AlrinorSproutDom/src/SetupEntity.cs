using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(SetupMetadata))]
    public abstract class SetupEntity : Groupable, ISetup, IEquatable<SetupEntity>
    {
        #region Common members across all setup types

        [DataMember(Name = "dt")] private DateTime dateTime;

        [DataMember(Name = "f")] private SetupFlags setupFlags;

        [DataMember(Name = "TP")] private ITechnicalPoint technicalPoint;

        [DataMember(Name = "S")] private ISetupStyle setupStyle;

        public DateTime DateTime
        {
            get => dateTime;
            set
            {
                ThrowIfReadOnly();
                dateTime = value;
            }
        }

        public SetupFlags SetupFlags
        {
            get => setupFlags;
            set
            {
                ThrowIfReadOnly();
                setupFlags = value;
            }
        }

        public virtual ITechnicalPoint TechnicalPoint
        {
            get => technicalPoint;
            set
            {
                ThrowIfReadOnly();
                technicalPoint = value;
            }
        }

        public ISetupStyle SetupStyle
        {
            get => setupStyle;
            set
            {
                ThrowIfReadOnly();
                setupStyle = value;
            }
        }

        #endregion

        #region Equality

        private static readonly EqualsBuilder<SetupEntity> EqualsBuilder =
            new EqualsBuilder<SetupEntity>()
                .Include(s => s.DateTime)
                .Include(s => s.TechnicalPoint)
                .Compile();

        public bool Equals(SetupEntity other) => base.Equals(other) && EqualsBuilder.AreEqual(this, other);

        public override bool Equals(object obj) => Equals(obj as SetupEntity);

        public bool Equals(ISetup other) => SetupMetadata.AreEqual(this, other);

        #endregion

        #region Hash Code

        private static readonly HashCodeBuilder<SetupEntity> HashCodeBuilder = new HashCodeBuilder<SetupEntity>()
            .Include(s => s.DateTime)
            .Include(s => s.TechnicalPoint)
            .Compile();

        /// <summary>
        /// Get hash code for the object.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        #endregion

        #region Constructors

        protected SetupEntity()
        {
        }

        //Copy constructor
        protected SetupEntity(SetupEntity other) : base(other) => CloneFrom(other);

        #endregion
    }
}
