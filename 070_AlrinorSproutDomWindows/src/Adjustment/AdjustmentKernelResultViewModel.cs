using System.Collections.Generic;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
	[MetadataType(typeof(AdjustmentKernelResultMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class AdjustmentKernelResultViewModel : SproutDomainViewModel, IAdjustmentKernelResult, IMetadataProvider, System.IEquatable<IAdjustmentKernelResult>
	{
		public AdjustmentKernelResultViewModel(AdjustmentKernelResult boxedObject):this()
		{
			if (boxedObject == null) throw new System.ArgumentNullException(nameof(boxedObject));
			BoxedObject = boxedObject;
		}
		protected AdjustmentKernelResultViewModel()
		{
			stations = new List<ITechnicalPoint>();
			measurements = new List<IMeasurement>();
			levelLineApplications = new List<ILevelLineApplication>();
			inputStations = new List<ITechnicalPoint>();
			adjustedScaleFactorCorrection = double.NaN;
			adjustedScaleFactorCorrectionResidual = double.NaN;
			standardDeviationAdjustedScaleFactorCorrection = double.NaN;
			adjustedRefractionCoefficientCorrection = double.NaN;
			adjustedRefractionCoefficientCorrectionResidual = double.NaN;
			standardDeviationRefractionCoefficientCorrection = double.NaN;
			adjustedGNSSRotationXCorrection = double.NaN;
			adjustedGNSSRotationXCorrectionResidual = double.NaN;
			standardDeviationAdjustedGNSSRotationXCorrection = double.NaN;
			adjustedGNSSRotationYCorrection = double.NaN;
			adjustedGNSSRotationYCorrectionResidual = double.NaN;
			standardDeviationAdjustedGNSSRotationYCorrection = double.NaN;
			adjustedGNSSRotationZCorrection = double.NaN;
			adjustedGNSSRotationZCorrectionResidual = double.NaN;
			standardDeviationAdjustedGNSSRotationZCorrection = double.NaN;
			adjustedGNSSScaleFactorCorrection = double.NaN;
			adjustedGNSSScaleFactorCorrectionResidual = double.NaN;
			standardDeviationAdjustedGNSSScaleFactorCorrection = double.NaN;
		}

		#region Properties
		
		private List<ITechnicalPoint> stations;
		public List<ITechnicalPoint> Stations
			{ get { return stations; } private set { if (!object.Equals(value, stations)) { stations = value; RaisePropertyChangedEvent("Stations"); } } }

		private List<IMeasurement> measurements;
		public List<IMeasurement> Measurements
			{ get { return measurements; } private set { if (!object.Equals(value, measurements)) { measurements = value; RaisePropertyChangedEvent("Measurements"); } } }

		private List<ILevelLineApplication> levelLineApplications;
		public List<ILevelLineApplication> LevelLineApplications
			{ get { return levelLineApplications; } private set { if (!object.Equals(value, levelLineApplications)) { levelLineApplications = value; RaisePropertyChangedEvent("LevelLineApplications"); } } }

		private List<ITechnicalPoint> inputStations;
		public List<ITechnicalPoint> InputStations
			{ get { return inputStations; } set { if (!object.Equals(value, inputStations)) { inputStations = value; RaisePropertyChangedEvent("InputStations"); } } }

		private double adjustedScaleFactorCorrection;
		public double AdjustedScaleFactorCorrection
			{ get { return adjustedScaleFactorCorrection; } set { if (!object.Equals(value, adjustedScaleFactorCorrection)) { adjustedScaleFactorCorrection = value; RaisePropertyChangedEvent("AdjustedScaleFactorCorrection"); } } }

		private double adjustedScaleFactorCorrectionResidual;
		public double AdjustedScaleFactorCorrectionResidual
			{ get { return adjustedScaleFactorCorrectionResidual; } set { if (!object.Equals(value, adjustedScaleFactorCorrectionResidual)) { adjustedScaleFactorCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedScaleFactorCorrectionResidual"); } } }

		private double standardDeviationAdjustedScaleFactorCorrection;
		public double StandardDeviationAdjustedScaleFactorCorrection
			{ get { return standardDeviationAdjustedScaleFactorCorrection; } set { if (!object.Equals(value, standardDeviationAdjustedScaleFactorCorrection)) { standardDeviationAdjustedScaleFactorCorrection = value; RaisePropertyChangedEvent("StandardDeviationAdjustedScaleFactorCorrection"); } } }

		private double adjustedRefractionCoefficientCorrection;
		public double AdjustedRefractionCoefficientCorrection
			{ get { return adjustedRefractionCoefficientCorrection; } set { if (!object.Equals(value, adjustedRefractionCoefficientCorrection)) { adjustedRefractionCoefficientCorrection = value; RaisePropertyChangedEvent("AdjustedRefractionCoefficientCorrection"); } } }

		private double adjustedRefractionCoefficientCorrectionResidual;
		public double AdjustedRefractionCoefficientCorrectionResidual
			{ get { return adjustedRefractionCoefficientCorrectionResidual; } set { if (!object.Equals(value, adjustedRefractionCoefficientCorrectionResidual)) { adjustedRefractionCoefficientCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedRefractionCoefficientCorrectionResidual"); } } }

		private double standardDeviationRefractionCoefficientCorrection;
		public double StandardDeviationRefractionCoefficientCorrection
			{ get { return standardDeviationRefractionCoefficientCorrection; } set { if (!object.Equals(value, standardDeviationRefractionCoefficientCorrection)) { standardDeviationRefractionCoefficientCorrection = value; RaisePropertyChangedEvent("StandardDeviationRefractionCoefficientCorrection"); } } }

		private double adjustedGNSSRotationXCorrection;
		public double AdjustedGNSSRotationXCorrection
			{ get { return adjustedGNSSRotationXCorrection; } set { if (!object.Equals(value, adjustedGNSSRotationXCorrection)) { adjustedGNSSRotationXCorrection = value; RaisePropertyChangedEvent("AdjustedGNSSRotationXCorrection"); } } }

		private double adjustedGNSSRotationXCorrectionResidual;
		public double AdjustedGNSSRotationXCorrectionResidual
			{ get { return adjustedGNSSRotationXCorrectionResidual; } set { if (!object.Equals(value, adjustedGNSSRotationXCorrectionResidual)) { adjustedGNSSRotationXCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedGNSSRotationXCorrectionResidual"); } } }

		private double standardDeviationAdjustedGNSSRotationXCorrection;
		public double StandardDeviationAdjustedGNSSRotationXCorrection
			{ get { return standardDeviationAdjustedGNSSRotationXCorrection; } set { if (!object.Equals(value, standardDeviationAdjustedGNSSRotationXCorrection)) { standardDeviationAdjustedGNSSRotationXCorrection = value; RaisePropertyChangedEvent("StandardDeviationAdjustedGNSSRotationXCorrection"); } } }

		private double adjustedGNSSRotationYCorrection;
		public double AdjustedGNSSRotationYCorrection
			{ get { return adjustedGNSSRotationYCorrection; } set { if (!object.Equals(value, adjustedGNSSRotationYCorrection)) { adjustedGNSSRotationYCorrection = value; RaisePropertyChangedEvent("AdjustedGNSSRotationYCorrection"); } } }

		private double adjustedGNSSRotationYCorrectionResidual;
		public double AdjustedGNSSRotationYCorrectionResidual
			{ get { return adjustedGNSSRotationYCorrectionResidual; } set { if (!object.Equals(value, adjustedGNSSRotationYCorrectionResidual)) { adjustedGNSSRotationYCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedGNSSRotationYCorrectionResidual"); } } }

		private double standardDeviationAdjustedGNSSRotationYCorrection;
		public double StandardDeviationAdjustedGNSSRotationYCorrection
			{ get { return standardDeviationAdjustedGNSSRotationYCorrection; } set { if (!object.Equals(value, standardDeviationAdjustedGNSSRotationYCorrection)) { standardDeviationAdjustedGNSSRotationYCorrection = value; RaisePropertyChangedEvent("StandardDeviationAdjustedGNSSRotationYCorrection"); } } }

		private double adjustedGNSSRotationZCorrection;
		public double AdjustedGNSSRotationZCorrection
			{ get { return adjustedGNSSRotationZCorrection; } set { if (!object.Equals(value, adjustedGNSSRotationZCorrection)) { adjustedGNSSRotationZCorrection = value; RaisePropertyChangedEvent("AdjustedGNSSRotationZCorrection"); } } }

		private double adjustedGNSSRotationZCorrectionResidual;
		public double AdjustedGNSSRotationZCorrectionResidual
			{ get { return adjustedGNSSRotationZCorrectionResidual; } set { if (!object.Equals(value, adjustedGNSSRotationZCorrectionResidual)) { adjustedGNSSRotationZCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedGNSSRotationZCorrectionResidual"); } } }

		private double standardDeviationAdjustedGNSSRotationZCorrection;
		public double StandardDeviationAdjustedGNSSRotationZCorrection
			{ get { return standardDeviationAdjustedGNSSRotationZCorrection; } set { if (!object.Equals(value, standardDeviationAdjustedGNSSRotationZCorrection)) { standardDeviationAdjustedGNSSRotationZCorrection = value; RaisePropertyChangedEvent("StandardDeviationAdjustedGNSSRotationZCorrection"); } } }

		private double adjustedGNSSScaleFactorCorrection;
		public double AdjustedGNSSScaleFactorCorrection
			{ get { return adjustedGNSSScaleFactorCorrection; } set { if (!object.Equals(value, adjustedGNSSScaleFactorCorrection)) { adjustedGNSSScaleFactorCorrection = value; RaisePropertyChangedEvent("AdjustedGNSSScaleFactorCorrection"); } } }

		private double adjustedGNSSScaleFactorCorrectionResidual;
		public double AdjustedGNSSScaleFactorCorrectionResidual
			{ get { return adjustedGNSSScaleFactorCorrectionResidual; } set { if (!object.Equals(value, adjustedGNSSScaleFactorCorrectionResidual)) { adjustedGNSSScaleFactorCorrectionResidual = value; RaisePropertyChangedEvent("AdjustedGNSSScaleFactorCorrectionResidual"); } } }

		private double standardDeviationAdjustedGNSSScaleFactorCorrection;
		public double StandardDeviationAdjustedGNSSScaleFactorCorrection
			{ get { return standardDeviationAdjustedGNSSScaleFactorCorrection; } set { if (!object.Equals(value, standardDeviationAdjustedGNSSScaleFactorCorrection)) { standardDeviationAdjustedGNSSScaleFactorCorrection = value; RaisePropertyChangedEvent("StandardDeviationAdjustedGNSSScaleFactorCorrection"); } } }

		private List<ILoopResult> loopResults;
		public List<ILoopResult> LoopResults
			{ get { return loopResults; } set { if (!object.Equals(value, loopResults)) { loopResults = value; RaisePropertyChangedEvent("LoopResults"); } } }

		private IPreAnalysisResult preAnalysis;
		public IPreAnalysisResult PreAnalysis
			{ get { return preAnalysis; } set { if (value != preAnalysis) { preAnalysis = value; RaisePropertyChangedEvent("PreAnalysis"); } } }


		#endregion

		#region IEquatable<IAdjustmentKernelResult>
		public bool Equals(IAdjustmentKernelResult other)
		{
			return AdjustmentKernelResultMetadata.AreEqual(this, other);
		}
		#endregion
	}
}
