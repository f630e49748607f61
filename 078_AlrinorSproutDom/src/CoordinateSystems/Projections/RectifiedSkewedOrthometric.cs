using Alrinor.Sprout.Math;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    [Serializable]
    [MetadataType(typeof(RectifiedSkewedOrthometricMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class RectifiedSkewedOrthometric : ProjectionParam, IRectifiedSkewedOrthometric
    {
        #region Toolset fields

        private static EqualsBuilder<RectifiedSkewedOrthometric> EqualsBuilder;
        private static HashCodeBuilder<RectifiedSkewedOrthometric> HashCodeBuilder;

        #endregion


        #region Fields

        [DataMember(Name = "fe")]
        private double falseE;

        [DataMember(Name = "fn")]
        private double falseN;

        [DataMember(Name = "p0")]
        private double phi0;

        [DataMember(Name = "l0")]
        private double lambda0;

        [DataMember(Name = "s")]
        private double scale;

        [DataMember(Name = "a")]
        private double angle;

        [DataMember(Name = "ak")]
        private AngleKind angleKind;

        [DataMember(Name = "r")]
        private bool rectify;

        #endregion

        public RectifiedSkewedOrthometric()
        {
        }

        #region Properties
        /// <summary>
        /// Gets or sets the false easting. The default is 0.
        /// </summary>
        public double FalseE
        {
            get
            {
                return falseE;
            }
            set
            {
                this.ThrowIfReadOnly();
                falseE = value;
            }
        }

        /// <summary>
        /// Gets or sets the false northing. The default is 0.
        /// </summary>
        public double FalseN
        {
            get
            {
                return falseN;
            }
            set
            {
                this.ThrowIfReadOnly();
                falseN = value;
            }
        }

        /// <summary>
        /// Gets or sets the latitude of the natural origin of the projection.
        /// </summary>
        public double Phi0
        {
            get
            {
                return phi0;
            }
            set
            {
                this.ThrowIfReadOnly();
                phi0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the longitude of the natural origin of the projection. The default is 0.
        /// </summary>
        public double Lambda0
        {
            get
            {
                return lambda0;
            }
            set
            {
                this.ThrowIfReadOnly();
                lambda0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale factor at the natural origin of the projection.
        /// </summary>
        public double Scale
        {
            get
            {
                return scale;
            }
            set
            {
                this.ThrowIfReadOnly();
                scale = value;
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the grid.
        /// </summary>
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                this.ThrowIfReadOnly();
                angle = value;
            }
        }

        /// <summary>
        /// Gets or sets the AngleKind.
        /// </summary>
        public AngleKind AngleKind
        {
            get
            {
                return angleKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                angleKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the rectification. The default is false.
        /// </summary>
        public bool Rectify
        {
            get
            {
                return rectify;
            }
            set
            {
                this.ThrowIfReadOnly();
                rectify = value;
            }
        }
        #endregion

        #region Equality members

        /// <inheritdoc/>
        public bool Equals(RectifiedSkewedOrthometric other)
        {
            if (!base.Equals((ProjectionParam)other)) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as RectifiedSkewedOrthometric);
        }

        /// <inheritdoc/>
        public bool Equals(IRectifiedSkewedOrthometric other)
        {
            return RectifiedSkewedOrthometricMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region CloneHelper members

        /// <inheritdoc/>
        public RectifiedSkewedOrthometric AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <inheritdoc/>
        public RectifiedSkewedOrthometric AsConstant()
        {
            MakeConstant();
            return this;
        }

        public RectifiedSkewedOrthometric(RectifiedSkewedOrthometric other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <inheritdoc/>
        public RectifiedSkewedOrthometric CreateWritableClone()
        {
            return new RectifiedSkewedOrthometric(this);
        }

        #endregion

        static RectifiedSkewedOrthometric()
        {
            #region EqualsBuilder creation

            EqualsBuilder = new EqualsBuilder<RectifiedSkewedOrthometric>()
                .IncludeWithPrecision(x => x.FalseE, 12)
                .IncludeWithPrecision(x => x.FalseN, 12)
                .Include(x => x.Phi0)
                .Include(x => x.Lambda0)
                .IncludeWithPrecision(x => x.Scale, 12)
                .Include(x => x.Angle)
                .Include(x => x.AngleKind)
                .Include(x => x.Rectify)
                .Compile();

            #endregion

            #region HashCodeBuilder creation

            HashCodeBuilder = new HashCodeBuilder<RectifiedSkewedOrthometric>()
                .IncludeWithPrecision(x => x.FalseE, 12)
                .IncludeWithPrecision(x => x.FalseN, 12)
                .Include(x => x.Phi0)
                .Include(x => x.Lambda0)
                .IncludeWithPrecision(x => x.Scale, 12)
                .Include(x => x.Angle)
                .Include(x => x.AngleKind)
                .Include(x => x.Rectify)
                .Compile();

            #endregion
        }
    }
}

#pragma warning restore 1591
