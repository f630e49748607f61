#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [MetadataType(typeof(Alignment3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Alignment3D : DomainObject, IAlignment3D, IMetadataProvider, IEquatable<IAlignment3D>, IEquatable<Alignment3D>
    {
        #region Default Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment3D" /> class.
        /// </summary>
        public Alignment3D()
        {
        }
        #endregion

        #region Clone Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment3D" /> class.
        /// </summary>
        /// <param name="other">The instance to clone.</param>
        public Alignment3D(Alignment3D other)
        {
            base.CloneFrom(other);
        }
        #endregion

        #region Properties
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.description = value;
            }
        }

        public AlignmentState State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.state = value;
            }
        }

        public Alrinor.Sprout.Geometry.Contracts.ICurve Shape
        {
            get
            {
                return this.shape;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.shape = value;
            }
        }

        public IVerticalAlignment Vertical
        {
            get
            {
                return this.vertical;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.vertical = value;
            }
        }
        #endregion

        #region Equality & CompareTo
        public bool Equals(Alignment3D other)
        {
            return other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
        }
        #endregion

        #region Object Overrides
        public override bool Equals(object obj)
        {
            return this.Equals(obj as Alignment3D);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Alignment3D" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Alignment3D" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Alignment3D" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IAlignment3D other)
        {
            return Alignment3DMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        #endregion

        #region More object functionality!
        public Alignment3D AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public Alignment3D AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>A writable clone of this instance.</returns>
        public Alignment3D CreateWritableClone()
        {
            return new Alignment3D(this);
        }
        
        // ReSharper disable InconsistentNaming
        private static EqualsBuilder<Alignment3D> EqualsBuilder = new EqualsBuilder<Alignment3D>()
            // ReSharper restore InconsistentNaming
            .Include(t => t.Description)
            .Include(t => t.State)
            .Include(t => t.Vertical)
            .Compile();

        // ReSharper disable InconsistentNaming
        private static HashCodeBuilder<Alignment3D> HashCodeBuilder = new HashCodeBuilder<Alignment3D>()
            // ReSharper restore InconsistentNaming
            .Include(t => t.Description)
            .Include(t => t.State)
            .Include(t => t.Vertical)
            .Compile();

        #region Fields
        [DataMember(Name = "d")]
        private string description;
        [DataMember(Name = "st")]
        private AlignmentState state;
        [DataMember(Name = "SR")]
        private Alrinor.Sprout.Geometry.Contracts.ICurve shape;
        [DataMember(Name = "V")]
        private IVerticalAlignment vertical;
        #endregion
        #endregion
    }
}
#pragma warning restore 1591
