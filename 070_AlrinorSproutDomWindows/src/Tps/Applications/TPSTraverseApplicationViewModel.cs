namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    #region

    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Dom.Windows.Properties;
    using System.ComponentModel;
    using Alrinor.Sprout.Model.Windows;
    
    #endregion
    
    [MetadataType(typeof(TPSTraverseApplicationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class TPSTraverseApplicationViewModel: ApplicationEntityViewModel, IValidationRuleProvider, ITPSTraverseApplication
    {
        #region declarations

        #region fields
        
        private ITPSTraverseSetup currentSetup;
        
        private string traverseId;

        private string description;

        private string @operator;

        private double totalDistance = double.NaN;

        private bool useStartAzimuth;

        private double startAzimuth = double.NaN;

        private bool useEndAzimuth;

        private double endAzimuth = double.NaN;

        private double appliedHorizontalDistanceScale = 1.0;

        private ITPSTraverseParameter parameter;

        private ITPSTraverseResult result;

        private List<ITPSTraverseSetup> traverseSetups = new List<ITPSTraverseSetup>();

        private IAdjustedTPSTraverseResult adjustedResult;

        #endregion

        #region accessors - readonly

        public double Accuracy1DTolerance
        {
            get
            {
                return Parameter != null && Parameter.UseHeightToleranceChecks
                    ? 1.0 / Parameter.MinAccuracy1D
                    : double.NaN;
            }
        }

        public double Accuracy2DTolerance
        {
            get
            {
                return Parameter != null && Parameter.UsePositionToleranceChecks
                    ? 1.0 / Parameter.MinAccuracy2D
                    : double.NaN;
            }
        }

        public double AngleErrorTolerance
        {
            get
            {
                return Parameter != null && Parameter.UsePositionToleranceChecks
                    ? Parameter.MaxAngleError
                    : double.NaN;
            }
        }

        public ITPSTraverseSetup CurrentSetup
        {
            get
            {
                return currentSetup ?? (currentSetup = traverseSetups.FirstOrDefault());
            }
            set
            {
                if (currentSetup == value)
                {
                    return;
                }

                currentSetup = value;
                RaisePropertyChangedEvent(nameof(CurrentSetup));    
            }            
        }

        public double DistanceErrorTolerance
        {
            get
            {
                return Parameter != null && Parameter.UsePositionToleranceChecks
                    ? Parameter.MaxDistanceError
                    : double.NaN;
            }
        }

        public string EndStationId
        {
            get
            {
                var lastSetup = traverseSetups.LastOrDefault();

                var pointId = lastSetup != null
                    ? lastSetup.InstrumentSetup.PointId()
                    : null;

                return string.IsNullOrEmpty(pointId)
                    ? null
                    : pointId;
            }
        }

        public double HeightErrorTolerance
        {
            get
            {
                return Parameter != null && Parameter.UseHeightToleranceChecks
                    ? Parameter.MaxHeightError
                    : double.NaN;
            }
        }

        public bool IsAccuracy1DOutOfTolerance
        {
            get
            {        
                return !(Result == null || Double.IsNaN(Result.Accuracy1D) || Double.IsNaN(Accuracy1DTolerance) || Double.IsInfinity(Accuracy1DTolerance)) 
                                ? Math.Abs(Result.Accuracy1D) > Accuracy1DTolerance
                                : false;
            }
        }

        public bool IsAccuracy2DOutOfTolerance
        {
            get
            {        
                return !(Result == null || Double.IsNaN(Result.Accuracy2D) || Double.IsNaN(Accuracy2DTolerance) || Double.IsInfinity(Accuracy2DTolerance))
                                ? Math.Abs(Result.Accuracy2D) > Accuracy2DTolerance
                                : false;
            }
        }

        public string StartStationId
        {
            get
            {
                var firstSetup = traverseSetups.FirstOrDefault();

                var pointId = firstSetup != null
                           ? firstSetup.InstrumentSetup.PointId()
                           : null;

                return string.IsNullOrEmpty(pointId)
                           ? null
                           : pointId;
            }
        }

        #endregion

        #endregion

        #region interface implementation of IValidationRuleProvider

        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => TraverseId, ValidateName);
        }

        private string ValidateName()
        {            
            if (string.IsNullOrEmpty(TraverseId))
            {
                return Resources.FeatureEntityViewModel_Name_Must_Not_Be_Empty;
            }     

            return string.Empty;
        }

        #endregion

        #region constructors and destructor

        protected TPSTraverseApplicationViewModel()
            : base()
        {

        }

        public TPSTraverseApplicationViewModel(TPSTraverseApplication boxedObject)
            : this() 
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        #endregion

        #region accessors

        #region TraverseId

        public string TraverseId
        {
            get { return traverseId; }
            set
            {
                if (Equals(value, traverseId))
                {
                    return;
                }

                traverseId = value;
                RaisePropertyChangedEvent("TraverseId");
            }
        }

        #endregion

        #region Description

        public string Description
        {
            get { return description; }
            set
            {
                if (Equals(value, description))
                {
                    return;
                }

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        #endregion

        #region Operator

        public string Operator
        {
            get { return @operator; }
            set
            {
                if (Equals(value, @operator))
                {
                    return;
                }

                @operator = value;
                RaisePropertyChangedEvent("Operator");
            }
        }

        #endregion

        #region TotalDistance

        public double TotalDistance
        {
            get { return totalDistance; }
            set
            {
                if (Equals(value, totalDistance))
                {
                    return;
                }

                totalDistance = value;
                RaisePropertyChangedEvent("TotalDistance");
            }
        }

        #endregion

        #region UseStartAzimuth

        public bool UseStartAzimuth
        {
            get { return useStartAzimuth; }
            set
            {
                if (Equals(value, useStartAzimuth))
                {
                    return;
                }

                useStartAzimuth = value;
                RaisePropertyChangedEvent("UseStartAzimuth");
            }
        }

        #endregion

        #region StartAzimuth

        public double StartAzimuth
        {
            get { return startAzimuth; }
            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0, Math.PI * 2);

                if (Equals(value, startAzimuth))
                {
                    return;
                }

                startAzimuth = value;
                RaisePropertyChangedEvent("StartAzimuth");
            }
        }

        #endregion

        #region UseEndAzimuth

        public bool UseEndAzimuth
        {
            get { return useEndAzimuth; }
            set
            {
                if (Equals(value, useEndAzimuth))
                {
                    return;
                }

                useEndAzimuth = value;
                RaisePropertyChangedEvent("UseEndAzimuth");
            }
        }

        #endregion

        #region EndAzimuth

        public double EndAzimuth
        {
            get { return endAzimuth; }
            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0, Math.PI * 2);

                if (Equals(value, endAzimuth))
                {
                    return;
                }

                endAzimuth = value;
                RaisePropertyChangedEvent("EndAzimuth");
            }
        }

        #endregion

        #region AppliedHorizontalDistanceScale

        public double AppliedHorizontalDistanceScale
        {
            get { return appliedHorizontalDistanceScale; }
            set
            {
                if (Equals(value, appliedHorizontalDistanceScale))
                {
                    return;
                }

                appliedHorizontalDistanceScale = value;
                RaisePropertyChangedEvent("AppliedHorizontalDistanceScale");
            }
        }

        #endregion

        #region Parameter

        public ITPSTraverseParameter Parameter
        {
            get { return parameter; }
            set
            {
                if (value == parameter)
                {
                    return;
                }

                parameter = value;
                RaisePropertyChangedEvent("Parameter");
            }
        }

        #endregion

        #region Result

        public ITPSTraverseResult Result
        {
            get { return result; }
            set
            {
                if (value == result)
                {
                    return;
                }

                result = value;
                RaisePropertyChangedEvent("Result");
            }
        }

        #endregion

        #region TraverseSetups

        public List<ITPSTraverseSetup> TraverseSetups
        {
            get { return traverseSetups; }
            private set
            {
                if (Equals(value, traverseSetups))
                {
                    return;
                }

                traverseSetups = value;
                RaisePropertyChangedEvent("TraverseSetups");
            }
        }

        #endregion

        #region AdjustedResult

        public IAdjustedTPSTraverseResult AdjustedResult
        {
            get { return adjustedResult; }
            set
            {
                if (value == adjustedResult)
                {
                    return;
                }

                adjustedResult = value;
                RaisePropertyChangedEvent("AdjustedResult");
            }
        }

        #endregion

        #region equality

        public bool Equals(ITPSTraverseApplication other)
        {
            return TPSTraverseApplicationMetadata.AreEqual(this, other);
        }

        #endregion

        #endregion
    }
}
