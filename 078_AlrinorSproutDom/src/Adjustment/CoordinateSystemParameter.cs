using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Represents a transformation to perform between two spatial reference systems
    /// <para>
    /// class type 'CoordinateSystemParameter' is generated from SCDL-file 'Base/Adjustment/CoordinateSystemParameter.scdl'
    /// </para>
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    [MetadataType(typeof(CoordinateSystemParameterMetadata))]
    public sealed class CoordinateSystemParameter : DomainObject, ICoordinateSystemParameter, IEquatable<ICoordinateSystemParameter>, IEquatable<CoordinateSystemParameter>
    {
        /// <summary>
        /// Static value comparer for <see cref="CoordinateSystemParameter"/>.
        /// </summary>
        private static readonly EqualsBuilder<CoordinateSystemParameter> EqualsBuilder =
            new EqualsBuilder<CoordinateSystemParameter>()
                    .Include(dom_ => dom_.CRS)
                    .Include(dom_ => dom_.LocalEllipsoid)
                    .Include(dom_ => dom_.ShiftX)
                    .Include(dom_ => dom_.ShiftXUsage)
                    .Include(dom_ => dom_.ShiftY)
                    .Include(dom_ => dom_.ShiftYUsage)
                    .Include(dom_ => dom_.ShiftZ)
                    .Include(dom_ => dom_.ShiftZUsage)
                    .Include(dom_ => dom_.RotationX)
                    .Include(dom_ => dom_.RotationXUsage)
                    .Include(dom_ => dom_.RotationY)
                    .Include(dom_ => dom_.RotationYUsage)
                    .Include(dom_ => dom_.RotationZ)
                    .Include(dom_ => dom_.RotationZUsage)
                    .Include(dom_ => dom_.ScaleFactor)
                    .Include(dom_ => dom_.ScaleFactorUsage)
                    .Compile();

        /// <summary>
        /// Static hash code generator for <see cref="CoordinateSystemParameter"/>.
        /// </summary>
        private static readonly HashCodeBuilder<CoordinateSystemParameter> HashCodeBuilder =
            new HashCodeBuilder<CoordinateSystemParameter>()
                    .Include(dom_ => dom_.CRS)
                    .Include(dom_ => dom_.LocalEllipsoid)
                    .Include(dom_ => dom_.ShiftX)
                    .Include(dom_ => dom_.ShiftXUsage)
                    .Include(dom_ => dom_.ShiftY)
                    .Include(dom_ => dom_.ShiftYUsage)
                    .Include(dom_ => dom_.ShiftZ)
                    .Include(dom_ => dom_.ShiftZUsage)
                    .Include(dom_ => dom_.RotationX)
                    .Include(dom_ => dom_.RotationXUsage)
                    .Include(dom_ => dom_.RotationY)
                    .Include(dom_ => dom_.RotationYUsage)
                    .Include(dom_ => dom_.RotationZ)
                    .Include(dom_ => dom_.RotationZUsage)
                    .Include(dom_ => dom_.ScaleFactor)
                    .Include(dom_ => dom_.ScaleFactorUsage)
                    .Compile();

        /// <summary>
        /// The coordinate reference system the coordinates should be relative to
        /// </summary>
        [DataMember(Name = "crs")]
        private ICoordinateReferenceSystem cRS = CoordinateReferenceSystem.LocalGrid;

        /// <summary>
        /// Local ellipsoid reference, if 'CRS' is <see cref="CustomCrs.LocalWgs"/>
        /// </summary>
        [DataMember(Name = "le")]
        private IEllipsoid localEllipsoid;

        /// <summary>
        /// Shift along the x-axis in [m]
        /// </summary>
        [DataMember(Name = "sx")]
        private double shiftX = Double.NaN;

        /// <summary>
        /// Hints if the shift on the x-axis is fixed
        /// </summary>
        [DataMember(Name = "sxu")]
        private ParameterUsage shiftXUsage;

        /// <summary>
        /// Shift along the y-axis in [m]
        /// </summary>
        [DataMember(Name = "sy")]
        private double shiftY = Double.NaN;

        /// <summary>
        /// Hints if the shift on the y-axis is fixed
        /// </summary>
        [DataMember(Name = "syu")]
        private ParameterUsage shiftYUsage;

        /// <summary>
        /// Shift along the z-axis in [m]
        /// </summary>
        [DataMember(Name = "sz")]
        private double shiftZ = Double.NaN;

        /// <summary>
        /// Hints if the shift on the z-axis is fixed
        /// </summary>
        [DataMember(Name = "szu")]
        private ParameterUsage shiftZUsage;

        /// <summary>
        /// Angle of rotation [rad] around the x-axis
        /// </summary>
        [DataMember(Name = "rx")]
        private double rotationX = Double.NaN;

        /// <summary>
        /// Hints if the rotation around the x-axis is fixed
        /// </summary>
        [DataMember(Name = "rxu")]
        private ParameterUsage rotationXUsage;

        /// <summary>
        /// Angle of rotation [rad] around the y-axis
        /// </summary>
        [DataMember(Name = "ry")]
        private double rotationY = Double.NaN;

        /// <summary>
        /// Hints if the rotation around the y-axis is fixed
        /// </summary>
        [DataMember(Name = "ryu")]
        private ParameterUsage rotationYUsage;

        /// <summary>
        /// Angle of rotation [rad] around the z-axis
        /// </summary>
        [DataMember(Name = "rz")]
        private double rotationZ = Double.NaN;

        /// <summary>
        /// Hints if the rotation around the z-axis is fixed
        /// </summary>
        [DataMember(Name = "rzu")]
        private ParameterUsage rotationZUsage;

        /// <summary>
        /// Scale factor in [ ] 
        /// </summary>
        [DataMember(Name = "sf")]
        private double scaleFactor = Double.NaN;

        /// <summary>
        /// Hints if the scale factor is fixed
        /// </summary>
        [DataMember(Name = "sfu")]
        private ParameterUsage scaleFactorUsage;

#pragma warning disable 1591

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/> class
        /// </summary>
        public CoordinateSystemParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/> class, as a clone of <paramref name="other"/>
        /// </summary>
        /// <param name="other">The other <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/> instance</param>
        public CoordinateSystemParameter(CoordinateSystemParameter other)
        {
            this.CloneFrom(other);
        }

#pragma warning restore 1591

        /// <summary>
        /// Gets or sets the coordinate reference system the coordinates should be relative to
        /// </summary>
        public ICoordinateReferenceSystem CRS
        {
            get
            {
                return this.cRS;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.cRS = value;
            }
        }

        /// <summary>
        /// Gets or sets local ellipsoid reference, if 'CRS' is <see cref="CustomCrs.LocalWgs"/>
        /// </summary>
        public IEllipsoid LocalEllipsoid
        {
            get
            {
                return this.localEllipsoid;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.localEllipsoid = value;
            }
        }

        /// <summary>
        /// Gets or sets shift along the x-axis in [m]
        /// </summary>
        public double ShiftX
        {
            get
            {
                return this.shiftX;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftX = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the shift on the x-axis is fixed
        /// </summary>
        public ParameterUsage ShiftXUsage
        {
            get
            {
                return this.shiftXUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftXUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets shift along the y-axis in [m]
        /// </summary>
        public double ShiftY
        {
            get
            {
                return this.shiftY;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftY = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the shift on the y-axis is fixed
        /// </summary>
        public ParameterUsage ShiftYUsage
        {
            get
            {
                return this.shiftYUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftYUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets shift along the z-axis in [m]
        /// </summary>
        public double ShiftZ
        {
            get
            {
                return this.shiftZ;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftZ = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the shift on the z-axis is fixed
        /// </summary>
        public ParameterUsage ShiftZUsage
        {
            get
            {
                return this.shiftZUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.shiftZUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets angle of rotation [rad] around the x-axis
        /// </summary>
        public double RotationX
        {
            get
            {
                return this.rotationX;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                DoubleWrapConstraint.Ensure(ref value, -6.283185307179586,6.283185307179586);
                this.rotationX = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the rotation around the x-axis is fixed
        /// </summary>
        public ParameterUsage RotationXUsage
        {
            get
            {
                return this.rotationXUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.rotationXUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets angle of rotation [rad] around the y-axis
        /// </summary>
        public double RotationY
        {
            get
            {
                return this.rotationY;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                DoubleWrapConstraint.Ensure(ref value, -6.283185307179586,6.283185307179586);
                this.rotationY = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the rotation around the y-axis is fixed
        /// </summary>
        public ParameterUsage RotationYUsage
        {
            get
            {
                return this.rotationYUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.rotationYUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets angle of rotation [rad] around the z-axis
        /// </summary>
        public double RotationZ
        {
            get
            {
                return this.rotationZ;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                DoubleWrapConstraint.Ensure(ref value, -6.283185307179586,6.283185307179586);
                this.rotationZ = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the rotation around the z-axis is fixed
        /// </summary>
        public ParameterUsage RotationZUsage
        {
            get
            {
                return this.rotationZUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.rotationZUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets scale factor in [ ] 
        /// </summary>
        public double ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.scaleFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets hints if the scale factor is fixed
        /// </summary>
        public ParameterUsage ScaleFactorUsage
        {
            get
            {
                return this.scaleFactorUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.scaleFactorUsage = value;
            }
        }

        #region Equatable<T> members

        /// <inheritdoc/>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public bool Equals(CoordinateSystemParameter other)
        {
        	if (other == null)
        	{
        		return false;
        	}

            return other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        #endregion

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CoordinateSystemParameter);
        }

        /// <inheritdoc/>
        public bool Equals(ICoordinateSystemParameter other)
        {
            return CoordinateSystemParameterMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        /// <summary>
        /// Makes the <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/> read-only.
        /// </summary>
        /// <returns>This <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/>, for convenience.</returns>
        public CoordinateSystemParameter AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Marks the <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/> as a constant.
        /// </summary>
        /// <returns>This <see cref="Alrinor.Sprout.Dom.Adjustment.CoordinateSystemParameter"/>, for convenience.</returns>
        public CoordinateSystemParameter AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <inheritdoc/>
        public CoordinateSystemParameter CreateWritableClone()
        {
            return new CoordinateSystemParameter(this);
        }
    }
}
