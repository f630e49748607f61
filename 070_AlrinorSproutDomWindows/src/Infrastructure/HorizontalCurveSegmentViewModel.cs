using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Infrastructure;
using static Alrinor.Sprout.Dom.Infrastructure.HorizontalCurveSegmentMetadata;
namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{	
	/// <summary>
	/// Represents a horizontal curve segment.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(HorizontalCurveSegmentMetadata))]
	public partial class HorizontalCurveSegmentViewModel : SproutDomainViewModel, IHorizontalCurveSegment
	{
		#region Fields
		private ICurve shape;
		#endregion
	
		#region Constructors
		public HorizontalCurveSegmentViewModel(HorizontalCurveSegment boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException(nameof(boxedObject));
			
			BoxedObject = boxedObject;
		}
		/// <summary>
		/// Required by caliburn micro conventions.
		/// </summary>
		protected HorizontalCurveSegmentViewModel()
		{
			// This constructor is intentionally empty
		}
		#endregion
	
		#region Properties
		public ICurve Shape
		{
			get
			{
				return shape;
			}
	
			set
			{
				if (Equals(value, shape))
					return;
	
				shape = value;
	
				RaisePropertyChangedEvent(nameof(Shape));
			}
		} 
		#endregion
	
		#region Interface Implementation
		public bool Equals(IHorizontalCurveSegment other)
		{
			return AreEqual(this, other);
		} 
		#endregion
	}
}
