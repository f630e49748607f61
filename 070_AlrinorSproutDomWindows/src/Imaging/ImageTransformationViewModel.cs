using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Imaging;
using System;


namespace Alrinor.Sprout.Dom.Windows.Imaging
{
	/// <summary>
	/// Describes a ImageTransformation
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Imaging.ImageTransformationMetadata))]
	public partial class ImageTransformationViewModel : SproutDomainViewModel, IImageTransformation, IMetadataProvider, IEquatable<IImageTransformation>
	{
		protected ImageTransformationViewModel()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageTransformationViewModel(ImageTransformation boxedObject) : this()
		{
			if(boxedObject == null)
			{
				throw new System.ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
			return;
		}
		public ICoordinateReferenceSystem CRS
		{
			get
			{
				return cRS;
			}
			
			set
			{
				if(value == cRS)
				{
					return;
				}
				cRS = value;
				RaisePropertyChangedEvent("CRS");
			}
		}
		
		public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam TransformationParam
		{
			get
			{
				return transformationParam;
			}
			
			set
			{
				if(value == transformationParam)
				{
					return;
				}
				transformationParam = value;
				RaisePropertyChangedEvent("TransformationParam");
			}
		}
		
		public System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> ControlPointPairs
		{
			get
			{
				return controlPointPairs;
			}
			
			set
			{
				if(!object.Equals(value, controlPointPairs))
				{
					controlPointPairs = value;
					RaisePropertyChangedEvent("ControlPointPairs");
				}
			}
		}
		
		public bool Equals(IImageTransformation other)
		{
			return ImageTransformationMetadata.AreEqual(this, other);
		}
		
		private ICoordinateReferenceSystem cRS;
		private Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam transformationParam;
		private System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs;
	}
}
