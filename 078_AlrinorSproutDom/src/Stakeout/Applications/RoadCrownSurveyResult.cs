using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(RoadCrownSurveyResultMetadata))]
	public class RoadCrownSurveyResult : RoadSurveyResult, IRoadCrownSurveyResult, global::System.IEquatable<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutResult>, global::System.IEquatable<global::Alrinor.Sprout.Dom.Stakeout.Applications.IPointSurveyResult>, global::System.IEquatable<global::Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult>, global::System.IEquatable<global::Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult>, global::System.IEquatable<global::Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownSurveyResult>
	{
		private static readonly EqualsBuilder<RoadCrownSurveyResult> EqualsBuilder;
		private static readonly HashCodeBuilder<RoadCrownSurveyResult> HashCodeBuilder;

		#region Fields

		[DataMember(Name = "asg")]
		private SurfaceGradeKind activeSurfaceGrade;

		[DataMember(Name = "dhlsl")]
		private double deltaHeightLeftStringline;

		[DataMember(Name = "dhrsl")]
		private double deltaHeightRightStringline;

		[DataMember(Name = "dhmsl")]
		private double deltaHeightMiddleStringline;

		[DataMember(Name = "dhlsg")]
		private double deltaHeightLeftSurfaceGrade;

		[DataMember(Name = "dhrsg")]
		private double deltaHeightRightSurfaceGrade;

		[DataMember(Name = "olsl")]
		private double offsetLeftStringline;

		[DataMember(Name = "orsl")]
		private double offsetRightStringline;

		[DataMember(Name = "omsl")]
		private double offsetMiddleStringline;

		[DataMember(Name = "lsgr")]
		private double leftSurfaceGradeRatio;

		[DataMember(Name = "rsgr")]
		private double rightSurfaceGradeRatio;

		[DataMember(Name = "lsgw")]
		private double leftSurfaceGradeWidth;

		[DataMember(Name = "rsgw")]
		private double rightSurfaceGradeWidth;

		[DataMember(Name = "dhc")]
		private double deltaHeightCrown;

		[DataMember(Name = "dhrs")]
		private double deltaHeightRight;

		[DataMember(Name = "dhls")]
		private double deltaHeightLeft;

		#endregion

		#region Constructors

		public RoadCrownSurveyResult()
		{
			deltaHeightLeftStringline = double.NaN;
			deltaHeightRightStringline = double.NaN;
			deltaHeightMiddleStringline = double.NaN;
			deltaHeightLeftSurfaceGrade = double.NaN;
			deltaHeightRightSurfaceGrade = double.NaN;
			offsetLeftStringline = double.NaN;
			offsetRightStringline = double.NaN;
			offsetMiddleStringline = double.NaN;
			leftSurfaceGradeRatio = double.NaN;
			rightSurfaceGradeRatio = double.NaN;
			leftSurfaceGradeWidth = double.NaN;
			rightSurfaceGradeWidth = double.NaN;
			deltaHeightCrown = double.NaN;
			deltaHeightRight = double.NaN;
			deltaHeightLeft = double.NaN;
		}

		public RoadCrownSurveyResult(RoadCrownSurveyResult other)
		{
			deltaHeightLeftStringline = double.NaN;
			deltaHeightRightStringline = double.NaN;
			deltaHeightMiddleStringline = double.NaN;
			deltaHeightLeftSurfaceGrade = double.NaN;
			deltaHeightRightSurfaceGrade = double.NaN;
			offsetLeftStringline = double.NaN;
			offsetRightStringline = double.NaN;
			offsetMiddleStringline = double.NaN;
			leftSurfaceGradeRatio = double.NaN;
			rightSurfaceGradeRatio = double.NaN;
			leftSurfaceGradeWidth = double.NaN;
			rightSurfaceGradeWidth = double.NaN;
			deltaHeightCrown = double.NaN;
			deltaHeightRight = double.NaN;
			deltaHeightLeft = double.NaN;
			CloneFrom(other);
		}

		#endregion

		#region Properties

		public SurfaceGradeKind ActiveSurfaceGrade
		{
			get
			{
				return activeSurfaceGrade;
			}

			set
			{
				ThrowIfReadOnly();
				activeSurfaceGrade = value;
			}
		}

		public double DeltaHeightLeftStringline
		{
			get
			{
				return deltaHeightLeftStringline;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightLeftStringline = value;
			}
		}

		public double DeltaHeightRightStringline
		{
			get
			{
				return deltaHeightRightStringline;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightRightStringline = value;
			}
		}

		public double DeltaHeightMiddleStringline
		{
			get
			{
				return deltaHeightMiddleStringline;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightMiddleStringline = value;
			}
		}

		public double DeltaHeightLeftSurfaceGrade
		{
			get
			{
				return deltaHeightLeftSurfaceGrade;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightLeftSurfaceGrade = value;
			}
		}

		public double DeltaHeightRightSurfaceGrade
		{
			get
			{
				return deltaHeightRightSurfaceGrade;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightRightSurfaceGrade = value;
			}
		}

		public double OffsetLeftStringline
		{
			get
			{
				return offsetLeftStringline;
			}

			set
			{
				ThrowIfReadOnly();
				offsetLeftStringline = value;
			}
		}

		public double OffsetRightStringline
		{
			get
			{
				return offsetRightStringline;
			}

			set
			{
				ThrowIfReadOnly();
				offsetRightStringline = value;
			}
		}

		public double OffsetMiddleStringline
		{
			get
			{
				return offsetMiddleStringline;
			}

			set
			{
				ThrowIfReadOnly();
				offsetMiddleStringline = value;
			}
		}

		public double LeftSurfaceGradeRatio
		{
			get
			{
				return leftSurfaceGradeRatio;
			}

			set
			{
				ThrowIfReadOnly();
				leftSurfaceGradeRatio = value;
			}
		}

		public double RightSurfaceGradeRatio
		{
			get
			{
				return rightSurfaceGradeRatio;
			}

			set
			{
				ThrowIfReadOnly();
				rightSurfaceGradeRatio = value;
			}
		}

		public double LeftSurfaceGradeWidth
		{
			get
			{
				return leftSurfaceGradeWidth;
			}

			set
			{
				ThrowIfReadOnly();
				leftSurfaceGradeWidth = value;
			}
		}

		public double RightSurfaceGradeWidth
		{
			get
			{
				return rightSurfaceGradeWidth;
			}

			set
			{
				ThrowIfReadOnly();
				rightSurfaceGradeWidth = value;
			}
		}

		public double DeltaHeightCrown
		{
			get
			{
				return deltaHeightCrown;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightCrown = value;
			}
		}

		public double DeltaHeightRight
		{
			get
			{
				return deltaHeightRight;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightRight = value;
			}
		}

		public double DeltaHeightLeft
		{
			get
			{
				return deltaHeightLeft;
			}

			set
			{
				ThrowIfReadOnly();
				deltaHeightLeft = value;
			}
		}
		#endregion

		#region Equals
		public bool Equals(RoadCrownSurveyResult other)
		{
			if (base.Equals((RoadSurveyResult)other))
				return EqualsBuilder.AreEqual(this, other);
			return false;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as RoadCrownSurveyResult);
		}

		public bool Equals(IRoadCrownSurveyResult other)
		{
			return RoadCrownSurveyResultMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		#endregion

		#region Read-Only/Constant
		public new RoadCrownSurveyResult AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public new RoadCrownSurveyResult AsConstant()
		{
			MakeConstant();
			return this;
		}
		#endregion

		#region Initializers
		static RoadCrownSurveyResult()
		{
			EqualsBuilder = new EqualsBuilder<RoadCrownSurveyResult>()
				.Include(p => p.ActiveSurfaceGrade)
				.Include(p => p.DeltaHeightLeftStringline)
				.Include(p => p.DeltaHeightRightStringline)
				.Include(p => p.DeltaHeightMiddleStringline)
				.Include(p => p.DeltaHeightLeftSurfaceGrade)
				.Include(p => p.DeltaHeightRightSurfaceGrade)
				.Include(p => p.OffsetLeftStringline)
				.Include(p => p.OffsetRightStringline)
				.Include(p => p.OffsetMiddleStringline)
				.Include(p => p.LeftSurfaceGradeRatio)
				.Include(p => p.RightSurfaceGradeRatio)
				.Include(p => p.LeftSurfaceGradeWidth)
				.Include(p => p.RightSurfaceGradeWidth)
				.Include(p => p.DeltaHeightCrown)
				.Include(p => p.DeltaHeightRight)
				.Include(p => p.DeltaHeightLeft)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<RoadCrownSurveyResult>()
				.Include(p => p.ActiveSurfaceGrade)
				.Include(p => p.DeltaHeightLeftStringline)
				.Include(p => p.DeltaHeightRightStringline)
				.Include(p => p.DeltaHeightMiddleStringline)
				.Include(p => p.DeltaHeightLeftSurfaceGrade)
				.Include(p => p.DeltaHeightRightSurfaceGrade)
				.Include(p => p.OffsetLeftStringline)
				.Include(p => p.OffsetRightStringline)
				.Include(p => p.OffsetMiddleStringline)
				.Include(p => p.LeftSurfaceGradeRatio)
				.Include(p => p.RightSurfaceGradeRatio)
				.Include(p => p.LeftSurfaceGradeWidth)
				.Include(p => p.RightSurfaceGradeWidth)
				.Include(p => p.DeltaHeightCrown)
				.Include(p => p.DeltaHeightRight)
				.Include(p => p.DeltaHeightLeft)
				.Compile();

		}
		#endregion
	}
}
