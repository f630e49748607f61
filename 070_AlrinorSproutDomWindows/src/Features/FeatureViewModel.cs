#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Dom.Windows.Features
{
	/// <summary>
	/// View model for <see cref="Feature"/>.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(FeatureMetadata))]
	public class FeatureViewModel : VirtualGroupableViewModel, IFeatureViewModel, ICodeContainer
	{
		#region Read-Only Fields

		private readonly BindableCollection<object> layers = new BindableCollection<object>();

		#endregion

		#region Fields

		private IList<object> availableCodes;

		private int byCodeLineStyle;

		private string byCodeLineStyleName;

		private Color byCodeShadingColor;

		private Color byCodeStrokeColor;

		private int byCodeThickness;

		private int byLayerLineStyle;

		private string byLayerLineStyleName;

		private Color byLayerShadingColor;

		private Color byLayerStrokeColor;

		private int byLayerThickness;

		private string codeAttributeSummary;

		private CodeInfo codeInfo;

		private object currentPoint;

		private IList<IImage> images = new List<IImage>();

		private bool isLineStyleByCode;

		private bool isLineStyleByLayer;

		private bool isStrokeColorByCode;

		private bool isStrokeColorByLayer;

		private bool isThicknessByCode;

		private bool isThicknessByLayer;

		private object lineStyleValueSource;

		private object selectedCode;

		private IImage selectedImage;

		private object selectedLayer;

		private int selectedLineStyle;

		private string selectedLineStyleName;

		private Color selectedShadingColor;

		private Color selectedStrokeColor;

		private int selectedThickness;

		private object shadingColorValueSource;

		private object strokeColorValueSource;

		private object thicknessValueSource;

		private object noCodeObject;

		private DateTime dateTime;

		private string featureId;

		private IShape shape;

		private ICoordinateReferenceSystem cRS;

		private IFeatureStylePicker stylePicker;

		private IFeatureStyle style;

		private List<ICodeInstance> codeInstances;

		private ILayer layer;

		private LayerSource layerSource;

		private Lazy<EnumViewModel> layerSourceViewModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FeatureViewModel"/> class.
		/// </summary>
		///
		///<param name="boxedObject">The <see cref="Feature"/> to be represented by this <see cref="FeatureViewModel"/>.</param>
		public FeatureViewModel(Feature boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException(Resources.ArgumentNull_BoxedObject);
			}

			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FeatureViewModel"/> class.
		/// </summary>
		///
		protected FeatureViewModel()
		{
			layerSourceViewModel = new Lazy<EnumViewModel>(CreateLayerSourceViewModel);
			cRS = (ICoordinateReferenceSystem)SproutDomainViewModel.Box(new CoordinateReferenceSystem(), BoxingContext);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="DateTime"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}

			set
			{
				if (Equals(value, dateTime))
				{
					return;
				}

				dateTime = value;
				RaisePropertyChangedEvent(nameof(DateTime));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="FeatureId"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public string FeatureId
		{
			get
			{
				return featureId;
			}

			set
			{
				if (Object.Equals(value, featureId))
				{
					return;
				}

				featureId = value;
				RaisePropertyChangedEvent(nameof(FeatureId));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Shape"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public virtual IShape Shape
		{
			get
			{
				return shape;
			}

			set
			{
				if (Object.Equals(value, shape))
				{
					return;
				}

				shape = value;
				RaisePropertyChangedEvent(nameof(Shape));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="CRS"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public ICoordinateReferenceSystem CRS
		{
			get
			{
				return cRS;
			}

			set
			{
				if (ReferenceEquals(value, cRS))
				{
					return;
				}

				cRS = value;
				RaisePropertyChangedEvent(nameof(CRS));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="StylePicker"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public IFeatureStylePicker StylePicker
		{
			get
			{
				return stylePicker;
			}

			set
			{
				if (ReferenceEquals(value, stylePicker))
				{
					return;
				}

				stylePicker = value;
				RaisePropertyChangedEvent(nameof(StylePicker));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public IFeatureStyle Style
		{
			get
			{
				return style;
			}

			set
			{
				if (ReferenceEquals(value, style))
				{
					return;
				}

				style = value;
				RaisePropertyChangedEvent(nameof(Style));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="CodeInstances"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public List<ICodeInstance> CodeInstances
		{
			get
			{
				return codeInstances;
			}

			set
			{
				if (Object.Equals(value, codeInstances))
				{
					return;
				}

				codeInstances = value;
				RaisePropertyChangedEvent(nameof(CodeInstances));
			}
		}

		public List<ICodeInstance> CodeInstanceContainer
		{
			get
			{
				return CodeInstances;
			}

			set
			{
				if (Object.Equals(value, codeInstances))
				{
					return;
				}

				CodeInstances = value;
				RaisePropertyChangedEvent(nameof(CodeInstanceContainer));
			}
		}

		public ICodeInstance CodeInstance
		{
			get
			{
				List<ICodeInstance> instances = codeInstances;
				if (instances == null)
				{
					return null;
				}

				return instances.FirstOrDefault();
			}
		}

		/// <summary>
		/// Gets the first code instance of this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public ICodeInstance Code => CodeInstance;

		/// <summary>
		/// Gets or sets the <see cref="Layer"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public ILayer Layer
		{
			get
			{
				return layer;
			}

			set
			{
				if (ReferenceEquals(value, layer))
				{
					return;
				}

				layer = value;
				RaisePropertyChangedEvent(nameof(Layer));
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LayerSource"/> associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public LayerSource LayerSource
		{
			get
			{
				return layerSource;
			}

			set
			{
				layerSource = value;
				RaisePropertyChangedEvent(nameof(LayerSource));

				if (layerSourceViewModel.IsValueCreated)
				{
					layerSourceViewModel.Value.Value = layerSource;
				}
			}
		}

		public EnumViewModel LayerSourceViewModel => layerSourceViewModel.Value;

		/// <summary>
		/// Gets the current image object.
		/// </summary>
		///
		/// <value>
		/// The current image object.
		/// </value>
		///
		public IImage CurrentImage
		{
			get
			{
				return selectedImage ?? (selectedImage = Images.FirstOrDefault());
			}

			set
			{
				if (Object.Equals(selectedImage, value))
				{
					return;
				}

				selectedImage = value;
				RaisePropertyChangedEvent(nameof(CurrentImage));
			}
		}

		/// <summary>
		/// Gets or sets the available codes associated with this <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public IList<object> AvailableCodes
		{
			get
			{
				return availableCodes;
			}

			set
			{
				if (ReferenceEquals(availableCodes, value))
				{
					return;
				}

				availableCodes = value;
				RaisePropertyChangedEvent(nameof(AvailableCodes));
			}
		}

		/// <summary>
		/// Gets a collection of available layers.
		/// </summary>
		///
		public BindableCollection<object> Layers
		{
			get
			{
				return layers;
			}
		}

		/// <summary>
		/// Gets or sets the selected code, containing a code, if present.
		/// </summary>
		///
		public object SelectedCode
		{
			get
			{
				return selectedCode;
			}

			set
			{
				object newCode = value;
				if (selectedCode == newCode)
				{
					return;
				}

				selectedCode = newCode;
				if (IsDeferred)
				{
					Execute.DeferOnUIThread(() => { selectedCode = newCode; });
				}

				RaisePropertyChangedEvent("SelectedCode");
				RaisePropertyChangedEvent("ByCodeThickness");
				RaisePropertyChangedEvent("ByCodeShadingColor");
				RaisePropertyChangedEvent("ByCodeStrokeColor");
				RaisePropertyChangedEvent("HasCode");
				RaisePropertyChangedEvent("AvailableCodes");
			}
		}

		/// <summary>
		/// Gets or sets the selected layer.
		/// </summary>
		///
		public System.Object SelectedLayer
		{
			get
			{
				return selectedLayer;
			}

			set
			{
				var newLayer = value;
				if (Object.Equals(newLayer, selectedLayer))
				{
                    return;
                }

				selectedLayer = newLayer;
				if (IsDeferred)
				{
					Execute.DeferOnUIThread(() => { selectedLayer = newLayer; });
				}

				RaisePropertyChangedEvent("SelectedLayer");
				RaisePropertyChangedEvent("ByLayerThickness");
				RaisePropertyChangedEvent("ByLayerShadingColor");
				RaisePropertyChangedEvent("ByLayerStrokeColor");
			}
		}

		/// <summary>
		/// Gets or sets the code info.
		/// </summary>
		///
		public CodeInfo CodeInfo
		{
			get
			{
				return codeInfo;
			}

			set
			{
				codeInfo = value;
				RaisePropertyChangedEvent("CodeInfo");
				RaisePropertyChangedEvent("HasCodeInfo");
			}
		}

		/// <summary>
		/// Gets or sets the source of the stroke color as defined by the code.
		/// </summary>
		///
		public bool IsStrokeColorByCode
		{
			get
			{
				return isStrokeColorByCode;
			}

			set
			{
                isStrokeColorByCode = value;
                if (isStrokeColorByCode)
                {
                    isStrokeColorByLayer = false;
                    RaisePropertyChangedEvent(nameof(IsStrokeColorByLayer));
                }

				RaisePropertyChangedEvent(nameof(IsStrokeColorByCode));
			}
		}

		/// <summary>
		/// Gets or sets the source of the stroke color as defined by the layer.
		/// </summary>
		///
		public bool IsStrokeColorByLayer
		{
			get
			{
				return isStrokeColorByLayer;
			}

			set
			{
                isStrokeColorByLayer = value;
                if (isStrokeColorByLayer)
                {
                    isStrokeColorByCode = false;
                    RaisePropertyChangedEvent(nameof(IsStrokeColorByCode));
                }

				RaisePropertyChangedEvent(nameof(IsStrokeColorByLayer));
			}
		}

		/// <summary>
		/// Gets or sets the source of the thickness as defined by the code.
		/// </summary>
		///
		public bool IsThicknessByCode
		{
			get
			{
				return isThicknessByCode;
			}

			set
			{
                isThicknessByCode = value;
                if (isThicknessByCode)
                {
                    isThicknessByLayer = false;
                    RaisePropertyChangedEvent(nameof(IsThicknessByLayer));
                }

				RaisePropertyChangedEvent(nameof(IsThicknessByCode));
			}
		}

		/// <summary>
		/// Gets or sets the source of the thickness as defined by the layer.
		/// </summary>
		///
		public bool IsThicknessByLayer
		{
			get
			{
				return isThicknessByLayer;
			}

			set
			{
                isThicknessByLayer = value;
                if (isThicknessByLayer)
                {
                    isThicknessByCode = false;
                    RaisePropertyChangedEvent(nameof(IsThicknessByCode));
                }

				RaisePropertyChangedEvent(nameof(IsThicknessByLayer));
			}
		}

		/// <summary>
		/// Gets or sets the source of the line style as defined by the code.
		/// </summary>
		///
		public bool IsLineStyleByCode
		{
			get
			{
				return isLineStyleByCode;
			}

			set
			{
				isLineStyleByCode = value;
				if (isLineStyleByCode)
				{
					isLineStyleByLayer = false;
					RaisePropertyChangedEvent(nameof(IsLineStyleByLayer));
				}

				RaisePropertyChangedEvent(nameof(IsLineStyleByCode));
			}
		}

		/// <summary>
		/// Gets or sets the source of the line style as defined by the layer.
		/// </summary>
		///
		public bool IsLineStyleByLayer
		{
			get
			{
				return isLineStyleByLayer;
			}

			set
			{
				isLineStyleByLayer = value;
				if (isLineStyleByLayer)
				{
					isLineStyleByCode = false;
					RaisePropertyChangedEvent(nameof(IsLineStyleByCode));
				}

				RaisePropertyChangedEvent(nameof(IsLineStyleByLayer));
			}
		}

		/// <summary>
		/// Gets or sets the selected thickness.
		/// </summary>
		///
		public int SelectedThickness
		{
			get
			{
				return selectedThickness;
			}

			set
			{
				if (selectedThickness == value)
				{
					return;
				}

				selectedThickness = value;
				RaisePropertyChangedEvent(nameof(SelectedThickness));
			}
		}

		/// <summary>
		/// Gets or sets the selected line style.
		/// </summary>
		///
		public int SelectedLineStyle
		{
			get
			{
				return selectedLineStyle;
			}

			set
			{
				if (selectedLineStyle == value)
				{
					return;
				}

				selectedLineStyle = value;
                RaisePropertyChangedEvent(nameof(SelectedLineStyle));
                if (!string.Equals(selectedLineStyleName, StrokePattern.GetPatternName(selectedLineStyle)))
                {
                    selectedLineStyleName = StrokePattern.GetPatternName(selectedLineStyle);
                    RaisePropertyChangedEvent(nameof(SelectedLineStyleName));
                }
			}
		}

		/// <summary>
		/// Gets or sets the selected line style name.
		/// </summary>
		///
		public string SelectedLineStyleName
		{
			get
			{
				if (string.IsNullOrEmpty(selectedLineStyleName))
				{
					selectedLineStyleName = StrokePattern.GetPatternName(selectedLineStyle);
				}

				return selectedLineStyleName;
			}

			set
			{
				if (string.Equals(selectedLineStyleName, value))
				{
					return;
				}

				SelectedLineStyle = StrokePattern.GetPattern(value);
				selectedLineStyleName = value;
				NotifyOfPropertyChange(() => SelectedLineStyleName);
			}
		}

		/// <summary>
		/// Gets or sets the selected stroke color.
		/// </summary>
		///
		public Color SelectedStrokeColor
		{
			get
			{
				return selectedStrokeColor;
			}

			set
			{
				if (selectedStrokeColor.Equals(value))
				{
					return;
				}

				selectedStrokeColor = value;
				RaisePropertyChangedEvent(nameof(SelectedStrokeColor));
			}
		}

		/// <summary>
		/// Gets or sets the selected shading color.
		/// </summary>
		///
		public Color SelectedShadingColor
		{
			get
			{
				return selectedShadingColor;
			}

			set
			{
				if (selectedShadingColor.Equals(value))
				{
					return;
				}

				selectedShadingColor = value;
				RaisePropertyChangedEvent(nameof(SelectedShadingColor));
			}
		}

		/// <summary>
		/// Gets a value indicating whether a code is selected.
		/// </summary>
		///
		public bool HasCode
		{
			get
			{
				return selectedCode != NoCodeObject;
			}
		}

		/// <summary>
		/// Gets the <see cref="NumberOfPoints"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public int NumberOfPoints
		{
			get
			{
				return FeatureExtensions.QueryPoints(this).Count();
			}
		}

		/// <summary>
		/// Gets the <see cref="MinNumberOfPoints"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public virtual int MinNumberOfPoints => 1;

		/// <summary>
		/// Gets or sets the <see cref="Images"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public IList<IImage> Images
		{
			get
			{
				return images;
			}

			set
			{
				if (Object.Equals(value, images))
				{
					return;
				}

				images = value;
				RaisePropertyChangedEvent(nameof(Images));
				RaisePropertyChangedEvent(nameof(CurrentImage));
				RaisePropertyChangedEvent(nameof(HasImages));
			}
		}

		/// <summary>
		/// Gets the <see cref="HasImages"/> flag associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public bool HasImages => Images.Count > 0;

		/// <summary>
		/// Gets the <see cref="HasCodeInfo"/> flag associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public bool HasCodeInfo => CodeInfo != null;

		/// <summary>
		/// Gets or sets the <see cref="CodeAttributeSummary"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public string CodeAttributeSummary
		{
			get
			{
				return codeAttributeSummary;
			}

			set
			{
				if (Object.Equals(value, codeAttributeSummary))
				{
					return;
				}

				codeAttributeSummary = value;
				RaisePropertyChangedEvent(nameof(CodeAttributeSummary));
			}
		}

		/// <summary>
		/// Gets the <see cref="ShapeTypeName"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public string ShapeTypeName
		{
			get
			{
				if (shape == null)
				{
					return Resources.ShapeTypeName_None;
				}

				if (shape is CompositeShape compositeShape && compositeShape.CompositeShapeKind != CompositeShapeKind.Undefined)
				{
					return EnumTranslationProvider.GetTranslation(compositeShape.CompositeShapeKind);
				}

				return EntityRepresentationProvider.GetFormattedTypeName(shape.GetType());
			}
		}

		/// <summary>
		/// Gets or sets the value source of the line style.
		/// </summary>
		///
		public object LineStyleValueSource
		{
			get
			{
				return lineStyleValueSource;
			}

			set
			{
				if (Object.Equals(lineStyleValueSource, value))
				{
					return;
				}

				lineStyleValueSource = value;
				RaisePropertyChangedEvent(nameof(LineStyleValueSource));
			}
		}

		/// <summary>
		/// Gets or sets the value source of the shading color.
		/// </summary>
		///
		public object ShadingColorValueSource
		{
			get
			{
				return shadingColorValueSource;
			}

			set
			{
				if (Object.Equals(shadingColorValueSource, value))
				{
					return;
				}

				shadingColorValueSource = value;
				RaisePropertyChangedEvent(nameof(ShadingColorValueSource));
			}
		}

		/// <summary>
		/// Gets or sets the value source of the stroke color.
		/// </summary>
		///
		public object StrokeColorValueSource
		{
			get
			{
				return strokeColorValueSource;
			}

			set
			{
				if (Object.Equals(strokeColorValueSource, value))
				{
					return;
				}

				strokeColorValueSource = value;
				RaisePropertyChangedEvent(nameof(StrokeColorValueSource));
			}
		}

		/// <summary>
		/// Gets or sets the value source of the thickness.
		/// </summary>
		///
		public object ThicknessValueSource
		{
			get
			{
				return thicknessValueSource;
			}

			set
			{
				if (Object.Equals(thicknessValueSource, value))
				{
					return;
				}

				thicknessValueSource = value;
				RaisePropertyChangedEvent(nameof(ThicknessValueSource));
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the code.
		/// </summary>
		///
		/// <value>
		/// The thickness of the code.
		/// </value>
		///
		public int ByCodeThickness
		{
			get
			{
				return byCodeThickness;
			}

			set
			{
				if (byCodeThickness.Equals(value))
				{
					return;
				}

				byCodeThickness = value;
				RaisePropertyChangedEvent("ByCodeThickness");
			}
		}

		/// <summary>
		/// Gets or sets the line style of the code.
		/// </summary>
		///
		/// <value>
		/// The line style of the code.
		/// </value>
		///
		public int ByCodeLineStyle
		{
			get
			{
				return byCodeLineStyle;
			}

			set
			{
                if (byCodeLineStyle.Equals(value))
                {
                    return;
                }

				byCodeLineStyle = value;
                RaisePropertyChangedEvent("ByCodeLineStyle");
                if (!string.Equals(byCodeLineStyleName, StrokePattern.GetPatternName(byCodeLineStyle)))
                {
                    byCodeLineStyleName = StrokePattern.GetPatternName(byCodeLineStyle);
                    RaisePropertyChangedEvent("ByCodeLineStyleName");
                }
			}
		}

		/// <summary>
		/// Gets or sets the name of the line style of the code.
		/// </summary>
		///
		/// <value>
		/// The name of the line style of the code.
		/// </value>
		///
		public string ByCodeLineStyleName
		{
			get
			{
				if (string.IsNullOrEmpty(byCodeLineStyleName))
				{
					byCodeLineStyleName = StrokePattern.GetPatternName(byCodeLineStyle);
				}

				return byCodeLineStyleName;
			}

			set
			{
				if (String.Equals(byCodeLineStyleName, value))
				{
                    return;
                }

				ByCodeLineStyle = StrokePattern.GetPattern(value);
				byCodeLineStyleName = value;
				this.NotifyOfPropertyChange("ByCodeLineStyleName");
			}
		}

		/// <summary>
		/// Gets or sets the stroke color of the code.
		/// </summary>
		///
		/// <value>
		/// The stroke color of the code.
		/// </value>
		///
		public Color ByCodeStrokeColor
		{
			get
			{
				return byCodeStrokeColor;
			}

			set
			{
				if (byCodeStrokeColor.Equals(value))
				{
					return;
				}

				byCodeStrokeColor = value;
                RaisePropertyChangedEvent("ByCodeStrokeColor");
			}
		}

		/// <summary>
		/// Gets or sets the shading color of the code.
		/// </summary>
		///
		/// <value>
		/// The shading color of the code.
		/// </value>
		///
		public Color ByCodeShadingColor
		{
			get
			{
				return byCodeShadingColor;
			}

			set
			{
				if (byCodeShadingColor.Equals(value))
				{
					return;
				}

				byCodeShadingColor = value;
				RaisePropertyChangedEvent("ByCodeShadingColor");
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the layer.
		/// </summary>
		///
		/// <value>
		/// The thickness of the layer.
		/// </value>
		///
		public int ByLayerThickness
		{
			get
			{
				return byLayerThickness;
			}

			set
			{
				if (byLayerThickness.Equals(value))
				{
					return;
				}

				byLayerThickness = value;
				RaisePropertyChangedEvent("ByLayerThickness");
			}
		}

		/// <summary>
		/// Gets or sets the line style of the layer.
		/// </summary>
		///
		/// <value>
		/// The line style of the layer.
		/// </value>
		///
		public int ByLayerLineStyle
		{
			get
			{
				return byLayerLineStyle;
			}

			set
			{
				if (byLayerLineStyle.Equals(value))
				{
					return;
				}

				byLayerLineStyle = value;
                RaisePropertyChangedEvent("ByLayerLineStyle");
                if (!string.Equals(byLayerLineStyleName, StrokePattern.GetPatternName(byLayerLineStyle)))
                {
					byLayerLineStyleName = StrokePattern.GetPatternName(byLayerLineStyle);
					RaisePropertyChangedEvent("ByLayerLineStyleName");
                }
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="ByLayerLineStyleName"/> associated with this
		/// <see cref="IFeatureViewModel"/>.
		/// </summary>
		///
		public string ByLayerLineStyleName
		{
			get
			{
				if (string.IsNullOrEmpty(byLayerLineStyleName))
				{
					byLayerLineStyleName = StrokePattern.GetPatternName(byLayerLineStyle);
				}

				return byLayerLineStyleName;
			}

			set
			{
				if (String.Equals(byLayerLineStyleName, value))
				{
					return;
				}

				ByLayerLineStyle = StrokePattern.GetPattern(value);
				byLayerLineStyleName = value;
				this.NotifyOfPropertyChange("ByLayerLineStyleName");
			}
		}

		/// <summary>
		/// Gets or sets the stroke color of the layer.
		/// </summary>
		///
		/// <value>
		/// The stroke color of the layer.
		/// </value>
		///
		public Color ByLayerStrokeColor
		{
			get
			{
				return byLayerStrokeColor;
			}

			set
			{
				if (byLayerStrokeColor.Equals(value))
				{
					return;
				}

				byLayerStrokeColor = value;
				RaisePropertyChangedEvent("ByLayerStrokeColor");
			}
		}

		/// <summary>
		/// Gets or sets the shading color of the layer.
		/// </summary>
		///
		/// <value>
		/// The shading color of the layer.
		/// </value>
		///
		public Color ByLayerShadingColor
		{
			get
			{
				return byLayerShadingColor;
			}

			set
			{
				if (byLayerShadingColor.Equals(value))
				{
					return;
				}

				byLayerShadingColor = value;
				RaisePropertyChangedEvent("ByLayerShadingColor");
			}
		}

		/// <summary>
		/// Gets or sets the current point.
		/// </summary>
		///
		/// <value>
		/// The current point.
		/// </value>
		///
		public object CurrentPoint
		{
			get
			{
				return currentPoint;
			}

			set
			{
				if (Object.Equals(value, currentPoint))
				{
					return;
				}

				currentPoint = value;
				RaisePropertyChangedEvent(nameof(CurrentPoint));
			}
		}

		/// <summary>
		/// Gets and sets a NoCode placeholder.
		/// </summary>
		///
		/// <value>
		/// The no code value.
		/// </value>
		public object NoCodeObject
		{
			get
			{
				return noCodeObject;
			}

			set
			{
				noCodeObject = value;
			}
		}

		#endregion

		public void RefreshStyle()
		{
			RaisePropertyChangedEvent(nameof(StrokeColorValueSource));
			RaisePropertyChangedEvent(nameof(ShadingColorValueSource));
			RaisePropertyChangedEvent(nameof(ThicknessValueSource));
		}

		#region Public Methods and Operators

		/// <summary>
		/// Determines whether the specified <see cref="IFeature"/> is equal to this
		/// instance.
		/// </summary>
		///
		/// <param name="other">The <see cref="IFeature"/> to compare to this
		/// instance.</param>
		///
		/// <returns>
		/// <c>true</c> if the specified <see cref="IFeature"/> is equal to the current <see cref="IFeature"/>; otherwise, <c>false</c>.
		/// </returns>
		///
		public bool Equals(IFeature other)
		{
			return FeatureMetadata.AreEqual(this, other);
		}

		#endregion

		#region Methods

		private void UpdateLayerSource(object sender, PropertyChangedEventArgs e)
		{
			layerSource = (LayerSource) layerSourceViewModel.Value.Value;
			RaisePropertyChangedEvent(nameof(LayerSource));
		}

		private EnumViewModel CreateLayerSourceViewModel()
		{
			var viewModel = new EnumViewModel(typeof(LayerSource), layerSource);
            viewModel.PropertyChanged += UpdateLayerSource;
			return viewModel;
		}

		#endregion
	}
}
