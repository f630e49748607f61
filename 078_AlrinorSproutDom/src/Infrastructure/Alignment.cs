using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Model class representing an alignment
    /// </summary>
    [MetadataType(typeof(AlignmentMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class Alignment : FeatureEntity, IAlignment, IEquatable<Alignment>
    {

        /// <summary>
        /// The description
        /// </summary>
        [DataMember(Name = "d")]
        private string description;

        /// <summary>
        /// The alignment flags
        /// </summary>
        [DataMember(Name = "f")]
        private AlignmentFlags alignmentFlags;

        /// <summary>
        /// The start distance along
        /// </summary>
        [DataMember(Name = "sd")]
        private double startDistanceAlong;

        /// <summary>
        /// The station equations
        /// </summary>
        [DataMember(Name = "SE")]
        private List<IStationEquation> stationEquations;

        /// <summary>
        /// The horizontal
        /// </summary>
        [DataMember(Name = "H")]
        private IHorizontalAlignment horizontal;

        /// <summary>
        /// The vertical
        /// </summary>
        [DataMember(Name = "V")]
        private IVerticalAlignment vertical;

        /// <summary>
        /// The alignment3 d
        /// </summary>
        [DataMember(Name = "A3D")]
        private IAlignment3D alignment3D;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment"/> class.
        /// </summary>
        public Alignment()
            : base()
        {
            CRS = CoordinateReferenceSystem.LocalGrid;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alignment"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public Alignment(Alignment other)
            : base()
        {
            CloneFrom(other);
        }


        /// <summary>
        /// Gets the shape representing this instance.
        /// </summary>
        /// <value>The shape.</value>
        public override IShape Shape
        {
            get
            { 
                IAlignment3D alignment3D = Alignment3D;
                IShape shape = alignment3D != null ? alignment3D.Shape : null;
                if(shape != null)
                    return shape;
                IHorizontalAlignment hAlignment = Horizontal;
                if(hAlignment != null)
                    return hAlignment.Shape;
                return null;
            }
            set{}
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            { 
                return description;
            }
            set
            {
                ThrowIfReadOnly();
                description = value;
            }
        }

        /// <summary>
        /// Gets or sets the alignment flags.
        /// </summary>
        /// <value>The alignment flags.</value>
        public AlignmentFlags AlignmentFlags
        {
            get
            { 
                return alignmentFlags;
            }
            set
            {
                ThrowIfReadOnly();
                alignmentFlags = value;
            }
        }

        /// <summary>
        /// Gets or sets the start distance along.
        /// </summary>
        /// <value>The start distance along.</value>
        public double StartDistanceAlong
        {
            get
            { 
                return startDistanceAlong;
            }
            set
            {
                ThrowIfReadOnly();
                startDistanceAlong = value;
            }
        }

        /// <summary>
        /// Gets or sets the station equations.
        /// </summary>
        /// <value>The station equations.</value>
        public List<IStationEquation> StationEquations
        {
            get
            { 
                return stationEquations;
            }
            set
            {
                ThrowIfReadOnly();
                stationEquations = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal.
        /// </summary>
        /// <value>The horizontal.</value>
        public IHorizontalAlignment Horizontal
        {
            get
            { 
                return horizontal;
            }
            set
            {
                ThrowIfReadOnly();
                horizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical.
        /// </summary>
        /// <value>The vertical.</value>
        public IVerticalAlignment Vertical
        {
            get
            { 
                return vertical;
            }
            set
            {
                ThrowIfReadOnly();
                vertical = value;
            }
        }

        /// <summary>
        /// Gets or sets the alignment3 d.
        /// </summary>
        /// <value>The alignment3 d.</value>
        public IAlignment3D Alignment3D
        {
            get
            { 
                return alignment3D;
            }
            set
            {
                ThrowIfReadOnly();
                alignment3D = value;
            }
        }


        /// <summary>
        /// Defines the builder for comparing a reference.
        /// </summary>
        private static EqualsBuilder<Alignment> EqualsBuilder = new EqualsBuilder<Alignment>()     
                                                   .Include(i_ => i_.Description)
                                                   .Include(i_ => i_.AlignmentFlags)
                                                   .Include(i_ => i_.StartDistanceAlong)
                                                   .Include(i_ => i_.StationEquations)
                                                   .Include(i_ => i_.Horizontal)
                                                   .Include(i_ => i_.Vertical)
                                                   .Include(i_ => i_.Alignment3D)
                                                   .Compile();


        /// <summary>
        /// Defines the builder for computing the hash code.
        /// </summary>
        private static HashCodeBuilder<Alignment> HashCodeBuilder = new HashCodeBuilder<Alignment>()     
                                                   .Include(i_ => i_.Description)
                                                   .Include(i_ => i_.AlignmentFlags)
                                                   .Include(i_ => i_.StartDistanceAlong)
                                                   .Include(i_ => i_.StationEquations)
                                                   .Include(i_ => i_.Horizontal)
                                                   .Include(i_ => i_.Vertical)
                                                   .Include(i_ => i_.Alignment3D)
                                                   .Compile();

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Alignment other)
        {
            if (!base.Equals(other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Alignment);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IAlignment other)
        {
            return AlignmentMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// As the read only.
        /// </summary>
        /// <returns></returns>
        public Alignment AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// As the constant.
        /// </summary>
        /// <returns></returns>
        public Alignment AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Clones itself.
        /// </summary>
        /// <returns></returns>
        public Alignment CreateWritableClone()
        {
            return new Alignment(this);
        }

    }
}
