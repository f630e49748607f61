using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Infrastructure;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    /// <summary>
    /// A view model representing <see cref="VerticalParabolicArcSegment"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalParabolicArcSegmentMetadata))] 
    public class VerticalParabolicArcSegmentViewModel : VerticalCurveSegmentViewModel, global::Alrinor.Sprout.Dom.Infrastructure.IVerticalParabolicArcSegment, global::System.IEquatable<Alrinor.Sprout.Dom.Infrastructure.IVerticalParabolicArcSegment>
    {
        #region Private fields
        private double k;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalParabolicArcSegmentViewModel"/> class.
        /// </summary>
        public VerticalParabolicArcSegmentViewModel(Alrinor.Sprout.Dom.Infrastructure.VerticalParabolicArcSegment boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalParabolicArcSegmentViewModel"/> class that is not bound to an underlying boxed object.
        /// </summary>
        protected VerticalParabolicArcSegmentViewModel()
        {
            k = double.NaN;
 
        }
        #endregion

        #region IVerticalParabolicArcSegment Implementation

        #region k
        ///<summary>
        /// Gets or sets the rate of change of slope. Positive for a concave upwards curve, negative for a concave downward curve.
        ///</summary>
        public double K
        {
            get
            {
                return k;
            }

            set
            {
                if (object.Equals(value, k))
                {
                    return;
                }

                k = value;
                RaisePropertyChangedEvent("K");
 
            }
        }
        #endregion
        #endregion
        #region IEquatable<IVerticalParabolicArcSegment> Implementation

        /// <summary>
        /// Compares two view models to determine if they are equivalent.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.IVerticalParabolicArcSegment other)
        {
            return VerticalParabolicArcSegmentMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
