using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment {
    /// <summary>Holds the inputs and results of an adjustment.</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AdjustmentKernelResultMetadata))]
    public sealed partial class AdjustmentKernelResult : DomainObject, IAdjustmentKernelResult, IEquatable<AdjustmentKernelResult> {
        private static EqualsBuilder<AdjustmentKernelResult> EqualsBuilder = new EqualsBuilder<AdjustmentKernelResult>()
            .Include(_ => _.AdjustedScaleFactorCorrection)
            .Include(_ => _.AdjustedScaleFactorCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedScaleFactorCorrection)
            .Include(_ => _.AdjustedRefractionCoefficientCorrection)
            .Include(_ => _.AdjustedRefractionCoefficientCorrectionResidual)
            .Include(_ => _.StandardDeviationRefractionCoefficientCorrection)
            .Include(_ => _.AdjustedGNSSRotationXCorrection)
            .Include(_ => _.AdjustedGNSSRotationXCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationXCorrection)
            .Include(_ => _.AdjustedGNSSRotationYCorrection)
            .Include(_ => _.AdjustedGNSSRotationYCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationYCorrection)
            .Include(_ => _.AdjustedGNSSRotationZCorrection)
            .Include(_ => _.AdjustedGNSSRotationZCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationZCorrection)
            .Include(_ => _.AdjustedGNSSScaleFactorCorrection)
            .Include(_ => _.AdjustedGNSSScaleFactorCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSScaleFactorCorrection)
            .Compile();

                private static HashCodeBuilder<AdjustmentKernelResult> HashCodeBuilder = new HashCodeBuilder<AdjustmentKernelResult>()
            .Include(_ => _.AdjustedScaleFactorCorrection)
            .Include(_ => _.AdjustedScaleFactorCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedScaleFactorCorrection)
            .Include(_ => _.AdjustedRefractionCoefficientCorrection)
            .Include(_ => _.AdjustedRefractionCoefficientCorrectionResidual)
            .Include(_ => _.StandardDeviationRefractionCoefficientCorrection)
            .Include(_ => _.AdjustedGNSSRotationXCorrection)
            .Include(_ => _.AdjustedGNSSRotationXCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationXCorrection)
            .Include(_ => _.AdjustedGNSSRotationYCorrection)
            .Include(_ => _.AdjustedGNSSRotationYCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationYCorrection)
            .Include(_ => _.AdjustedGNSSRotationZCorrection)
            .Include(_ => _.AdjustedGNSSRotationZCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSRotationZCorrection)
            .Include(_ => _.AdjustedGNSSScaleFactorCorrection)
            .Include(_ => _.AdjustedGNSSScaleFactorCorrectionResidual)
            .Include(_ => _.StandardDeviationAdjustedGNSSScaleFactorCorrection)
            .Compile();

        public AdjustmentKernelResult() : base() {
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

        [DataMember(Name = "S")]
        private List<ITechnicalPoint> stations;
        /// <exclude />
        public List<ITechnicalPoint> Stations {
            get {
                return stations;
            }
            private set {
                ThrowIfReadOnly();
                this.stations = value;
            }
        }

        [DataMember(Name = "M")]
        private List<IMeasurement> measurements;
        /// <exclude />
        public List<IMeasurement> Measurements {
            get {
                return measurements;
            }
            private set {
                ThrowIfReadOnly();
                this.measurements = value;
            }
        }

        [DataMember(Name = "LL")]
        private List<ILevelLineApplication> levelLineApplications;
        /// <exclude />
        public List<ILevelLineApplication> LevelLineApplications {
            get {
                return levelLineApplications;
            }
            private set {
                ThrowIfReadOnly();
                this.levelLineApplications = value;
            }
        }

        [DataMember(Name = "IS")]
        private List<ITechnicalPoint> inputStations;
        /// <exclude />
        public List<ITechnicalPoint> InputStations {
            get {
                return inputStations;
            }
            set {
                ThrowIfReadOnly();
                this.inputStations = value;
            }
        }

        [DataMember(Name = "asfc")]
        private double adjustedScaleFactorCorrection;
        /// <exclude />
        public double AdjustedScaleFactorCorrection {
            get {
                return adjustedScaleFactorCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedScaleFactorCorrection = value;
            }
        }

        [DataMember(Name = "asfcr")]
        private double adjustedScaleFactorCorrectionResidual;
        /// <exclude />
        public double AdjustedScaleFactorCorrectionResidual {
            get {
                return adjustedScaleFactorCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedScaleFactorCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdasfc")]
        private double standardDeviationAdjustedScaleFactorCorrection;
        /// <exclude />
        public double StandardDeviationAdjustedScaleFactorCorrection {
            get {
                return standardDeviationAdjustedScaleFactorCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationAdjustedScaleFactorCorrection = value;
            }
        }

        [DataMember(Name = "arcc")]
        private double adjustedRefractionCoefficientCorrection;
        /// <exclude />
        public double AdjustedRefractionCoefficientCorrection {
            get {
                return adjustedRefractionCoefficientCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedRefractionCoefficientCorrection = value;
            }
        }

        [DataMember(Name = "arccr")]
        private double adjustedRefractionCoefficientCorrectionResidual;
        /// <exclude />
        public double AdjustedRefractionCoefficientCorrectionResidual {
            get {
                return adjustedRefractionCoefficientCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedRefractionCoefficientCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdarccr")]
        private double standardDeviationRefractionCoefficientCorrection;
        /// <exclude />
        public double StandardDeviationRefractionCoefficientCorrection {
            get {
                return standardDeviationRefractionCoefficientCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationRefractionCoefficientCorrection = value;
            }
        }

        [DataMember(Name = "agnssrxc")]
        private double adjustedGNSSRotationXCorrection;
        /// <exclude />
        public double AdjustedGNSSRotationXCorrection {
            get {
                return adjustedGNSSRotationXCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationXCorrection = value;
            }
        }

        [DataMember(Name = "agnssrxcr")]
        private double adjustedGNSSRotationXCorrectionResidual;
        /// <exclude />
        public double AdjustedGNSSRotationXCorrectionResidual {
            get {
                return adjustedGNSSRotationXCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationXCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdagnssrxc")]
        private double standardDeviationAdjustedGNSSRotationXCorrection;
        /// <exclude />
        public double StandardDeviationAdjustedGNSSRotationXCorrection {
            get {
                return standardDeviationAdjustedGNSSRotationXCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationAdjustedGNSSRotationXCorrection = value;
            }
        }

        [DataMember(Name = "agnssryc")]
        private double adjustedGNSSRotationYCorrection;
        /// <exclude />
        public double AdjustedGNSSRotationYCorrection {
            get {
                return adjustedGNSSRotationYCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationYCorrection = value;
            }
        }

        [DataMember(Name = "agnssrycr")]
        private double adjustedGNSSRotationYCorrectionResidual;
        /// <exclude />
        public double AdjustedGNSSRotationYCorrectionResidual {
            get {
                return adjustedGNSSRotationYCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationYCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdagnssryc")]
        private double standardDeviationAdjustedGNSSRotationYCorrection;
        /// <exclude />
        public double StandardDeviationAdjustedGNSSRotationYCorrection {
            get {
                return standardDeviationAdjustedGNSSRotationYCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationAdjustedGNSSRotationYCorrection = value;
            }
        }

        [DataMember(Name = "agnssrzc")]
        private double adjustedGNSSRotationZCorrection;
        /// <exclude />
        public double AdjustedGNSSRotationZCorrection {
            get {
                return adjustedGNSSRotationZCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationZCorrection = value;
            }
        }

        [DataMember(Name = "agnssrzcr")]
        private double adjustedGNSSRotationZCorrectionResidual;
        /// <exclude />
        public double AdjustedGNSSRotationZCorrectionResidual {
            get {
                return adjustedGNSSRotationZCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSRotationZCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdagnssrzc")]
        private double standardDeviationAdjustedGNSSRotationZCorrection;
        /// <exclude />
        public double StandardDeviationAdjustedGNSSRotationZCorrection {
            get {
                return standardDeviationAdjustedGNSSRotationZCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationAdjustedGNSSRotationZCorrection = value;
            }
        }

        [DataMember(Name = "agnsssfc")]
        private double adjustedGNSSScaleFactorCorrection;
        /// <exclude />
        public double AdjustedGNSSScaleFactorCorrection {
            get {
                return adjustedGNSSScaleFactorCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSScaleFactorCorrection = value;
            }
        }

        [DataMember(Name = "agnsssfr")]
        private double adjustedGNSSScaleFactorCorrectionResidual;
        /// <exclude />
        public double AdjustedGNSSScaleFactorCorrectionResidual {
            get {
                return adjustedGNSSScaleFactorCorrectionResidual;
            }
            set {
                ThrowIfReadOnly();
                this.adjustedGNSSScaleFactorCorrectionResidual = value;
            }
        }

        [DataMember(Name = "sdagnsssfc")]
        private double standardDeviationAdjustedGNSSScaleFactorCorrection;
        /// <exclude />
        public double StandardDeviationAdjustedGNSSScaleFactorCorrection {
            get {
                return standardDeviationAdjustedGNSSScaleFactorCorrection;
            }
            set {
                ThrowIfReadOnly();
                this.standardDeviationAdjustedGNSSScaleFactorCorrection = value;
            }
        }

        [DataMember(Name = "LR")]
        private List<ILoopResult> loopResults;
        /// <exclude />
        public List<ILoopResult> LoopResults {
            get {
                return loopResults;
            }
            set {
                ThrowIfReadOnly();
                this.loopResults = value;
            }
        }

        [DataMember(Name = "PA")]
        private IPreAnalysisResult preAnalysis;
        /// <exclude />
        public IPreAnalysisResult PreAnalysis {
            get {
                return preAnalysis;
            }
            set {
                ThrowIfReadOnly();
                this.preAnalysis = value;
            }
        }

        /// <exclude />
        public bool Equals(AdjustmentKernelResult other) {
            return other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) {
            return Equals(obj as AdjustmentKernelResult);
        }

        /// <exclude />
        public bool Equals(IAdjustmentKernelResult other) {
            return AdjustmentKernelResultMetadata.AreEqual(this, other);
        }

        /// <exclude />
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <exclude />
        public AdjustmentKernelResult AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        /// <exclude />
        public AdjustmentKernelResult AsConstant() {
            MakeConstant();
            return this;
        }

        public AdjustmentKernelResult(AdjustmentKernelResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <exclude />
        public AdjustmentKernelResult CreateWritableClone() {
            return new AdjustmentKernelResult(this);
        }
    }
}
