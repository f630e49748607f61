using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ControlPointPairMetadata))]
    public sealed class ControlPointPair : DomainObject, IControlPointPair, IMetadataProvider, IEquatable<IControlPointPair>, IEquatable<ControlPointPair>
    {
        private static EqualsBuilder<ControlPointPair> EqualsBuilder;

        private static HashCodeBuilder<ControlPointPair> HashCodeBuilder;

        [DataMember(Name = "sp")]
        private IControlPoint sourcePoint;

        [DataMember(Name = "dp")]
        private IControlPoint destinationPoint;

        [DataMember(Name = "cpu")]
        private ControlPointUsage controlPointUsage;

        [DataMember(Name = "dr")]
        private Vector3D destinationResidual;

        /// <summary>
        /// Initializes static members of the <see cref="ControlPointPair"/> class.
        /// </summary>
        static ControlPointPair()
        {
            EqualsBuilder =
                    new EqualsBuilder<ControlPointPair>()
                .Include<IControlPoint>(a => a.SourcePoint)
                .Include<IControlPoint>(a => a.DestinationPoint)
                .Include<ControlPointUsage>(a => a.ControlPointUsage)
                .Include<Vector3D>(a => a.DestinationResidual)
                .Compile();

            HashCodeBuilder =
                    new HashCodeBuilder<ControlPointPair>()
                .Include<IControlPoint>(a => a.SourcePoint)
                .Include<IControlPoint>(a => a.DestinationPoint)
                .Include<ControlPointUsage>(a => a.ControlPointUsage)
                .Include<Vector3D>(a => a.DestinationResidual)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlPointPair"/> class.
        /// </summary>
        public ControlPointPair()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlPointPair"/> class as a copy of the specified instance.
        /// </summary>
        /// <param name="other">The instance to copy.</param>
        public ControlPointPair(ControlPointPair other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the source point of the control point pair.
        /// </summary>
        public IControlPoint SourcePoint
        {
            get { return sourcePoint; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                sourcePoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination point of the control point pair.
        /// </summary>
        public IControlPoint DestinationPoint
        {
            get { return destinationPoint; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                destinationPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the control point usage.
        /// </summary>
        public ControlPointUsage ControlPointUsage
        {
            get { return controlPointUsage; }
            set
            {
                ThrowIfReadOnly();
                controlPointUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination residual.
        /// </summary>
        public Vector3D DestinationResidual
        {
            get { return destinationResidual; }
            set
            {
                ThrowIfReadOnly();
                destinationResidual = value;
            }
        }

        #region Equality and GetHashCode
        /// <summary>
        /// Determines whether the current object is equal to the specified instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>True if instances are equal; false otherwise.</returns>
        public bool Equals(ControlPointPair other)
        {
            if (other == null)
            {
                return false;
            }

            return other.GetType() == this.GetType()
                && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the current object is equal to the specified instance.
        /// </summary>
        /// <param name="obj">The instance to compare.</param>
        /// <returns>True if instances are equal; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ControlPointPair);
        }

        /// <summary>
        /// Determines whether the current object is equal to the specified instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>True if instances are equal; false otherwise.</returns>
        public bool Equals(IControlPointPair other)
        {
            return ControlPointPairMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes the hash code of the instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        #endregion

        #region Copying
        /// <summary>
        /// Makes the instance read-only. It cannot be undone.
        /// </summary>
        public ControlPointPair AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes the instance constant. It cannot be undone. Implies read-only state.
        /// </summary>
        public ControlPointPair AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of the instance.
        /// </summary>
        public ControlPointPair CreateWritableClone()
        {
            return new ControlPointPair(this);
        }
        #endregion
    }
}
