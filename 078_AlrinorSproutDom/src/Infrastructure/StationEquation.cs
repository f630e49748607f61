#pragma warning disable 1591, 1573

namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StationEquationMetadata))]
    public sealed class StationEquation : DomainObject, IStationEquation, IMetadataProvider, IEquatable<IStationEquation>, IEquatable<StationEquation>
    {
        private static EqualsBuilder<StationEquation> EqualsBuilder = new EqualsBuilder<StationEquation>()
            .Include(_ => _.Description)
            .Include(_ => _.Distance)
            .Include(_ => _.DistanceAhead)
            .Compile();
        
        private static HashCodeBuilder<StationEquation> HashCodeBuilder = new HashCodeBuilder<StationEquation>()
            .Include(_ => _.Description)
            .Include(_ => _.Distance)
            .Include(_ => _.DistanceAhead)
            .Compile();
        
        [DataMember(Name = "d")]
        private string description;
        
        [DataMember(Name = "al")]
        private double distance;
        
        [DataMember(Name = "ah")]
        private double distanceAhead;
        
        public StationEquation()
        {
        }
        
        public StationEquation(StationEquation other)
        {
            this.CloneFrom(other);
        }
        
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
        
        public double Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.distance = value;
            }
        }
        
        public double DistanceAhead
        {
            get
            {
                return this.distanceAhead;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.distanceAhead = value;
            }
        }

        public bool Equals(StationEquation other)
        {
            return other == null ? false : (other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other));
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as StationEquation);
        }
        
        public bool Equals(IStationEquation other)
        {
            return StationEquationMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public StationEquation AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public StationEquation AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public StationEquation CreateWritableClone()
        {
            return new StationEquation(this);
        }
    }
}
