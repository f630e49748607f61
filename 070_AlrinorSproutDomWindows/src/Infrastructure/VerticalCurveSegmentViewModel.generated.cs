using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Infrastructure;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    /// <summary>
    /// A view model representing <see cref="VerticalCurveSegment"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(VerticalCurveSegmentMetadata))] 
    public abstract class VerticalCurveSegmentViewModel : global::Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Infrastructure.IVerticalCurveSegment, global::System.IEquatable<Alrinor.Sprout.Dom.Infrastructure.IVerticalCurveSegment>
    {
        #region Private fields

        private double startDistanceAlong;
        private double startHeight;
        private double startGradient;
        private double horizontalLength;
 
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalCurveSegmentViewModel"/> class.
        /// </summary>
        protected VerticalCurveSegmentViewModel()
        {
            startDistanceAlong = double.NaN;
            startHeight = double.NaN;
            startGradient = double.NaN;
            horizontalLength = double.NaN;
 
        }
        #endregion

        #region IVerticalCurveSegment Implementation

        #region startDistanceAlong
        ///<summary>
        /// Gets or sets the distance the start of this segment is along the vertical profile.
        ///</summary>
        public double StartDistanceAlong
        {
            get
            {
                return startDistanceAlong;
            }

            set
            {
                if (object.Equals(value, startDistanceAlong))
                {
                    return;
                }

                startDistanceAlong = value;
                RaisePropertyChangedEvent("StartDistanceAlong");
            }
        }
        #endregion

        #region startHeight
        ///<summary>
        /// Gets and sets the height above datum at the start of this segment.
        ///</summary>
        public double StartHeight
        {
            get
            {
                return startHeight;
            }

            set
            {
                if (object.Equals(value, startHeight))
                {
                    return;
                }

                startHeight = value;
                RaisePropertyChangedEvent("StartHeight");
            }
        }
        #endregion

        #region startGradient
        ///<summary>
        /// Gets or sets the gradient at the start of this segment.
        ///</summary>
        public double StartGradient
        {
            get
            {
                return startGradient;
            }

            set
            {
                if (object.Equals(value, startGradient))
                {
                    return;
                }

                startGradient = value;
                RaisePropertyChangedEvent("StartGradient");
 
            }
        }
        #endregion

        #region horizontalLength
        ///<summary>
        /// Gets or sets the horizontal length of this segment. When using this value with:
        /// <see cref="IVerticalCurveSegment.StartDistanceAlong">StartDistanceAlong</see> it should produce the horizontal distance to the next segment in the vertical profile.
        ///</summary>
        public double HorizontalLength
        {
            get
            {
                return horizontalLength;
            }

            set
            {
                if (object.Equals(value, horizontalLength))
                {
                    return;
                }

                horizontalLength = value;
                RaisePropertyChangedEvent("HorizontalLength");
 
            }
        }
        #endregion
        #endregion
        #region IEquatable<IVerticalCurveSegment> Implementation

        /// <summary>
        /// Compares two view models to determine if they are equivalent.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.IVerticalCurveSegment other)
        {
            return VerticalCurveSegmentMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
