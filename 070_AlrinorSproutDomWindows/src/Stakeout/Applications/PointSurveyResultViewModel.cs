namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications {
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
	
    /// <summary>
    /// View model for PointSurveyResult
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PointSurveyResultMetadata))]
    public class PointSurveyResultViewModel : StakeoutResultViewModel, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>
    {
        #region Members
    
        private ITechnicalPoint technicalPoint;
    
        #endregion
    
        #region Properties
    
        /// <summary>
        /// The technical point used for evaluating the position of the  point survey result.
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return this.technicalPoint;
            }
            set
            {
                if (!Object.ReferenceEquals(value, this.technicalPoint)) {
                    this.technicalPoint = value;
                    RaisePropertyChangedEvent("TechnicalPoint");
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
        public PointSurveyResultViewModel(PointSurveyResult boxedObject) 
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
        protected PointSurveyResultViewModel()
        { }
            
        #endregion
        
        #region methods
        public bool Equals(IPointSurveyResult other) 
        {
            return PointSurveyResultMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
