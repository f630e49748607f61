using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Dom.Level.Applications
{
	// Metadata type
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LevelLineApplicationMetadata))]
	public sealed partial class LevelLineApplication : ApplicationEntity, ILevelLineApplication
	{
		// Metadata properties
		private static readonly EqualsBuilder<LevelLineApplication> EqualsBuilder;
		private static readonly HashCodeBuilder<LevelLineApplication> HashCodeBuilder;

		static LevelLineApplication()
		{
			EqualsBuilder = new EqualsBuilder<LevelLineApplication>()
				.Include(o => o.LineId)
				.Include(o => o.Parameter)
				.Include(o => o.Description)
				.Include(o => o.StaffOneId)
				.Include(o => o.StaffTwoId)
				.Include(o => o.Method)
				.Include(o => o.HeightDifference)
				.Include(o => o.Distance)
				.Include(o => o.StartPoint)
				.Include(o => o.EndPoint)
				.Include(o => o.Result)
				.Include(o => o.AbsoluteStandardDeviation)
				.Include(o => o.RelativeStandardDeviation)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<LevelLineApplication>()
				.Include(o => o.LineId)
				.Include(o => o.Parameter)
				.Include(o => o.Description)
				.Include(o => o.StaffOneId)
				.Include(o => o.StaffTwoId)
				.Include(o => o.Method)
				.Include(o => o.HeightDifference)
				.Include(o => o.Distance)
				.Include(o => o.StartPoint)
				.Include(o => o.EndPoint)
				.Include(o => o.Result)
				.Include(o => o.AbsoluteStandardDeviation)
				.Include(o => o.RelativeStandardDeviation)
				.Compile();
		}
	
		// Constructors
		public LevelLineApplication()
		{
			heightDifference = double.NaN;
			distance = double.NaN;
			levelSetups = new List<ILevelSetup>();
			absoluteStandardDeviation = double.NaN;
			relativeStandardDeviation = double.NaN;
		}

		public LevelLineApplication(LevelLineApplication other)
		{
			heightDifference = double.NaN;
			distance = double.NaN;
			levelSetups = new List<ILevelSetup>();
			absoluteStandardDeviation = double.NaN;
			relativeStandardDeviation = double.NaN;

			CloneFrom(other);
		}
	
		// Properties
		[DataMember(Name = "lid")]
		private string lineId;
		public string LineId
		{
			get { return lineId; }
			set
			{
				ThrowIfReadOnly();
	
				lineId = value;
	
			}
		}
	
		[DataMember(Name = "llf")]
		private LevelLineFlags levelLineFlags;
		public LevelLineFlags LevelLineFlags
		{
			get { return levelLineFlags; }
			set
			{
				ThrowIfReadOnly();
	
				levelLineFlags = value;
			}
		}
	
		[DataMember(Name = "P")]
		private ILevelLineParameter parameter;
		public ILevelLineParameter Parameter
		{
			get { return parameter; }
			set
			{
				ThrowIfReadOnly();
	
				parameter = value;
	
			}
		}
	
		[DataMember(Name = "d")]
		private string description;
		public string Description
		{
			get { return description; }
			set
			{
				ThrowIfReadOnly();
	
				description = value;
			}
		}
	
		[DataMember(Name = "soi")]
		private string staffOneId;
		public string StaffOneId
		{
			get { return staffOneId; }
			set
			{
				ThrowIfReadOnly();
	
				staffOneId = value;
			}
		}
	
		[DataMember(Name = "sti")]
		private string staffTwoId;
		public string StaffTwoId
		{
			get { return staffTwoId; }
			set
			{
				ThrowIfReadOnly();
	
				staffTwoId = value;
			}
		}
	
		[DataMember(Name = "m")]
		private LevelMethod method;
		public LevelMethod Method
		{
			get { return method; }
			set
			{
				ThrowIfReadOnly();
	
				method = value;
			}
		}
	
		[DataMember(Name = "thd")]
		private double heightDifference;
		public double HeightDifference
		{
			get { return heightDifference; }
			set
			{
				ThrowIfReadOnly();
	
				heightDifference = value;
			}
		}
	
		[DataMember(Name = "td")]
		private double distance;
		public double Distance
		{
			get { return distance; }
			set
			{
				ThrowIfReadOnly();

				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
	
				distance = value;
			}
		}
	
		[DataMember(Name = "SP")]
		private ITechnicalPoint startPoint;
		public ITechnicalPoint StartPoint
		{
			get { return startPoint; }
			set
			{
				ThrowIfReadOnly();
	
				startPoint = value;
			}
		}
	
		[DataMember(Name = "EP")]
		private ITechnicalPoint endPoint;
		public ITechnicalPoint EndPoint
		{
			get { return endPoint; }
			set
			{
				ThrowIfReadOnly();
	
				endPoint = value;
			}
		}
	
		[DataMember(Name = "R")]
		private ILevelLineResult result;
		public ILevelLineResult Result
		{
			get { return result; }
			set
			{
				ThrowIfReadOnly();
	
				result = value;
	
			}
		}
	
		[DataMember(Name = "LS")]
		private List<ILevelSetup> levelSetups;
		public List<ILevelSetup> LevelSetups
		{
			get { return levelSetups; }
			private set
			{
				ThrowIfReadOnly();
	
				levelSetups = value;
	
			}
		}
	
		[DataMember(Name = "asd")]
		private double absoluteStandardDeviation;
		public double AbsoluteStandardDeviation
		{
			get { return absoluteStandardDeviation; }
			set
			{
				ThrowIfReadOnly();
	
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
	
				absoluteStandardDeviation = value;
			}
		}
	
	
		[DataMember(Name = "rsd")]
		private double relativeStandardDeviation;
		public double RelativeStandardDeviation
		{
			get { return relativeStandardDeviation; }
			set
			{
				ThrowIfReadOnly();
	
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
	
				relativeStandardDeviation = value;
			}
		}
	
		[DataMember(Name = "AR")]
		private IAdjustedMeasurementResult adjustedResult;
		public IAdjustedMeasurementResult AdjustedResult
		{
			get { return adjustedResult; }
			set
			{
				ThrowIfReadOnly();
	
				adjustedResult = value;
			}
		}
	
		// Equal- and hash-handling
		public bool Equals(LevelLineApplication other)
		{
			if (!base.Equals((ApplicationEntity)other)) return false;
			return EqualsBuilder.AreEqual(this, other);
		}
	
		public override bool Equals(Object obj)
		{
			return Equals(obj as LevelLineApplication);
		}
	
		public bool Equals(ILevelLineApplication other)
		{
			return LevelLineApplicationMetadata.AreEqual(this, other);
		}
	
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
	
		// Mutation handling
		public LevelLineApplication AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
	
		public LevelLineApplication AsConstant()
		{
			MakeConstant();
			return this;
		}
	
		public LevelLineApplication CreateWritableClone()
		{
			return new LevelLineApplication(this);
		}
	}
	
	public sealed partial class LevelLineApplication :
		IMeasurement
	{
		// GNSSProcessingResult is not supported by level measurements
		Gnss.IGNSSProcessingMeasurementResult IMeasurement.GNSSProcessingResult
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
	
		// MeasurementFlags are not supported for level lines
		MeasurementFlags IMeasurement.MeasurementFlags
		{
			get { return MeasurementFlags.None; }
			set { throw new NotSupportedException(); }
		}
	
		// Source setup: For lines with more than one setup, delgate to the first level measurement - or
		// in case there are no level measurements, anchor to the first setups technical point.
		ISetup IMeasurement.Source
		{
			get
			{
				var levelMeasurement = LevelSetups.Count > 0 ? LevelSetups[0].Measurements.FirstOrDefault(m => m.IsBacksightMeasurement()) : null;
				if (levelMeasurement != null) return ((IMeasurement)levelMeasurement).Target;
				return StartPoint != null ? new VirtualLevelSetup { TechnicalPoint = StartPoint } : null;
			}
			set { throw new NotSupportedException(); }
		}
	
		// Target setup: For lines with more than one setup, delgate to the last level measurement - or
		// in case there are no level measurements, anchor to the end point.
		ISetup IMeasurement.Target
		{
			get
			{
				var levelMeasurement = LevelSetups.Count > 0 ? LevelSetups.Back().Measurements.FirstOrDefault(m => m.IsForesightMeasurement()) : null;
				if (levelMeasurement != null) return ((IMeasurement)levelMeasurement).Target;
				return EndPoint != null ? new VirtualLevelSetup { TechnicalPoint = EndPoint } : null;
			}
			set { throw new NotSupportedException(); }
		}
	
		bool IEquatable<IMeasurement>.Equals(IMeasurement other)
		{
			return Equals(other as ILevelLineApplication);
		}
	}
}
