using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using static Alrinor.Sprout.Dom.Infrastructure.VerticalAlignmentSegmentMetadata;
namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{	
	/// <summary>
	/// Represents a vertical alignment segment.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(VerticalAlignmentSegmentMetadata))]
	public partial class VerticalAlignmentSegmentViewModel : SproutDomainViewModel,
    IContainsExtendedDomainObject,
    IVerticalAlignmentSegment
	{
		#region Fields
		private VerticalSegmentConstructionData constructionData;
		private ExtendedDomainObjectProvider extendedDomainObjectProvider;
		private bool tangentialContinuity;
		private IVerticalCurveSegment geometry;
		#endregion
	
		#region Properties
		public double EndChainage
		{
			get
			{
				return StartChainage + (double.IsNaN(Geometry.HorizontalLength) ? 0.0 : Geometry.HorizontalLength);
			}
		}
		public double EndHeight
		{
			get
			{
				return ConstructionData.EndHeight;
			}
		}
		public ExtendedDomainObject Extended
		{
			get
			{
				return this.ExtendedDomainObjectProvider.Extended;
			}
		}
		public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
		{
			get
			{
				return this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory;
			}
	
			set
			{
				this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value;
			}
		}
		public double Factor_K
		{
			get
			{
				return ConstructionData.SlopeChangeRate;
			}
		}
		public double GradeIn
		{
			get
			{
				return ConstructionData.GradeIn;
			}
		}
		public double GradeOut
		{
			get
			{
				return ConstructionData.GradeOut;
			}
		}
		public double Length
		{
			get
			{
				return (this.Geometry != null) ? this.Geometry.HorizontalLength : double.NaN;
			}
		}
		public double Parameter_P
		{
			get
			{
				return ConstructionData.CurvatureParameter;
			}
		}
		public double Radius
		{
			get
			{
				return ConstructionData.Radius;
			}
		}
		public double StartChainage
		{
			get
			{
				return double.IsNaN(this.Geometry.StartDistanceAlong) ? 0.0 : this.Geometry.StartDistanceAlong;
			}
		}
		public double StartHeight
		{
			get
			{
				return ConstructionData.StartHeight;
			}
		}
		public VerticalCurveKind VerticalCurveKind
		{
			get
			{
				return ConstructionData.VerticalCurveKind;
			}
		}
		private VerticalSegmentConstructionData ConstructionData
		{
			get
			{
				return constructionData ?? (constructionData = VerticalSegmentConstructionData.FromCurve(Geometry));
			}
		}
		private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
		{
			get
			{
				return extendedDomainObjectProvider ?? (extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this));
			}
		}
		#endregion
	
		#region Methods
		public T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject
		{
			return this.ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
		}
		public void PrepareExtended(IPerspective perspective)
		{
			this.ExtendedDomainObjectProvider.PrepareExtended(perspective);
		}
		#endregion
		#region Constructors
		public VerticalAlignmentSegmentViewModel(VerticalAlignmentSegment boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException(nameof(boxedObject));
			
			BoxedObject = boxedObject;
		}
		/// <summary>
		/// Required by caliburn micro conventions.
		/// </summary>
		protected VerticalAlignmentSegmentViewModel()
		{
			tangentialContinuity = true;
		}
		#endregion
	
		#region Properties
		public bool TangentialContinuity
		{
			get
			{
				return tangentialContinuity;
			}
	
			set
			{
				if (Equals(value, tangentialContinuity))
					return;
	
				tangentialContinuity = value;
	
				RaisePropertyChangedEvent(nameof(TangentialContinuity));
			}
		}
		public IVerticalCurveSegment Geometry
		{
			get
			{
				return geometry;
			}
	
			set
			{
				if (value == geometry)
					return;
	
				geometry = value;
				constructionData = null;
	
				RaisePropertyChangedEvent(nameof(Geometry));
			}
		} 
		#endregion
	
		#region Interface Implementation
		public bool Equals(IVerticalAlignmentSegment other)
		{
			return AreEqual(this, other);
		} 
		#endregion
	}
}
