using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom.Windows.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Features.FeatureStyleMetadata))]
	public partial class FeatureStyleViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Features.IFeatureStyle, Alrinor.Sprout.Media.Contracts.IShapeStyle, System.IEquatable<Alrinor.Sprout.Media.Contracts.IShapeStyle>, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Features.IFeatureStyle>
	{
		private string lineStyleName;
		private Alrinor.Sprout.ComponentModel.ViewModels.ColorViewModel strokeColorViewModel;
		private Alrinor.Sprout.Media.Color strokeColor;
		private int strokeThickness;
		private int strokePattern;
		private Alrinor.Sprout.ComponentModel.ViewModels.ColorViewModel shadingColorViewModel;
		private Alrinor.Sprout.Media.Color shadingColor;
		private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> shadingPatternViewModel;
		private Alrinor.Sprout.Media.ShadingPattern shadingPattern;
		private object texture;
		protected FeatureStyleViewModel()
		{
		}

		public FeatureStyleViewModel(Alrinor.Sprout.Dom.Features.FeatureStyle boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("Invalid!!!");
			}
			base.BoxedObject = boxedObject;
		}
		public string LineStyleName
		{
			get
			{
				return lineStyleName;
			}
			set
			{
				if (!object.Equals(value, lineStyleName))
				{
					lineStyleName = value;
					RaisePropertyChangedEvent("LineStyleName");
				}
			}
		}
		public ColorViewModel StrokeColorViewModel
		{
			get
			{
				return strokeColorViewModel;
			}
		}
		public Color StrokeColor
		{
			get
			{
				return strokeColor;
			}
			set
			{
				strokeColor = value;
				RaisePropertyChangedEvent("StrokeColorViewModel");
				StrokeColorViewModel.Value = strokeColor;
			}
		}
		public int StrokeThickness
		{
			get
			{
				return strokeThickness;
			}
			set
			{
				if (!object.Equals(value, strokeThickness))
				{
					strokeThickness = value;
					RaisePropertyChangedEvent("StrokeThickness");
				}
			}
		}
		public int StrokePattern
		{
			get
			{
				return strokePattern;
			}
			set
			{
				if (!object.Equals(value, strokePattern))
				{
					strokePattern = value;
					RaisePropertyChangedEvent("StrokePattern");
				}
			}
		}
		public ColorViewModel ShadingColorViewModel
		{
			get
			{
				return shadingColorViewModel;
			}
		}
		public Color ShadingColor
		{
			get
			{
				return shadingColor;
			}
			set
			{
				shadingColor = value;
				RaisePropertyChangedEvent("ShadingColorViewModel");
				ShadingColorViewModel.Value = shadingColor;
			}
		}
		public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ShadingPatternViewModel
		{
			get
			{
				return shadingPatternViewModel.Value;
			}
		}
		public ShadingPattern ShadingPattern
		{
			get
			{
				return shadingPattern;
			}
			set
			{
				shadingPattern = value;
				RaisePropertyChangedEvent("ShadingPatternViewModel");
				if (shadingPatternViewModel.IsValueCreated)
				{
					shadingPatternViewModel.Value.Value = shadingPattern;
				}
			}
		}
		public bool Equals(Alrinor.Sprout.Dom.Features.IFeatureStyle other)
		{
			return Alrinor.Sprout.Dom.Features.FeatureStyleMetadata.AreEqual(this, other);
		}
		private void UpdateStrokeColor(object sender, PropertyChangedEventArgs e)
		{
			strokeColor = strokeColorViewModel.Value;
			RaisePropertyChangedEvent("StrokeColorViewModel");
		}
		private void UpdateShadingColor(object sender, PropertyChangedEventArgs e)
		{
			shadingColor = shadingColorViewModel.Value;
			RaisePropertyChangedEvent("ShadingColorViewModel");
		}
		private void UpdateShadingPattern(object sender, PropertyChangedEventArgs e)
		{
			shadingPattern = (ShadingPattern)shadingPatternViewModel.Value.Value;
			RaisePropertyChangedEvent("ShadingPatternViewModel");
		}
		private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateShadingPatternViewModel()
		{
			Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel enumViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Media.ShadingPattern), Value = shadingPattern };
			((Caliburn.Micro.PropertyChangedBase)enumViewModel).PropertyChanged += UpdateShadingPattern;
			return enumViewModel;
		}
		public object Texture
		{
			get
			{
				return texture;
			}
			set
			{
				texture = value;
				RaisePropertyChangedEvent("Texture");
			}
		}
		Color IShapeStyle.ShadingColor
		{
			get
			{
				return shadingColor;
			}
		}
		Color IShapeStyle.StrokeColor
		{
			get
			{
				return strokeColor;
			}
		}
		int IShapeStyle.StrokePattern
		{
			get
			{
				return strokePattern;
			}
		}
		int IShapeStyle.StrokeThickness
		{
			get
			{
				return strokeThickness;
			}
		}
		object IShapeStyle.Texture
		{
			get
			{
				return texture;
			}
		}
		public static FeatureStyleViewModel FromShapeStyle(IShapeStyle shapeStyle)
		{
			FeatureStyle featureStyle = new FeatureStyle
			{
				ShadingColor = shapeStyle.ShadingColor,
				StrokeColor = shapeStyle.StrokeColor
			};
			featureStyle.StrokePattern = shapeStyle.StrokePattern;
			featureStyle.StrokeThickness = shapeStyle.StrokeThickness;
			featureStyle.Texture = shapeStyle.Texture;
			return (FeatureStyleViewModel)Box(featureStyle);
		}
		public bool Equals(IShapeStyle other)
		{
			if (other != null && strokeColor == other.StrokeColor && strokePattern == other.StrokePattern && strokeThickness == other.StrokeThickness && shadingColor == other.ShadingColor)
			{
				return object.Equals(texture, other.Texture);
			}
			return false;
		}
	}
}
