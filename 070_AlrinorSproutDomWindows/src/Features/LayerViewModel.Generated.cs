namespace Alrinor.Sprout.Dom.Windows.Features {
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;

	using Caliburn.Micro;

	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Utility;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LayerMetadata))]
	public class LayerViewModel : GroupableViewModel, ILayer
	{
		public const string DefaultLayerName = "Default";

		private object lineStyleValueSource;

		public bool IsNameReadOnly
		{
			get { return Name == DefaultLayerName; }
		}

		public object LineStyleValueSource
		{
			get
			{
				return lineStyleValueSource;
			}
			set
			{
				if (object.Equals(lineStyleValueSource, value))
					return;

				lineStyleValueSource = value;
				RaisePropertyChangedEvent("LineStyleValueSource");
			}
		}

		private string name;
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (string.Equals(name, value))
					return;

				name = value;
				RaisePropertyChangedEvent("Name");
			}
		}

		private  int selectedLineStyle;
		public  int SelectedLineStyle
		{
			get
			{
				return selectedLineStyle;
			}
			set
			{
				if (selectedLineStyle.Equals(value))
					return;

				selectedLineStyle = value;
				RaisePropertyChangedEvent("SelectedLineStyle");

				if (!string.IsNullOrEmpty(selectedLineStyleName))
					return;

				selectedLineStyleName = StrokePattern.GetPatternName(selectedLineStyle);
				RaisePropertyChangedEvent("SelectedLineStyle");
			}
		}

		private string selectedLineStyleName;
		public string SelectedLineStyleName
		{
			get
			{
				if (string.IsNullOrEmpty(selectedLineStyleName))
					selectedLineStyleName = StrokePattern.GetPatternName(Style.StrokePattern);
				return selectedLineStyleName;
			}
			set
			{
				if (string.Equals(selectedLineStyleName, value))
					return;

				selectedLineStyleName = value;
				SelectedLineStyle = StrokePattern.GetPattern(selectedLineStyleName);
				NotifyOfPropertyChange("SelectedLineStyleName");
			}
		}

		private int selectedThickness;
		public int SelectedThickness
		{
			get
			{
				return selectedThickness;
			}
			set
			{
				if (selectedThickness.Equals(value))
					return;

				selectedThickness = value;
				RaisePropertyChangedEvent("SelectedThickness");
			}
		}

		private object thicknessValueSource;
		public object ThicknessValueSource
		{
			get
			{
				return thicknessValueSource;
			}
			set
			{
				if (object.Equals(thicknessValueSource, value))
					return;

				thicknessValueSource = value;
				RaisePropertyChangedEvent("ThicknessValueSource");
			}
		}

		public bool CanSetName(string newName)
		{
			if (isFrozen)
				return false;

			if (string.Equals(name, DefaultLayerName))
				return false;

			if (string.Equals(name, newName))
				return false;

			if (newName == DefaultLayerName)
				return false;

			return true;
		}

		public bool IsDefaultLayer()
		{
			return string.Equals(name, LayerViewModel.DefaultLayerName);
		}
		
		public void SetNameToDefault()
		{
			name = LayerViewModel.DefaultLayerName;
		}

		public LayerViewModel(Layer boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		protected LayerViewModel()
		{
			isVisible = true;
			isExportable = true;
			isPlottable = true;

			layerKindViewModel = new Lazy<EnumViewModel>(CreateLayerKindViewModel);
		}

		private string description;
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				if ((value == description))
					return;
				description = value;
				RaisePropertyChangedEvent("Description");
			}
		}
		
		private bool isVisible;
		public bool IsVisible
		{
			get
			{
				return isVisible;
			}
			set
			{
				if (object.Equals(value, isVisible))
					return;
				isVisible = value;
				RaisePropertyChangedEvent("IsVisible");
			}
		}
		
		private bool isLocked;
		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				if (object.Equals(value, isLocked))
					return;
				isLocked = value;
				RaisePropertyChangedEvent("IsLocked");
			}
		}
		
		private bool isFrozen;
		public bool IsFrozen
		{
			get
			{
				return isFrozen;
			}
			set
			{
				if (object.Equals(value, isFrozen))
					return;
				isFrozen = value;
				RaisePropertyChangedEvent("IsFrozen");
			}
		}
		
		private bool isExportable;
		public bool IsExportable
		{
			get
			{
				return isExportable;
			}
			set
			{
				if (object.Equals(value, isExportable))
					return;
				isExportable = value;
				RaisePropertyChangedEvent("IsExportable");
			}
		}
		
		private bool isPlottable;
		public bool IsPlottable
		{
			get
			{
				return isPlottable;
			}
			set
			{
				if (object.Equals(value, isPlottable))
					return;
				isPlottable = value;
				RaisePropertyChangedEvent("IsPlottable");
			}
		}
		
		private int drawOrder;
		public int DrawOrder
		{
			get
			{
				return drawOrder;
			}
			set
			{
				if (object.Equals(value, drawOrder))
					return;
				drawOrder = value;
				RaisePropertyChangedEvent("DrawOrder");
			}
		}
		
		private Lazy<EnumViewModel> layerKindViewModel;
		
		public EnumViewModel LayerKindViewModel
		{
			get { return layerKindViewModel.Value; }
		}
		
		private LayerKind layerKind;
		public LayerKind LayerKind
		{
			get
			{
				return layerKind;
			}
			set
			{
				if (layerKind == value)
					return;
				layerKind = value;
				RaisePropertyChangedEvent("LayerKind");
				if (layerKindViewModel.IsValueCreated)
					layerKindViewModel.Value.Value = layerKind;
			}
		}

		private void UpdateLayerKind(object sender, PropertyChangedEventArgs e)
		{
			layerKind = (LayerKind)layerKindViewModel.Value.Value;
			RaisePropertyChangedEvent("LayerKind");
		}

		private EnumViewModel CreateLayerKindViewModel()
		{
			var layerKindViewModel = new EnumViewModel(typeof(LayerKind), layerKind);
			layerKindViewModel.PropertyChanged += UpdateLayerKind;
			return layerKindViewModel;
		}
		
		private IFeatureStyle style;
		public IFeatureStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				if (value == style)
					return;
				style = value;
				RaisePropertyChangedEvent("Style");
			}
		}

		public bool Equals(ILayer other)
		{
			return LayerMetadata.AreEqual(this, other);
		}
	}
}
