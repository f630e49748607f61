namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications {
    using System;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using System.Linq.Expressions;
	
    /// <summary>
    /// View model for PointStakeoutResult
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PointStakeoutResultMetadata))]
    public class PointStakeoutResultViewModel : PointSurveyResultViewModel, IPointStakeoutResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IPointStakeoutResult>
    {
        #region Members
    
        private string referenceObject;
        private string designPointId;
        private IPosition designPosition;
        private double deltaNorthing;
        private double deltaEasting;
        private double deltaHeight;
        private double slopeDistance;
        private double verticalDistance;
        private double horizontalDistance;
        private double azimuth;
        private double differenceLength;
        private double differenceCross;
        private double heightOffset;
        private bool useDTMHeight;
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> cutFillViewModel;
        private Alrinor.Sprout.Dom.Stakeout.Applications.CutFillKind cutFill;
    
        #endregion
    
        #region Properties
    
        /// <summary>
        /// ReferenceObject
        /// </summary>
        public string ReferenceObject
        {
            get
            {
                return this.referenceObject;
            }
            set
            {
                if (!Object.Equals(value, this.referenceObject)) {
                    this.referenceObject = value;
                    RaisePropertyChangedEvent("ReferenceObject");
                }
            }
        }
    
        /// <summary>
        /// DesignPointId
        /// </summary>
        public string DesignPointId
        {
            get
            {
                return this.designPointId;
            }
            set
            {
                if (!Object.Equals(value, this.designPointId)) {
                    this.designPointId = value;
                    RaisePropertyChangedEvent("DesignPointId");
                }
            }
        }
    
        /// <summary>
        /// Design position referenced by this stakeout result.
        /// </summary>
        public IPosition DesignPosition
        {
            get
            {
                return this.designPosition;
            }
            set
            {
                if (!Object.ReferenceEquals(value, this.designPosition)) {
                    this.designPosition = value;
                    RaisePropertyChangedEvent("DesignPosition");
                }
            }
        }
    
        /// <summary>
        /// Delta Northing = Position - DesignPosition.
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return this.deltaNorthing;
            }
            set
            {
                if (!Object.Equals(value, this.deltaNorthing)) {
                    this.deltaNorthing = value;
                    RaisePropertyChangedEvent("DeltaNorthing");
                }
            }
        }
    
        /// <summary>
        /// Delta Easting = Position - DesignPosition.
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return this.deltaEasting;
            }
            set
            {
                if (!Object.Equals(value, this.deltaEasting)) {
                    this.deltaEasting = value;
                    RaisePropertyChangedEvent("DeltaEasting");
                }
            }
        }
    
        /// <summary>
        /// Delta height = Position - DesignPosition.
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                return this.deltaHeight;
            }
            set
            {
                if (!object.Equals(value, this.deltaHeight)) {
                    this.deltaHeight = value;
                    RaisePropertyChangedEvent("DeltaHeight");
                }
            }
        }
    
        /// <summary>
        /// Slope distance between Position and DesignPosition.
        /// </summary>
        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }
            set
            {
                if (!Object.Equals(value, this.slopeDistance)) {
                    this.slopeDistance = value;
                    RaisePropertyChangedEvent("SlopeDistance");
                }
            }
        }
    
        /// <summary>
        /// Vertical distance between Position and DesignPosition.
        /// </summary>
        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }
            set
            {
                if (!Object.Equals(value, this.verticalDistance)) {
                    this.verticalDistance = value;
                    RaisePropertyChangedEvent("VerticalDistance");
                }
            }
        }
    
        /// <summary>
        /// Horizontal distance between Position and DesignPosition.
        /// </summary>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }
            set
            {
                if (!Object.Equals(value, this.horizontalDistance)) {
                    this.horizontalDistance = value;
                    RaisePropertyChangedEvent("HorizontalDistance");
                }
            }
        }
    
        /// <summary>
        /// Azimuth of current position that it can go to design point.
        /// </summary>
        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }
            set
            {
                if (!Object.Equals(value, this.azimuth)) {
                    this.azimuth = value;
                    RaisePropertyChangedEvent("Azimuth");
                }
            }
        }
    
        public double DifferenceLength
        {
            get
            {
                return this.differenceLength;
            }
            set
            {
                if (!Object.Equals(value, this.differenceLength)) {
                    this.differenceLength = value;
                    RaisePropertyChangedEvent("DifferenceLength");
                }
            }
        }
    
        public double DifferenceCross
        {
            get
            {
                return this.differenceCross;
            }
            set
            {
                if (!object.Equals(value, this.differenceCross)) {
                    this.differenceCross = value;
                    RaisePropertyChangedEvent("DifferenceCross");
                }
            }
        }
    
        public double HeightOffset
        {
            get
            {
                return this.heightOffset;
            }
            set
            {
                if (!Object.Equals(value, this.heightOffset)) {
                    this.heightOffset = value;
                    RaisePropertyChangedEvent("HeightOffset");
                }
            }
        }
    
        /// <summary>
        /// Indicator whether to apply DTM standard elevation to north / south / east / west values for surveying results.
        /// </summary>
        public bool UseDTMHeight
        {
            get
            {
                return this.useDTMHeight;
            }
            set
            {
                if (!Object.Equals(value, this.useDTMHeight)) {
                    this.useDTMHeight = value;
                    RaisePropertyChangedEvent("UseDTMHeight");
                }
            }
        }
    
        /// <summary>
        /// View model of the cut/fill type.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CutFillViewModel
        {
            get
            {
                return this.cutFillViewModel.Value;
            }
        }
    
        /// <summary>
        /// Cut/fill type.
        /// </summary>
        public Alrinor.Sprout.Dom.Stakeout.Applications.CutFillKind CutFill
        {
            get
            {
                return this.cutFill;
            }
            set
            {
                if (!Object.Equals(value, this.cutFill)) {
                    this.cutFill = value;
                    RaisePropertyChangedEvent("CutFill");
                    if (this.cutFillViewModel.IsValueCreated) {
                        this.cutFillViewModel.Value.Value = this.cutFill;
                    }
                }
            }
        }

        #endregion
        
        #region Constructors
    
        /// <summary>
        /// Create a new view model from a domain object.
        /// </summary>
        /// <param name="boxedObject">Domain object to be wrapped</param>
        /// <exception cref="ArgumentNullException">boxedObject is null.</exception>
        public PointStakeoutResultViewModel(PointStakeoutResult boxedObject) 
            : this()
        {
            if (boxedObject == null) {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected PointStakeoutResultViewModel()
        {
            this.referenceObject = string.Empty;
            this.deltaNorthing = double.NaN;
            this.deltaEasting = double.NaN;
            this.deltaHeight = double.NaN;
            this.slopeDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
            this.differenceLength = double.NaN;
            this.differenceCross = double.NaN;
            this.heightOffset = double.NaN;
            this.cutFillViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(CreateCutFillViewModel);
        }
            
        #endregion
        
        #region methods
        public bool Equals(IPointStakeoutResult other) 
        {
            return PointStakeoutResultMetadata.AreEqual(this, other);
        }
        private void UpdateCutFill(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.cutFill = (CutFillKind)this.cutFillViewModel.Value.Value;
            RaisePropertyChangedEvent("CutFill");
        }
        private EnumViewModel CreateCutFillViewModel()
        {
            var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.CutFillKind), this.cutFill);
            result.PropertyChanged += UpdateCutFill;
            return result;
        }
        #endregion
    }
}
