using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
	/// <summary>
	/// Access to results after a traverse calculation
	/// </summary>
	[Serializable]
	[MetadataType(typeof(TPSTraverseResultMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class TPSTraverseResult : DomainObject, ITPSTraverseResult, IMetadataProvider, IEquatable<ITPSTraverseResult>, IEquatable<TPSTraverseResult>
	{
		
		private static readonly EqualsBuilder<TPSTraverseResult> EqualsBuilder = new EqualsBuilder<TPSTraverseResult>()
			.Include(o => o.LengthOfError)
			.Include(o => o.DirectionOfError)
			.Include(o => o.LengthError)
			.Include(o => o.CrossError)
			.Include(o => o.EastError)
			.Include(o => o.NorthError)
			.Include(o => o.HeightError)
			.Include(o => o.Accuracy2D)
			.Include(o => o.Accuracy1D)
			.Include(o => o.AngularMisclosure)
			.Include(o => o.MaxHeightCorrection)
			.Include(o => o.ScaleFactor)
			.Include(o => o.Transformation)
			.Compile();
		
		private static readonly HashCodeBuilder<TPSTraverseResult> HashCodeBuilder = new HashCodeBuilder<TPSTraverseResult>()
			.Include(o => o.LengthOfError)
			.Include(o => o.DirectionOfError)
			.Include(o => o.LengthError)
			.Include(o => o.CrossError)
			.Include(o => o.EastError)
			.Include(o => o.NorthError)
			.Include(o => o.HeightError)
			.Include(o => o.Accuracy2D)
			.Include(o => o.Accuracy1D)
			.Include(o => o.AngularMisclosure)
			.Include(o => o.MaxHeightCorrection)
			.Include(o => o.ScaleFactor)
			.Include(o => o.Transformation)
			.Compile();
		
		[DataMember(Name = "loe")]
		private double lengthOfError;
	
		[DataMember(Name = "doe")]
		private double directionOfError;
	
		[DataMember(Name = "le")]
		private double lengthError;
	
		[DataMember(Name = "ce")]
		private double crossError;
	
		[DataMember(Name = "ee")]
		private double eastError;
	
		[DataMember(Name = "ne")]
		private double northError;
	
		[DataMember(Name = "he")]
		private double heightError;
	
		[DataMember(Name = "a2d")]
		private double accuracy2D;
	
		[DataMember(Name = "a1d")]
		private double accuracy1D;
	
		[DataMember(Name = "am")]
		private double angularMisclosure;
	
		[DataMember(Name = "mhc")]
		private double maxHeightCorrection;
	
		[DataMember(Name = "sf")]
		private double scaleFactor;
	
		[DataMember(Name = "trf")]
		private IHelmert2D transformation;
	
		[DataMember(Name = "cpp")]
		private List<IControlPointPair> controlPointPairs;
	
		public TPSTraverseResult()
		{
			lengthOfError = double.NaN;
			directionOfError = double.NaN;
			lengthError = double.NaN;
			crossError = double.NaN;
			eastError = double.NaN;
			northError = double.NaN;
			heightError = double.NaN;
			accuracy2D = double.NaN;
			accuracy1D = double.NaN;
			angularMisclosure = double.NaN;
			maxHeightCorrection = double.NaN;
			scaleFactor = double.NaN;
		}

		public TPSTraverseResult(TPSTraverseResult other)
		{
			lengthOfError = double.NaN;
			directionOfError = double.NaN;
			lengthError = double.NaN;
			crossError = double.NaN;
			eastError = double.NaN;
			northError = double.NaN;
			heightError = double.NaN;
			accuracy2D = double.NaN;
			accuracy1D = double.NaN;
			angularMisclosure = double.NaN;
			maxHeightCorrection = double.NaN;
			scaleFactor = double.NaN;
			CloneFrom(other);
		}
		
		public double LengthOfError
		{
			get
			{
				return lengthOfError;
			}
			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				lengthOfError = value;
			}
		}
		
		public double DirectionOfError
		{
			get
			{
				return directionOfError;
			}
			set
			{
				ThrowIfReadOnly();
				DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);
				directionOfError = value;
			}
		}
		
		public double LengthError
		{
			get
			{
				return lengthError;
			}
			set
			{
				ThrowIfReadOnly();
				lengthError = value;
			}
		}
		
		public double CrossError
		{
			get
			{
				return crossError;
			}
			set
			{
				ThrowIfReadOnly();
				crossError = value;
			}
		}
		
		public double EastError
		{
			get
			{
				return eastError;
			}
			set
			{
				ThrowIfReadOnly();
				eastError = value;
			}
		}
		
		public double NorthError
		{
			get
			{
				return northError;
			}
			set
			{
				ThrowIfReadOnly();
				northError = value;
			}
		}
		
		public double HeightError
		{
			get
			{
				return heightError;
			}
			set
			{
				ThrowIfReadOnly();
				heightError = value;
			}
		}
		
		public double Accuracy2D
		{
			get
			{
				return accuracy2D;
			}
			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				accuracy2D = value;
			}
		}
		
		public double Accuracy1D
		{
			get
			{
				return accuracy1D;
			}
			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				accuracy1D = value;
			}
		}
		
		public double AngularMisclosure
		{
			get
			{
				return angularMisclosure;
			}
			set
			{
				ThrowIfReadOnly();
				DoubleWrapConstraint.Ensure(ref value, (-2 * System.Math.PI), (2 * System.Math.PI));
				angularMisclosure = value;
			}
		}
		
		public double MaxHeightCorrection
		{
			get
			{
				return maxHeightCorrection;
			}
			set
			{
				ThrowIfReadOnly();
				maxHeightCorrection = value;
			}
		}
		
		public double ScaleFactor
		{
			get
			{
				return scaleFactor;
			}
			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				scaleFactor = value;
			}
		}
		
		public IHelmert2D Transformation
		{
			get
			{
				return transformation;
			}
			set
			{
				ThrowIfReadOnly();
				transformation = value;
			}
		}
		
		public List<IControlPointPair> ControlPointPairs
		{
			get
			{
				return controlPointPairs;
			}
			set
			{
				ThrowIfReadOnly();
				controlPointPairs = value;
			}
		}
		
		public bool Equals(TPSTraverseResult other)
		{
			if (other != null)
			{
				if (other.GetType() == GetType())
				{
					return EqualsBuilder.AreEqual(this, other);
				}
				return false;
			}
			return false;
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as TPSTraverseResult);
		}
		
		public bool Equals(ITPSTraverseResult other)
		{
			return TPSTraverseResultMetadata.AreEqual(this, other);
		}
		
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}
		
		public TPSTraverseResult AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		
		public TPSTraverseResult AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public TPSTraverseResult CreateWritableClone()
		{
			return new TPSTraverseResult(this);
		}
	}
}
