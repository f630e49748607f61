using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [MetadataType(typeof(TwostepMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Twostep : TransformationParam, ITwostep, ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<ITwostep>, IEquatable<Twostep>
    {
        public Twostep()
        {
        }

        #region Copy-constructor and data members

        public Twostep(Twostep other)
        {
            CloneFrom(other);
        }

        #region PositionTransformation
        [System.Runtime.Serialization.DataMemberAttribute(Name = "pt")]
        private ITransformationParam positionTransformation;

        public ITransformationParam PositionTransformation
        {
            get
            {
                return positionTransformation;
            }

            set
            {
                ThrowIfReadOnly();
                positionTransformation = value;
            }
        }
        #endregion

        #region HeightTransformation
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ht")]
        private ITransformationParam heightTransformation;

        public ITransformationParam HeightTransformation
        {
            get
            {
                return heightTransformation;
            }

            set
            {
                ThrowIfReadOnly();
                heightTransformation = value;
            }
        }
        #endregion

        #region HeightKind
        [System.Runtime.Serialization.DataMemberAttribute(Name = "hk")]
        private HeightKind heightKind;

        public HeightKind HeightKind
        {
            get
            {
                return heightKind;
            }

            set
            {
                ThrowIfReadOnly();
                heightKind = value;
            }
        }
        #endregion

        #region Ellipsoid
        [System.Runtime.Serialization.DataMemberAttribute(Name = "E")]
        private IEllipsoid ellipsoid;

        public IEllipsoid Ellipsoid
        {
            get
            {
                return ellipsoid;
            }

            set
            {
                ThrowIfReadOnly();
                ellipsoid = value;
            }
        }
        #endregion

        #region DatumTransformation
        [System.Runtime.Serialization.DataMemberAttribute(Name = "T")]
        private IHelmert3D datumTransformation;

        public IHelmert3D DatumTransformation
        {
            get
            {
                return datumTransformation;
            }

            set
            {
                ThrowIfReadOnly();
                datumTransformation = value;
            }
        }
        #endregion

        #region OriginalDatumTransformationName
        [System.Runtime.Serialization.DataMemberAttribute(Name = "odtn")]
        private string originalDatumTransformationName;

        public string OriginalDatumTransformationName
        {
            get
            {
                return originalDatumTransformationName;
            }

            set
            {
                ThrowIfReadOnly();
                originalDatumTransformationName = value;
            }
        }
        #endregion

        #region Projection
        [System.Runtime.Serialization.DataMemberAttribute(Name = "P")]
        private IProjectionParam projection;

        public IProjectionParam Projection
        {
            get
            {
                return projection;
            }

            set
            {
                ThrowIfReadOnly();
                projection = value;
            }
        }
        #endregion

        #region OriginalProjectionName
        [System.Runtime.Serialization.DataMemberAttribute(Name = "opn")]
        private string originalProjectionName;

        public string OriginalProjectionName
        {
            get
            {
                return originalProjectionName;
            }

            set
            {
                ThrowIfReadOnly();
                originalProjectionName = value;
            }
        }
        #endregion
        #endregion

        #region Equals and GetHashCode implementation
        private static readonly EqualsBuilder<Twostep> EqualsBuilder = new EqualsBuilder<Twostep>().Include(p => p.PositionTransformation).Include(p => p.HeightTransformation).Include(p => p.HeightKind).Include(p => p.Ellipsoid).Include(p => p.DatumTransformation).Include(p => p.Projection).Compile();

        public bool Equals(Twostep other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Twostep);
        }

        public bool Equals(ITwostep other)
        {
            return TwostepMetadata.AreEqual(this, other);
        }

        private static readonly HashCodeBuilder<Twostep> HashCodeBuilder = new HashCodeBuilder<Twostep>().Include(p => p.PositionTransformation).Include(p => p.HeightTransformation).Include(p => p.HeightKind).Include(p => p.Ellipsoid).Include(p => p.DatumTransformation).Include(p => p.Projection).Compile();

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region ReadOnly support

        public Twostep AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        #endregion

        public Twostep AsConstant()
        {
            MakeConstant();
            return this;
        }

        #region Clone support

        public Twostep CreateWritableClone()
        {
            return new Twostep(this);
        }
        #endregion
    }
}
