namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    using System;
    using Alrinor.Sprout.Utility;
    using System.Linq;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model.Constraints;
    
    
    /// <summary>
    /// Represents a cogo calcultion parameter for point to point measurements.
    /// </summary>
    [MetadataType(typeof(CogoMeasurePointToPointParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CogoMeasurePointToPointParameter : CogoParameter, ICogoMeasurePointToPointParameter, ICogoParameter, IMetadataProvider, IEquatable<ICogoParameter>, IEquatable<ICogoMeasurePointToPointParameter>, IEquatable<CogoMeasurePointToPointParameter>
    {
        
        private static EqualsBuilder<CogoMeasurePointToPointParameter> EqualsBuilder;
        
        private static HashCodeBuilder<CogoMeasurePointToPointParameter> HashCodeBuilder;
        
        [DataMember(Name="p1")]
        private IPoint3 point1;
        
        [DataMember(Name="p2")]
        private IPoint3 point2;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CogoMeasurePointToPointParameter"/> class.
        /// </summary>
        public CogoMeasurePointToPointParameter()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CogoMeasurePointToPointParameter"/> class.
        /// </summary>
        /// <param name="other">A instance of <see cref="CogoMeasurePointToPointParameter"/> from which members will be copied.</param>
        public CogoMeasurePointToPointParameter(CogoMeasurePointToPointParameter other)
        {
            CloneFrom(other);
        }
        
        /// <summary>
        /// Gets or sets the value of the <see cref="Point1"/> property.
        /// <para />
        /// Point 1.
        /// </summary>
        public IPoint3 Point1
        {
            get
            {
                return this.point1;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.point1 = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the <see cref="Point2"/> property.
        /// <para />
        /// Point 2.
        /// </summary>
        public IPoint3 Point2
        {
            get
            {
                return this.point2;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.point2 = value;
            }
        }
        
        /// <summary>
        /// Indicates whether this instance and a another instance are equal.
        /// </summary>
        /// <param name="other">The instance to compare with.</param>
        /// <returns>In case both instances are equal, otherwise <c>False</c>.</returns>
        public bool Equals(CogoMeasurePointToPointParameter other)
        {
            if (!base.Equals((CogoParameter)other))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CogoMeasurePointToPointParameter);
        }
        
        /// <inheritdoc/>
        public bool Equals(ICogoMeasurePointToPointParameter other)
        {
            return CogoMeasurePointToPointParameterMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Gets an hashcode for this instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <inheritdoc/>
        public CogoMeasurePointToPointParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        /// <inheritdoc/>
        public CogoMeasurePointToPointParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        /// <inheritdoc/>
        public CogoMeasurePointToPointParameter CreateWritableClone()
        {
            return new CogoMeasurePointToPointParameter(this);
        }
        
        static CogoMeasurePointToPointParameter()
        {
            EqualsBuilder = new EqualsBuilder<CogoMeasurePointToPointParameter>()
                .Include(left => left.Point1)
                .Include(left => left.Point2)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<CogoMeasurePointToPointParameter>()
                .Include(left => left.Point1)
                .Include(left => left.Point2)
                .Compile();
        }
    }
}
