using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;


namespace Alrinor.Sprout.Dom.Windows.Features
{
	 /// <summary> View Model for the CutFillMap </summary>
	[MetadataType(typeof (CutFillMapMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class CutFillMapViewModel : FeatureEntityViewModel, ICutFillMap
	{
		#region Private Fields
		 ///<summary> The can edit </summary>
		bool canEdit;

		string referenceSurface;
		string targetSurface;
		double[] cutFillValues;
		double standardDeviationCutFill;
		double minCutFillValue;
		double maxCutFillValue;
		double cutVolume;
		double fillVolume;
		double cutVolumeByTolerance;
		double fillVolumeByTolerance;
		double cutArea;
		double fillArea;
		double cutAreaByTolerance;
		double fillAreaByTolerance;
		double inToleranceRatio;
		double standardDeviationCutFillByTolerance;
		List<IContour> contours;
		CutFillMapCalculationOptions calculationOptions;
		Lazy<EnumViewModel> directionKindViewModel;
		CutFillMapDirectionKind directionKind;
		double maxDistance;
		double maxCutTolerance;
		double maxFillTolerance;
		double cutFactor;
		double fillFactor;
		double minContourLength;
		double contourDecimationTolerance;
		Lazy<EnumViewModel> colorModeViewModel;
		ColorMode colorMode;
		Lazy<EnumViewModel> colorDistributionKindViewModel;
		ColorDistributionKind colorDistributionKind;
		IDictionary<ColorMode,ColorRamp> colorRamps;
		List<Bucket> histogram;
		#endregion

		public static bool ColorModeDisplayPredicate(object arg, CutFillMapCalculationOptions calculationOptions)
		{
			var colorMode = (ColorMode)arg;
			if (colorMode == default(ColorMode))
				return true;
			if (colorMode == ColorMode.Tolerance)
				return (calculationOptions & CutFillMapCalculationOptions.Tolerance) > CutFillMapCalculationOptions.None;
			return false;
		}

		public static string CutFillMapCalculationOptionsNameSelector(object arg)
		{
			string result;
			var calculationOptions = (CutFillMapCalculationOptions)arg;
			result = EnumTranslationProvider.GetFlagsTranslation(calculationOptions);
			if (calculationOptions == CutFillMapCalculationOptions.None)
				return Dom.Properties.Resources.CutFillMapCalculationOptions_HeightDifference;
			return result;
		}

		public double AdjustedCutVolume
		{
			get
			{
				return CutFillMapExtensions.AdjustedCutVolume(this);
			}
		}

		public double AdjustedCutVolumeByTolerance
		{
			get
			{
				return CutFillMapExtensions.AdjustedCutVolumeByTolerance(this);
			}
		}

		public double AdjustedDifferenceVolume
		{
			get
			{
				return CutFillMapExtensions.AdjustedDifferenceVolume(this);
			}
		}

		public double AdjustedDifferenceVolumeByTolerance
		{
			get
			{
				return CutFillMapExtensions.AdjustedDifferenceVolumeByTolerance(this);
			}
		}

		public double AdjustedFillVolume
		{
			get
			{
				return CutFillMapExtensions.AdjustedFillVolume(this);
			}
		}

		public double AdjustedFillVolumeByTolerance
		{
			get
			{
				return CutFillMapExtensions.AdjustedFillVolumeByTolerance(this);
			}
		}

		 /// <summary>
		 /// Gets or sets a value indicating whether this instance can edit.
		 ///  </summary>
		public bool CanEdit
		{
			get
			{
				return canEdit;
			}

			set
			{
				canEdit = value;
				RaisePropertyChangedEvent("CanEdit");
			}
		}

		public bool CanShowAdjustedByFactorsValues
		{
			get
			{
				if (!(MathPrecision.AlmostEqual(cutFactor, 1.0)))
					return true;
				if (!(MathPrecision.AlmostEqual(fillFactor, 1.0)))
					return true;
				return false;
			}
		}

		public bool CanShowToleranceValues
		{
			get
			{
				return (CalculationOptions & CutFillMapCalculationOptions.Tolerance) > CutFillMapCalculationOptions.None;
			}
		}

		public ColorRamp ColorRamp
		{
			get
			{
				ColorRamp result = default(ColorRamp);
				if (ColorRamps != null)
				{
					if (ColorRamps.TryGetValue(ColorMode, out result))
						return result;
				}
				return null;
			}

			set
			{
				if (ColorRamps == null)
					return;
				ColorRamps[ColorMode] = value;
				NotifyOfPropertyChange("ColorRamp");
			}
		}

		public double DifferenceArea
		{
			get
			{
				return CutFillMapExtensions.DifferenceArea(this);
			}
		}

		public double DifferenceAreaByTolerance
		{
			get
			{
				return CutFillMapExtensions.DifferenceAreaByTolerance(this);
			}
		}

		public double DifferenceVolume
		{
			get
			{
				return CutFillMapExtensions.DifferenceVolume(this);
			}
		}

		public double DifferenceVolumeByTolerance
		{
			get
			{
				return CutFillMapExtensions.DifferenceVolumeByTolerance(this);
			}
		}

		public string DisplayCalculationOptions
		{
			get
			{
				if (CalculationOptions == CutFillMapCalculationOptions.None)
					return Dom.Properties.Resources.CutFillMapCalculationOptions_HeightDifference;
				return EnumTranslationProvider.GetFlagsTranslation(CalculationOptions);
			}
		}

		public double OutOfTolerance 
		{
			get
			{
				return (1 - InToleranceRatio) * 100;
			}
		}

		public double WithinTolerance
		{
			get
			{
				return InToleranceRatio * 100;
			}
		}

		public override IEnumerable<ValidationRuleContainer> GetValidationRules()
		{
			foreach (var rule in base.GetValidationRules())
				yield return rule;

			yield return ValidationRuleContainer.Simple(this,nameof(MaxCutTolerance),() => ValidateMaxCutTolerance());

			yield return ValidationRuleContainer.Simple(this, nameof(MaxFillTolerance), () => ValidateMaxFillTolerance());

			yield return ValidationRuleContainer.Simple(this,nameof(MinContourLength),() => ValidateMinContourLength());
		}

		string ValidateMaxCutTolerance()
		{
			if (!CanShowToleranceValues)
				return string.Empty;

			if (double.IsNaN(MaxCutTolerance))
				return Properties.Resources.Error_Value_Required;
			else if (MathPrecision.AlmostEqual(MaxCutTolerance, MaxFillTolerance))
				return Properties.Resources.ToolTip_InvalidRange;
			else
				return string.Empty;
		}

		string ValidateMaxFillTolerance()
		{
			if (!CanShowToleranceValues)
				return string.Empty;

			if (double.IsNaN(MaxFillTolerance))
				return Properties.Resources.Error_Value_Required;
			else if (MathPrecision.AlmostEqual(MaxFillTolerance, MaxCutTolerance))
				return Properties.Resources.ToolTip_InvalidRange;
			else
				return string.Empty;
		}

		string ValidateMinContourLength()
		{
			if (!CanShowToleranceValues)
				return string.Empty;

			if (double.IsNaN(MinContourLength))
				return Properties.Resources.Error_Value_Required;
			else if (MinContourLength < 0)
				return ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;
			else
				return string.Empty;
		}

		public CutFillMapViewModel(CutFillMap boxedObject)
			: this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		///<summary>
		///Parameterless constructor
		///</summary>
		protected CutFillMapViewModel():base()
		{
			standardDeviationCutFill = double.NaN;
			minCutFillValue = double.NaN;
			maxCutFillValue = double.NaN;
			cutVolume = double.NaN;
			fillVolume = double.NaN;
			cutVolumeByTolerance = double.NaN;
			fillVolumeByTolerance = double.NaN;
			cutArea = double.NaN;
			fillArea = double.NaN;
			cutAreaByTolerance = double.NaN;
			fillAreaByTolerance = double.NaN;
			inToleranceRatio = double.NaN;
			standardDeviationCutFillByTolerance = double.NaN;
			contours = new List<IContour>();
			directionKindViewModel = new Lazy<EnumViewModel>(CreateDirectionKindViewModel);
			directionKind = CutFillMapDirectionKind.Normal;
			maxDistance = double.NaN;
			maxCutTolerance = 0.05;
			maxFillTolerance = -0.05;
			cutFactor = 1.0;
			fillFactor = 1.0;
			colorModeViewModel = new Lazy<EnumViewModel>(CreateColorModeViewModel);
			colorDistributionKindViewModel = new Lazy<EnumViewModel>(CreateColorDistributionKindViewModel);
		}

		public string ReferenceSurface
		{
			get
			{
				return referenceSurface;
			}

			set
			{
				if (object.Equals(value, referenceSurface))
					return;
				referenceSurface = value;
				RaisePropertyChangedEvent("ReferenceSurface");
			}
		}

		public string TargetSurface
		{
			get
			{
				return targetSurface;
			}

			set
			{
				if (object.Equals(value, targetSurface))
					return;
				targetSurface = value;
				RaisePropertyChangedEvent("TargetSurface");
			}
		}

		 /// <summary>
		 /// Gets or sets the cut fill values.
		 ///  </summary>
		public double[] CutFillValues
		{
			get
			{
				return cutFillValues;
			}

			set
			{
				if (object.Equals(value, cutFillValues))
					return;
				cutFillValues = value;
				RaisePropertyChangedEvent("CutFillValues");
			}
		}

		public double StandardDeviationCutFill
		{
			get
			{
				return standardDeviationCutFill;
			}

			set
			{
				if (object.Equals(value, standardDeviationCutFill))
					return;
				standardDeviationCutFill = value;
				RaisePropertyChangedEvent("StandardDeviationCutFill");
			}
		}

		public double MinCutFillValue
		{
			get
			{
				return minCutFillValue;
			}

			set
			{
				if (object.Equals(value, minCutFillValue))
					return;
				minCutFillValue = value;
				RaisePropertyChangedEvent("MinCutFillValue");
			}
		}

		public double MaxCutFillValue
		{
			get
			{
				return maxCutFillValue;
			}

			set
			{
				if (object.Equals(value, maxCutFillValue))
					return;
				maxCutFillValue = value;
				RaisePropertyChangedEvent("MaxCutFillValue");
			}
		}

		public double CutVolume
		{
			get
			{
				return cutVolume;
			}

			set
			{
				if (object.Equals(value, cutVolume))
					return;
				cutVolume = value;
				RaisePropertyChangedEvent("CutVolume");
			}
		}

		public double FillVolume
		{
			get
			{
				return fillVolume;
			}

			set
			{
				if (object.Equals(value, fillVolume))
					return;
				fillVolume = value;
				RaisePropertyChangedEvent("FillVolume");
			}
		}

		public double CutVolumeByTolerance
		{
			get
			{
				return cutVolumeByTolerance;
			}

			set
			{
				if (object.Equals(value, cutVolumeByTolerance))
					return;
				cutVolumeByTolerance = value;
				RaisePropertyChangedEvent("CutVolumeByTolerance");
			}
		}

		public double FillVolumeByTolerance
		{
			get
			{
				return fillVolumeByTolerance;
			}

			set
			{
				if (object.Equals(value, fillVolumeByTolerance))
					return;
				fillVolumeByTolerance = value;
				RaisePropertyChangedEvent("FillVolumeByTolerance");
			}
		}

		public double CutArea
		{
			get
			{
				return cutArea;
			}

			set
			{
				if (object.Equals(value, cutArea))
					return;
				cutArea = value;
				RaisePropertyChangedEvent("CutArea");
			}
		}

		public double FillArea
		{
			get
			{
				return fillArea;
			}

			set
			{
				if (object.Equals(value, fillArea))
					return;
				fillArea = value;
				RaisePropertyChangedEvent("FillArea");
			}
		}

		public double CutAreaByTolerance
		{
			get
			{
				return cutAreaByTolerance;
			}

			set
			{
				if (object.Equals(value, cutAreaByTolerance))
					return;
				cutAreaByTolerance = value;
				RaisePropertyChangedEvent("CutAreaByTolerance");
			}
		}

		public double FillAreaByTolerance
		{
			get
			{
				return fillAreaByTolerance;
			}

			set
			{
				if (object.Equals(value, fillAreaByTolerance))
					return;
				fillAreaByTolerance = value;
				RaisePropertyChangedEvent("FillAreaByTolerance");
			}
		}

		public double InToleranceRatio
		{
			get
			{
				return inToleranceRatio;
			}

			set
			{
				if (object.Equals(value, inToleranceRatio))
					return;
				inToleranceRatio = value;
				RaisePropertyChangedEvent("InToleranceRatio");
			}
		}

		public double StandardDeviationCutFillByTolerance
		{
			get
			{
				return standardDeviationCutFillByTolerance;
			}

			set
			{
				if (object.Equals(value, standardDeviationCutFillByTolerance))
					return;
				standardDeviationCutFillByTolerance = value;
				RaisePropertyChangedEvent("StandardDeviationCutFillByTolerance");
			}
		}

		public List<IContour> Contours
		{
			get
			{
				return contours;
			}

			private set
			{
				if (object.Equals(value, contours))
					return;
				contours = value;
				RaisePropertyChangedEvent("Contours");
			}
		}

		public CutFillMapCalculationOptions CalculationOptions
		{
			get
			{
				return calculationOptions;
			}

			set
			{
				if (!(object.Equals(value, calculationOptions)))
				{
					calculationOptions = value;
					RaisePropertyChangedEvent("CalculationOptions");
				}
			}
		}

		public EnumViewModel DirectionKindViewModel
		{
			get
			{
				return directionKindViewModel.Value;
			}
		}

		public CutFillMapDirectionKind DirectionKind
		{
			get
			{
				return directionKind;
			}

			set
			{
				directionKind = value;
				RaisePropertyChangedEvent("DirectionKind");
				if (directionKindViewModel.IsValueCreated)
					directionKindViewModel.Value.Value = directionKind;
			}
		}

		public double MaxDistance
		{
			get
			{
				return maxDistance;
			}

			set
			{
				if (object.Equals(value, maxDistance))
					return;
				maxDistance = value;
				RaisePropertyChangedEvent("MaxDistance");
			}
		}

		public double MaxCutTolerance
		{
			get
			{
				return maxCutTolerance;
			}

			set
			{
				if (object.Equals(value, maxCutTolerance))
					return;
				maxCutTolerance = value;
				RaisePropertyChangedEvent("MaxCutTolerance");
			}
		}

		public double MaxFillTolerance
		{
			get
			{
				return maxFillTolerance;
			}

			set
			{
				if (object.Equals(value, maxFillTolerance))
					return;
				maxFillTolerance = value;
				RaisePropertyChangedEvent("MaxFillTolerance");
			}
		}

		public double CutFactor
		{
			get
			{
				return cutFactor;
			}

			set
			{
				if (object.Equals(value, cutFactor))
					return;
				cutFactor = value;
				RaisePropertyChangedEvent("CutFactor");
			}
		}

		public double FillFactor
		{
			get
			{
				return fillFactor;
			}

			set
			{
				if (object.Equals(value, fillFactor))
					return;
				fillFactor = value;
				RaisePropertyChangedEvent("FillFactor");
			}
		}

		public double MinContourLength
		{
			get
			{
				return minContourLength;
			}

			set
			{
				if (object.Equals(value, minContourLength))
					return;
				minContourLength = value;
				RaisePropertyChangedEvent("MinContourLength");
			}
		}

		public double ContourDecimationTolerance
		{
			get
			{
				return contourDecimationTolerance;
			}

			set
			{
				if (object.Equals(value, contourDecimationTolerance))
					return;
				contourDecimationTolerance = value;
				RaisePropertyChangedEvent("ContourDecimationTolerance");
			}
		}

		public EnumViewModel ColorModeViewModel
		{
			get
			{
				return colorModeViewModel.Value;
			}
		}

		public ColorMode ColorMode
		{
			get
			{
				return colorMode;
			}

			set
			{
				colorMode = value;
				RaisePropertyChangedEvent("ColorMode");
				if (colorModeViewModel.IsValueCreated)
					colorModeViewModel.Value.Value = colorMode;
			}
		}

		public EnumViewModel ColorDistributionKindViewModel
		{
			get
			{
				return colorDistributionKindViewModel.Value;
			}
		}

		public ColorDistributionKind ColorDistributionKind
		{
			get
			{
				return colorDistributionKind;
			}

			set
			{
				colorDistributionKind = value;
				RaisePropertyChangedEvent("ColorDistributionKind");
				if (colorDistributionKindViewModel.IsValueCreated)
					colorDistributionKindViewModel.Value.Value = colorDistributionKind;
			}
		}

		public IDictionary<ColorMode, ColorRamp> ColorRamps
		{
			get
			{
				return colorRamps;
			}

			set
			{
				if (object.Equals(value, colorRamps))
					return;
				colorRamps = value;
				RaisePropertyChangedEvent("ColorRamps");
			}
		}

		public List<Bucket> Histogram
		{
			get
			{
				return histogram;
			}

			set
			{
				if (object.Equals(value, histogram))
					return;
				histogram = value;
				RaisePropertyChangedEvent("Histogram");
			}
		}

		public bool Equals(ICutFillMap other)
		{
			return CutFillMapMetadata.AreEqual(this, other);
		}

		#region Private Methods
		void UpdateDirectionKind(object sender, PropertyChangedEventArgs e)
		{
			directionKind = (CutFillMapDirectionKind)directionKindViewModel.Value.Value;
			RaisePropertyChangedEvent("DirectionKind");
		}

		EnumViewModel CreateDirectionKindViewModel()
		{
			var result = new EnumViewModel(typeof(CutFillMapDirectionKind), directionKind);
			result.PropertyChanged += UpdateDirectionKind;
			return result;
		}

		void UpdateColorMode(object sender, PropertyChangedEventArgs e)
		{
			colorMode = (ColorMode)colorModeViewModel.Value.Value;
			RaisePropertyChangedEvent("ColorMode");
		}

		EnumViewModel CreateColorModeViewModel()
		{
			var result = new EnumViewModel(typeof(ColorMode), colorMode);
			result.PropertyChanged += UpdateColorMode;
			return result;
		}

		void UpdateColorDistributionKind(object sender, PropertyChangedEventArgs e)
		{
			colorDistributionKind = (ColorDistributionKind)colorDistributionKindViewModel.Value.Value;
			RaisePropertyChangedEvent("ColorDistributionKind");
		}

		EnumViewModel CreateColorDistributionKindViewModel()
		{
			var result = new EnumViewModel(typeof(ColorDistributionKind), colorDistributionKind);
			result.PropertyChanged += UpdateColorDistributionKind;
			return result;
		}
		#endregion Private Methods
	}
}
