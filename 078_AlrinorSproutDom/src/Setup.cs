using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [MetadataType(typeof (SetupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Setup : VirtualGroupable, ISetup, IEquatable<Setup>
    {
// @cmember Default constructor.
        public Setup()
        {
        }

// @cmember Copy constructor.
        public Setup(Setup other) : base(other)
        {
            CloneFrom(other);
        }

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

        private static readonly EqualsBuilder<Setup> EqualsBuilder =
            new EqualsBuilder<Setup>()
                .Include(s => s.DateTime)
                .Include(s => s.TechnicalPoint)
                .Compile();

        public override bool Equals(object obj) => Equals(obj as Setup);

        public bool Equals(Setup other) => base.Equals(other) && EqualsBuilder.AreEqual(this, other);

        public bool Equals(ISetup other) => SetupMetadata.AreEqual(this, other);

        #endregion

        #region Hash Code

        private static readonly HashCodeBuilder<Setup> HashCodeBuilder = new HashCodeBuilder<Setup>()
            .Include(s => s.DateTime)
            .Include(s => s.TechnicalPoint)
            .Compile();

        /// <summary>
        /// Get hash code for the object.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        #endregion
    }
}
