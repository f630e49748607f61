namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Cogo;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(CogoForwardIntersectionResultMetadata))]
    public class CogoForwardIntersectionResultViewModel : CogoPointResultViewModel, ICogoForwardIntersectionResult
    {
        private double[] azimuthResiduals;
        private double[] heightResiduals;
        public CogoForwardIntersectionResultViewModel(CogoForwardIntersectionResult boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected CogoForwardIntersectionResultViewModel()
        {
        }
        
        public double[] AzimuthResiduals
        {
            get
            {
                return this.azimuthResiduals;
            }
            set
            {
                if ((object.Equals(value, this.azimuthResiduals) == false))
                {
                    this.azimuthResiduals = value;
                    this.RaisePropertyChangedEvent("AzimuthResiduals");
                }
            }
        }
        
        public double[] HeightResiduals
        {
            get
            {
                return this.heightResiduals;
            }
            set
            {
                if ((object.Equals(value, this.heightResiduals) == false))
                {
                    this.heightResiduals = value;
                    this.RaisePropertyChangedEvent("HeightResiduals");
                }
            }
        }
        
        public bool Equals(ICogoForwardIntersectionResult other)
        {
            return CogoForwardIntersectionResultMetadata.AreEqual(this, other);
        }
    }
}
