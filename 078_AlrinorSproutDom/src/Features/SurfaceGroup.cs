using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Surface group.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(SurfaceGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class SurfaceGroup : Groupable, ISurfaceGroup, IMetadataProvider, IEquatable<ISurfaceGroup>, IEquatable<SurfaceGroup>
    {
        private static readonly EqualsBuilder<SurfaceGroup> EqualsBuilder;

        private static readonly HashCodeBuilder<SurfaceGroup> HashCodeBuilder;
        
        static SurfaceGroup()
        {
            EqualsBuilder = new EqualsBuilder<SurfaceGroup>()
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.DateTime)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<SurfaceGroup>()
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.DateTime)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceGroup"/> class.
        /// </summary>
        public SurfaceGroup()
        {
            this.surfaces = new List<ISurface>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceGroup"/> class.
        /// </summary>
        /// <param name="other">The <see cref="SurfaceGroup"/> that should be cloned.</param>
        public SurfaceGroup(SurfaceGroup other)
        {
            this.surfaces = new List<ISurface>();
            this.CloneFrom(other);
        }
        [DataMember(Name = "n")]
        private string name;
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        [DataMember(Name = "d")]
        private string description;
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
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

        [DataMember(Name = "dt")]
        private System.DateTime dateTime;
        /// <summary>
        /// Gets or sets the DateTime.
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.dateTime = value;
            }
        }

        [DataMember(Name = "S")]
        private global::System.Collections.Generic.List<ISurface> surfaces;
        /// <summary>
        /// Gets or sets the Surfaces.
        /// </summary>
        public global::System.Collections.Generic.List<ISurface> Surfaces
        {
            get
            {
                return this.surfaces;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.surfaces = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="SurfaceGroup" /> is equal to the current <see cref="SurfaceGroup" />.
        /// </summary>
        /// <param name="other">Other.</param>
        /// <returns><c>true</c> if the specified <see cref="SurfaceGroup" /> is equal to the current
        /// <see cref="SurfaceGroup" />; otherwise, <c>false</c>.</returns>
        public bool Equals(SurfaceGroup other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to the current <see cref="Object" />.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="Object" />.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to
        /// the current <see cref="Object" />; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as SurfaceGroup);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ISurfaceGroup" /> is equal
        /// to the current <see cref="ISurfaceGroup" />.
        /// </summary>
        /// <param name="other">Surface group.</param>
        /// <returns><c>true</c> if the specified <see cref="ISurfaceGroup" /> is equal
        /// to the current <see cref="ISurfaceGroup" />; otherwise, <c>false</c>.</returns>
        public bool Equals(ISurfaceGroup other)
        {
            return SurfaceGroupMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="SurfaceGroup" /> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in
        /// hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Return this instance in a Readonly state.
        /// </summary>
        public SurfaceGroup AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Return this instance in a Constant state.
        /// </summary>
        public SurfaceGroup AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable clone of this instance.
        /// </summary>
        public SurfaceGroup CreateWritableClone()
        {
            return new SurfaceGroup(this);
        }
    }
}
