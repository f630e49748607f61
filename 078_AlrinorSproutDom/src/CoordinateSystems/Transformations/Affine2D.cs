using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [MetadataType(typeof(Affine2DMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Affine2D : TransformationParam, IAffine2D, IEquatable<Affine2D>
    {
        /// <summary>
        /// The backing field of the Barycentre property.
        /// </summary>
        [DataMember(Name = "bc")]
        private Vector2D barycentre;

        /// <summary>
        /// The backing field of the A property.
        /// </summary>
        [DataMember(Name = "a")]
        private Vector3D a;

        /// <summary>
        /// The backing field of the B property.
        /// </summary>
        [DataMember(Name = "b")]
        private Vector3D b;

        /// <summary>
        /// The backing field of the StandardDeviationBarycentre property.
        /// </summary>
        [DataMember(Name = "sdbc")]
        private Vector2D standardDeviationBarycentre = Vector2D.NaN;

        /// <summary>
        /// The backing field of the StandardDeviationA property.
        /// </summary>
        [DataMember(Name = "sda")]
        private Vector3D standardDeviationA = Vector3D.NaN;

        /// <summary>
        /// The backing field of the StandardDeviationB property.
        /// </summary>
        [DataMember(Name = "sdb")]
        private Vector3D standardDeviationB = Vector3D.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="Affine2D"/> class.
        /// </summary>
        public Affine2D()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Affine2D"/> class as an identical copy of an existing instance.
        /// </summary>
        /// <param name="other">The existing <see cref="Affine2D"/> instance.</param>
        public Affine2D(Affine2D other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the Barycentre property.
        /// </summary>
        public Vector2D Barycentre
        {
            get
            {
                return barycentre;
            }

            set
            {
                ThrowIfReadOnly();
                barycentre = value;
            }
        }

        /// <summary>
        /// Gets or sets the A property.
        /// </summary>
        public Vector3D A
        {
            get
            {
                return a;
            }

            set
            {
                ThrowIfReadOnly();
                a = value;
            }
        }

        /// <summary>
        /// Gets or sets the B property.
        /// </summary>
        public Vector3D B
        {
            get
            {
                return b;
            }

            set
            {
                ThrowIfReadOnly();
                b = value;
            }
        }

        /// <summary>
        /// Gets or sets the StandardDeviationBarycentre property.
        /// </summary>
        public Vector2D StandardDeviationBarycentre
        {
            get
            {
                return standardDeviationBarycentre;
            }

            set
            {
                ThrowIfReadOnly();
                standardDeviationBarycentre = value;
            }
        }

        /// <summary>
        /// Gets or sets the StandardDeviationA property.
        /// </summary>
        public Vector3D StandardDeviationA
        {
            get
            {
                return standardDeviationA;
            }

            set
            {
                ThrowIfReadOnly();
                standardDeviationA = value;
            }
        }

        /// <summary>
        /// Gets or sets the StandardDeviationB property.
        /// </summary>
        public Vector3D StandardDeviationB
        {
            get
            {
                return standardDeviationB;
            }

            set
            {
                ThrowIfReadOnly();
                standardDeviationB = value;
            }
        }

        /// <summary>
        /// Checks for equality with another <see cref="Affine2D"/> instance.
        /// </summary>
        /// <param name="other">The other <see cref="Affine2D"/> instance.</param>
        /// <returns>True iff the other instance is equal to this instance.</returns>
        public bool Equals(Affine2D other)
        {
            return base.Equals((TransformationParam)other)
                && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks whether the passed object is equal to this instance.
        /// </summary>
        /// <param name="obj">The passed object.</param>
        /// <returns>True iff the passed object is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Affine2D);
        }

        /// <summary>
        /// Checks for equality with another <see cref="IAffine2D"/> instance.
        /// </summary>
        /// <param name="other">The other <see cref="IAffine2D"/> instance.</param>
        /// <returns>True iff the other instance is equal to this instance.</returns>
        public bool Equals(IAffine2D other)
        {
            return Affine2DMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>The hashcode for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only and returns it.
        /// </summary>
        /// <returns>This instance, made read-only.</returns>
        public Affine2D AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>This instance, made constant.</returns>
        public Affine2D AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable copy of this Affine2D instance.
        /// </summary>
        /// <returns>A writable copy of this Affine2D instance.</returns>
        public Affine2D CreateWritableClone()
        {
            return new Affine2D(this);
        }

        private static HashCodeBuilder<Affine2D> HashCodeBuilder = new HashCodeBuilder<Affine2D>().Include(c => c.Barycentre).Include(c => c.A).Include(c => c.B).Include(c => c.StandardDeviationBarycentre).Include(c => c.StandardDeviationA).Include(c => c.StandardDeviationB).Compile();

        private static EqualsBuilder<Affine2D> EqualsBuilder = new EqualsBuilder<Affine2D>().Include(c => c.Barycentre).Include(c => c.A).Include(c => c.B).Include(c => c.StandardDeviationBarycentre).Include(c => c.StandardDeviationA).Include(c => c.StandardDeviationB).Compile();
    }
}
