namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model.Windows;
    
    /// <summary>
    /// View model for the domain object <see cref="IVerticalArcSegment"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalArcSegmentMetadata))]
    public class VerticalArcSegmentViewModel : VerticalCurveSegmentViewModel, IVerticalArcSegment, IVerticalCurveSegment, IMetadataProvider, IEquatable<IVerticalCurveSegment>, IEquatable<IVerticalArcSegment>
    {
        private double radius;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalArcSegmentViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// <see cref="IVerticalArcSegment"/> to box in a view model.
        /// </param>
        public VerticalArcSegmentViewModel(VerticalArcSegment boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new ArgumentNullException("boxedObject");
            }
            base.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalArcSegmentViewModel"/> class.
        /// </summary>
        protected VerticalArcSegmentViewModel()
        {
            this.radius = System.Double.NaN;
        }
        
        /// <summary>
        /// Implementation of <see cref="IVerticalArcSegment.Radius"/>.
        /// </summary>
        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                if ((object.Equals(value, this.radius) != true))
                {
                    this.radius = value;
                    this.RaisePropertyChangedEvent("Radius");
                }
            }
        }
        
        /// <inheritdoc/>
        public bool Equals(IVerticalArcSegment other)
        {
            return VerticalArcSegmentMetadata.AreEqual(this, other);
        }
    }
}
