namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// All details about a horizontal individual alignment.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(HorizontalAlignmentMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class HorizontalAlignment : DomainObject, IHorizontalAlignment, IMetadataProvider, IEquatable<IHorizontalAlignment>, IEquatable<HorizontalAlignment>
    {
        #region Internal

        private static EqualsBuilder<HorizontalAlignment> EqualsBuilder;
        private static HashCodeBuilder<HorizontalAlignment> HashCodeBuilder;

        #endregion Internal

        #region Construction

        /// <see cref="HorizontalAlignment"/>
        public HorizontalAlignment()
        {
            this.transform = Matrix4D.Identity;
            this.segments = new List<IHorizontalAlignmentSegment>();
        }

        /// <summary>
        /// Copy constructor for converting a read-only HorizontalAlignment to a writable one.
        /// </summary>
        /// <param name="other">Another HorizontalAlignment instance to create a writable copy of.</param>
        public HorizontalAlignment(HorizontalAlignment other)
        {
            this.transform = Matrix4D.Identity;
            this.segments = new List<IHorizontalAlignmentSegment>();

            this.CloneFrom(other);
        }

        static HorizontalAlignment()
        {
            ParameterExpression paramExp;

            HorizontalAlignment.EqualsBuilder = new EqualsBuilder<HorizontalAlignment>()
                .Include(Expression.Lambda<Func<HorizontalAlignment, string>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Name")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, string>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Description")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, DateTime>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_DateTime")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, AlignmentState>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_State")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, Matrix4D>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Transform")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, List<IHorizontalAlignmentSegment>>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Segments")), paramExp))
                .Compile();

            HorizontalAlignment.HashCodeBuilder = new HashCodeBuilder<HorizontalAlignment>()
                .Include(Expression.Lambda<Func<HorizontalAlignment, string>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Name")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, string>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Description")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, DateTime>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_DateTime")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, AlignmentState>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_State")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, Matrix4D>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Transform")), paramExp))
                .Include(Expression.Lambda<Func<HorizontalAlignment, List<IHorizontalAlignmentSegment>>>(Expression.Property(paramExp = Expression.Parameter(typeof(HorizontalAlignment), "p"), typeof(HorizontalAlignment).GetMethod("get_Segments")), paramExp))
                .Compile();
        }
        #endregion // Construction

        #region Properties

        [DataMember(Name = "n")]
        private string name;
        
        /// <inheritdoc/>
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
        
        /// <inheritdoc/>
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
        
        /// <inheritdoc/>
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

        [DataMember(Name = "st")]
        private AlignmentState state;
        
        /// <inheritdoc/>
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

        [DataMember(Name = "SR")]
        private ICurve shape;
        
        /// <inheritdoc/>
        public ICurve Shape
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

        [DataMember(Name = "t")]
        private Matrix4D transform;
        
        /// <inheritdoc/>
        public Matrix4D Transform
        {
            get
            {
                return this.transform;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.transform = value;
            }
        }

        [DataMember(Name = "S")]
        private List<IHorizontalAlignmentSegment> segments;
        
        /// <inheritdoc/>
        public List<IHorizontalAlignmentSegment> Segments
        {
            get
            {
                return this.segments;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.segments = value;
            }
        }

        #endregion // Properties

        #region Equality operators

        /// <inheritdoc/>
        public bool Equals(HorizontalAlignment other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            else if (this.GetType() != other.GetType())
            {
                return false;
            }
            else
            {
                return HorizontalAlignment.EqualsBuilder.AreEqual(this, other);
            }
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as HorizontalAlignment);
        }
        
        /// <inheritdoc/>
        public bool Equals(IHorizontalAlignment other)
        {
            return HorizontalAlignmentMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HorizontalAlignment.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        #endregion // Equality operators
        
        #region Read-only and fixed support

        /// <summary>
        /// Marks this object read-only.
        /// </summary>
        public HorizontalAlignment AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Marks this object as constant.
        /// </summary>
        public HorizontalAlignment AsConstant()
        {
            this.MakeConstant();

            return this;
        }
        
        /// <inheritdoc/>
        public HorizontalAlignment CreateWritableClone()
        {
            return new HorizontalAlignment(this);
        }
        
        #endregion Read-only and fixed support
    }
}
