#pragma warning disable 1591

using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Infrastructure
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(HorizontalAlignmentSegmentMetadata))]
	public sealed partial class HorizontalAlignmentSegment : DomainObject, IHorizontalAlignmentSegment, IMetadataProvider, IEquatable<IHorizontalAlignmentSegment>, IEquatable<HorizontalAlignmentSegment>
	{
	
		[DataMember(Name = "dsd")]
		private double deltaStartDistanceAlong;

		[DataMember(Name = "tc")]
		private bool tangentialContinuity;

		[DataMember(Name = "G")]
		private IHorizontalCurveSegment geometry;
	
		public HorizontalAlignmentSegment()
		{
			this.tangentialContinuity = true;
		}
	
		public Double DeltaStartDistanceAlong
		{
			get { return this.deltaStartDistanceAlong; }
			set 
			{ 
				this.ThrowIfReadOnly();
				this.deltaStartDistanceAlong = value;
			}
		}

		public Boolean TangentialContinuity
		{
			get { return this.tangentialContinuity; }
			set 
			{ 
				this.ThrowIfReadOnly();
				this.tangentialContinuity = value;
			}
		}

		public IHorizontalCurveSegment Geometry
		{
			get { return this.geometry; }
			set 
			{ 
				this.ThrowIfReadOnly();
				this.geometry = value;
			}
		}
	
		private static readonly EqualsBuilder<HorizontalAlignmentSegment> EqualsBuilder = new EqualsBuilder<HorizontalAlignmentSegment>()
				.Include(x => x.DeltaStartDistanceAlong)
				.Include(x => x.TangentialContinuity)
				.Include(x => x.Geometry)
			.Compile();
		
	    public bool Equals(HorizontalAlignmentSegment other)
		{
			return (other == null || other.GetType() != this.GetType()) ? false : EqualsBuilder.AreEqual(this, other);
		}
	
        public override bool Equals(object obj) 
        {
            return Equals(obj as HorizontalAlignmentSegment);
        }
	
		public Boolean Equals(IHorizontalAlignmentSegment other)
		{
			return HorizontalAlignmentSegmentMetadata.AreEqual(this, other);
		}
	
		private static readonly HashCodeBuilder<HorizontalAlignmentSegment> HashCodeBuilder = new HashCodeBuilder<HorizontalAlignmentSegment>()
				.Include(x => x.DeltaStartDistanceAlong)
				.Include(x => x.TangentialContinuity)
				.Include(x => x.Geometry)
				.Compile();
			
        public override int GetHashCode()
        {
            return HorizontalAlignmentSegment.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
    	
		public HorizontalAlignmentSegment AsReadOnly()
		{
			this.MakeReadOnly(); return this;
		}
	
		public HorizontalAlignmentSegment AsConstant()
		{
			this.MakeConstant(); return this;
		}
	
		public HorizontalAlignmentSegment(HorizontalAlignmentSegment other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		public HorizontalAlignmentSegment CreateWritableClone()
		{
			return new HorizontalAlignmentSegment(this);
		}
	}
}

#pragma warning restore 1591
