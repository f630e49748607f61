using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
	[Serializable]
	[MetadataType(typeof(CogoForwardIntersectionParameterMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoForwardIntersectionParameter : CogoParameter , ICogoForwardIntersectionParameter, IEquatable<CogoForwardIntersectionParameter>
	{
		public CogoForwardIntersectionParameter()
		{
			heightCalculationKind = CogoHeightCalculationKind.Average;
			measurements = new List<IMeasurement>();
			measurementFlags = new List<TPSMeasurementFlags>();
		}
		
		[DataMember(Name = "hck")]
		private CogoHeightCalculationKind heightCalculationKind;
		
		public CogoHeightCalculationKind HeightCalculationKind { 
			get { return heightCalculationKind; }
			set {
				ThrowIfReadOnly();
				heightCalculationKind = value;
			}
		}
		
		[DataMember(Name = "M")]
		private List<IMeasurement> measurements;
		
		public List<IMeasurement> Measurements {
			get { return measurements; }
			private set {
				ThrowIfReadOnly();
				measurements = value;
			}
		}
		
		[DataMember(Name = "mf")]
		private List<TPSMeasurementFlags> measurementFlags;
		
		public List<TPSMeasurementFlags> MeasurementFlags {
			get { return measurementFlags; }
			private set {
				ThrowIfReadOnly();
				measurementFlags = value;
			}
		}
		
		public bool Equals(CogoForwardIntersectionParameter other)
		{
			if(base.Equals(other) == false)
				return false;
			
			return CogoForwardIntersectionParameter.EqualsBuilder.AreEqual(this, other);
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as CogoForwardIntersectionParameter);
		}
		
		public bool Equals(ICogoForwardIntersectionParameter other)
		{
			return CogoForwardIntersectionParameterMetadata.AreEqual(this, other);
		}
		
		public override int GetHashCode()
		{ 
			return CogoForwardIntersectionParameter.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		
		private static EqualsBuilder<CogoForwardIntersectionParameter> EqualsBuilder;
		private static HashCodeBuilder<CogoForwardIntersectionParameter> HashCodeBuilder;
		
		static CogoForwardIntersectionParameter()
		{
			{
				var tmp = new EqualsBuilder<CogoForwardIntersectionParameter>();
				var p = System.Linq.Expressions.Expression.Parameter(typeof(CogoForwardIntersectionParameter), "a");
				EqualsBuilder = tmp.Include(System.Linq.Expressions.Expression.Lambda<Func<CogoForwardIntersectionParameter, CogoHeightCalculationKind>>(System.Linq.Expressions.Expression.Property(p, typeof(CogoForwardIntersectionParameter).GetMethod("get_HeightCalculationKind", new Type[] { })), p)).Compile();
			}
			
			{
				var tmp = new HashCodeBuilder<CogoForwardIntersectionParameter>();
				var p = System.Linq.Expressions.Expression.Parameter(typeof(CogoForwardIntersectionParameter), "a");
				HashCodeBuilder = tmp.Include(System.Linq.Expressions.Expression.Lambda<Func<CogoForwardIntersectionParameter, CogoHeightCalculationKind>>(System.Linq.Expressions.Expression.Property(p, typeof(CogoForwardIntersectionParameter).GetMethod("get_HeightCalculationKind", new Type[] { })), p)).Compile();
			}
		}
		
		public CogoForwardIntersectionParameter AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		
		public CogoForwardIntersectionParameter AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public CogoForwardIntersectionParameter (CogoForwardIntersectionParameter other)
		{
			heightCalculationKind = CogoHeightCalculationKind.Average;
			measurements = new List<IMeasurement>();
			measurementFlags = new List<TPSMeasurementFlags>();
			
			this.CloneFrom(other);
		}
		
		public CogoForwardIntersectionParameter CreateWritableClone()
		{
			return new CogoForwardIntersectionParameter(this);
		}
	}
}
