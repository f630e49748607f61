#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Windows.Level.Applications
{
    using Geometry;

    using ComponentModel.ViewModels;

    using Dom.Level;
    using Dom.Level.Applications;

    using Model.Windows;

    using System;
    using System.ComponentModel;


    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;

    using ComponentModel;

    [Alrinor.Sprout.Model.MetadataType(typeof(LevelLineParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LevelLineParameterViewModel : SproutDomainViewModel, ILevelLineParameter
    {
        public LevelLineParameterViewModel(LevelLineParameter boxedObject)
            :
                this()
        {
            if (null == boxedObject)
                throw new ArgumentNullException("boxedObject");

            base.BoxedObject = boxedObject;
        }

    protected LevelLineParameterViewModel()
        {
            this.balanceMethodViewModel = new Lazy<EnumViewModel>(this.CreateBalanceMethodViewModel);
						
	    }


	    public EnumViewModel BalanceMethodViewModel 
        { 
            get 
            { 
                return this.balanceMethodViewModel.Value; 
            } 
        }
        public  LevelLineBalanceMethod BalanceMethod
        { 
            get
            {
                return this.balanceMethod;
            } 
            set
            {
                this.balanceMethod = value;
                this.RaisePropertyChangedEvent("BalanceMethod"); 
                
                if (this.balanceMethodViewModel.IsValueCreated) 
                    this.balanceMethodViewModel.Value.Value = this.balanceMethod;
            } 
        }
        
        public  double MaxLevelLineTolerance
        { 
            get
            {
                return this.maxLevelLineTolerance;
            } 
            set
            {
                if (!object.Equals(value, this.maxLevelLineTolerance))
                {
            this.maxLevelLineTolerance = value;
                this.RaisePropertyChangedEvent("MaxLevelLineTolerance"); 
                }
            } 
        }
        
        public  double MaxLevelLineToleranceParameterA
        { 
            get
            {
                return this.maxLevelLineToleranceParameterA;
            } 
            set
            {
                if (!object.Equals(value, this.maxLevelLineToleranceParameterA))
                {
            this.maxLevelLineToleranceParameterA = value;
                this.RaisePropertyChangedEvent("MaxLevelLineToleranceParameterA"); 
                }
            } 
        }
        
        public  double MaxLevelLineToleranceParameterB
        { 
            get
            {
                return this.maxLevelLineToleranceParameterB;
            } 
            set
            {
                if (!object.Equals(value, this.maxLevelLineToleranceParameterB))
                {
            this.maxLevelLineToleranceParameterB = value;
                this.RaisePropertyChangedEvent("MaxLevelLineToleranceParameterB"); 
                }
            } 
        }
        
        public  bool UseLevelLineTolerance
        { 
            get
            {
                return this.useLevelLineTolerance;
            } 
            set
            {
                if (!object.Equals(value, this.useLevelLineTolerance))
                {
            this.useLevelLineTolerance = value;
                this.RaisePropertyChangedEvent("UseLevelLineTolerance"); 
                }
            } 
        }
        
        public  double MaxHeightError
        { 
            get
            {
                return this.maxHeightError;
            } 
            set
            {
                if (!object.Equals(value, this.maxHeightError))
                {
            this.maxHeightError = value;
                this.RaisePropertyChangedEvent("MaxHeightError"); 
                }
            } 
        }
        
        public  bool UseHeightError
        { 
            get
            {
                return this.useHeightError;
            } 
            set
            {
                if (!object.Equals(value, this.useHeightError))
                {
            this.useHeightError = value;
                this.RaisePropertyChangedEvent("UseHeightError"); 
                }
            } 
        }
        
        public  double MaxDistanceBalance
        { 
            get
            {
                return this.maxDistanceBalance;
            } 
            set
            {
                if (!object.Equals(value, this.maxDistanceBalance))
                {
            this.maxDistanceBalance = value;
                this.RaisePropertyChangedEvent("MaxDistanceBalance"); 
                }
            } 
        }
        
        public  bool UseDistanceBalance
        { 
            get
            {
                return this.useDistanceBalance;
            } 
            set
            {
                if (!object.Equals(value, this.useDistanceBalance))
                {
            this.useDistanceBalance = value;
                this.RaisePropertyChangedEvent("UseDistanceBalance"); 
                }
            } 
        }
        
        public  double MaxDoubleObservationDifference
        { 
            get
            {
                return this.maxDoubleObservationDifference;
            } 
            set
            {
                if (!object.Equals(value, this.maxDoubleObservationDifference))
                {
            this.maxDoubleObservationDifference = value;
                this.RaisePropertyChangedEvent("MaxDoubleObservationDifference"); 
                }
            } 
        }
        
        public  bool UseDoubleObservationDifference
        { 
            get
            {
                return this.useDoubleObservationDifference;
            } 
            set
            {
                if (!object.Equals(value, this.useDoubleObservationDifference))
                {
            this.useDoubleObservationDifference = value;
                this.RaisePropertyChangedEvent("UseDoubleObservationDifference"); 
                }
            } 
        }
        
        public  double MaxStationDifference
        { 
            get
            {
                return this.maxStationDifference;
            } 
            set
            {
                if (!object.Equals(value, this.maxStationDifference))
                {
            this.maxStationDifference = value;
                this.RaisePropertyChangedEvent("MaxStationDifference"); 
                }
            } 
        }
        
        public  bool UseStationDifference
        { 
            get
            {
                return this.useStationDifference;
            } 
            set
            {
                if (!object.Equals(value, this.useStationDifference))
                {
            this.useStationDifference = value;
                this.RaisePropertyChangedEvent("UseStationDifference"); 
                }
            } 
        }
        
        public  double MaxSightDistance
        { 
            get
            {
                return this.maxSightDistance;
            } 
            set
            {
                if (!object.Equals(value, this.maxSightDistance))
                {
            this.maxSightDistance = value;
                this.RaisePropertyChangedEvent("MaxSightDistance"); 
                }
            } 
        }
        
        public  bool UseSightDistance
        { 
            get
            {
                return this.useSightDistance;
            } 
            set
            {
                if (!object.Equals(value, this.useSightDistance))
                {
            this.useSightDistance = value;
                this.RaisePropertyChangedEvent("UseSightDistance"); 
                }
            } 
        }
        
        public  double MinGroundClearance
        { 
            get
            {
                return this.minGroundClearance;
            } 
            set
            {
                if (!object.Equals(value, this.minGroundClearance))
                {
            this.minGroundClearance = value;
                this.RaisePropertyChangedEvent("MinGroundClearance"); 
                }
            } 
        }
        
        public  bool UseGroundClearance
        { 
            get
            {
                return this.useGroundClearance;
            } 
            set
            {
                if (!object.Equals(value, this.useGroundClearance))
                {
            this.useGroundClearance = value;
                this.RaisePropertyChangedEvent("UseGroundClearance"); 
                }
            } 
        }
        
        public  double MaxStakeoutDifference
        { 
            get
            {
                return this.maxStakeoutDifference;
            } 
            set
            {
                if (!object.Equals(value, this.maxStakeoutDifference))
                {
            this.maxStakeoutDifference = value;
                this.RaisePropertyChangedEvent("MaxStakeoutDifference"); 
                }
            } 
        }
        
        public  bool UseStakeoutDifference
        { 
            get
            {
                return this.useStakeoutDifference;
            } 
            set
            {
                if (!object.Equals(value, this.useStakeoutDifference))
                {
            this.useStakeoutDifference = value;
                this.RaisePropertyChangedEvent("UseStakeoutDifference"); 
                }
            } 
        }
        
        public  double MaxHeightSpread
        { 
            get
            {
                return this.maxHeightSpread;
            } 
            set
            {
                if (!object.Equals(value, this.maxHeightSpread))
                {
            this.maxHeightSpread = value;
                this.RaisePropertyChangedEvent("MaxHeightSpread"); 
                }
            } 
        }
        
        public  bool UseHeightSpread
        { 
            get
            {
                return this.useHeightSpread;
            } 
            set
            {
                if (!object.Equals(value, this.useHeightSpread))
                {
            this.useHeightSpread = value;
                this.RaisePropertyChangedEvent("UseHeightSpread"); 
                }
            } 
        }
        
        public  double MaxFixedHeightDifference
        { 
            get
            {
                return this.maxFixedHeightDifference;
            } 
            set
            {
                if (!object.Equals(value, this.maxFixedHeightDifference))
                {
            this.maxFixedHeightDifference = value;
                this.RaisePropertyChangedEvent("MaxFixedHeightDifference"); 
                }
            } 
        }
        
        public  bool UseFixedHeightDifference
        { 
            get
            {
                return this.useFixedHeightDifference;
            } 
            set
            {
                if (!object.Equals(value, this.useFixedHeightDifference))
                {
            this.useFixedHeightDifference = value;
                this.RaisePropertyChangedEvent("UseFixedHeightDifference"); 
                }
            } 
        }
        
        public  ILevelStaffCorrection LevelStaffCorrection
        { 
            get
            {
                return this.levelStaffCorrection;
            } 
            set
            {
                if (value != this.levelStaffCorrection)
                {
            this.levelStaffCorrection = value;
                this.RaisePropertyChangedEvent("LevelStaffCorrection"); 
                }
            } 
        }
        
        public  bool UseLevelStaffCorrection
        { 
            get
            {
                return this.useLevelStaffCorrection;
            } 
            set
            {
                if (!object.Equals(value, this.useLevelStaffCorrection))
                {
            this.useLevelStaffCorrection = value;
                this.RaisePropertyChangedEvent("UseLevelStaffCorrection"); 
                }
            } 
        }
	
		public bool Equals(ILevelLineParameter other)
        {
            return LevelLineParameterMetadata.AreEqual(this, other);
        }

        private void UpdateBalanceMethod(object sender, PropertyChangedEventArgs e) 
        {
            this.balanceMethod = (LevelLineBalanceMethod)this.balanceMethodViewModel.Value.Value;
            this.RaisePropertyChangedEvent("BalanceMethod");
        }

        private EnumViewModel CreateBalanceMethodViewModel() 
        {
            var viewModel = new EnumViewModel(typeof(LevelLineBalanceMethod), this.balanceMethod);
            viewModel.PropertyChanged += this.UpdateBalanceMethod;
            return viewModel;
        }
        
	#region Fields

        private Lazy<EnumViewModel> balanceMethodViewModel;

        private LevelLineBalanceMethod balanceMethod;
        private  double maxLevelLineTolerance = double.NaN;
        private  double maxLevelLineToleranceParameterA = double.NaN;
        private  double maxLevelLineToleranceParameterB = double.NaN;
        private  bool useLevelLineTolerance;
        private  double maxHeightError = double.NaN;
        private  bool useHeightError;
        private  double maxDistanceBalance = double.NaN;
        private  bool useDistanceBalance;
        private  double maxDoubleObservationDifference = double.NaN;
        private  bool useDoubleObservationDifference;
        private  double maxStationDifference = double.NaN;
        private  bool useStationDifference;
        private  double maxSightDistance = double.NaN;
        private  bool useSightDistance;
        private  double minGroundClearance = double.NaN;
        private  bool useGroundClearance;
        private  double maxStakeoutDifference = double.NaN;
        private  bool useStakeoutDifference;
        private  double maxHeightSpread = double.NaN;
        private  bool useHeightSpread;
        private  double maxFixedHeightDifference = double.NaN;
        private  bool useFixedHeightDifference;
        private  ILevelStaffCorrection levelStaffCorrection;
        private  bool useLevelStaffCorrection;
        #endregion
    }
}
