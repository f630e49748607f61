using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// Options for generating contour lines. Unlike the style settings these are not nullable, so
    /// an unset value reads as zero, false or the first enum member. No property checks its range
    /// or the order of its bounds.
    /// </summary>
    public sealed class ContouringParameters
    {
        #region Private Members

        /// <summary>
        /// A false value means MinEdgeLength is stored but is only meant to be used when this flag
        /// is set.
        /// </summary>
        private bool _applyMinEdgeLength;

        /// <summary>
        /// This counts how many minor lines pass between major lines. A zero value is not guarded
        /// against.
        /// </summary>
        private int _majorFrequency;

        /// <summary>
        /// MaxEdgeLength and MinEdgeLength are set on their own, so nothing here stops the minimum
        /// from exceeding the maximum.
        /// </summary>
        private double _maxEdgeLength;

        private double _minEdgeLength;

        private int _minNumberOfPoints;

        /// <summary>
        /// This is the height step between minor contours. For example, an interval of 0.5 with
        /// MajorFrequency 5 gives one major line every 2.5 units.
        /// </summary>
        private double _minorInterval;

        /// <summary>
        /// The intensity is stored without any bounds. Its effect depends on SmoothingKind.
        /// </summary>
        private int _smoothingIntensity;

        private ContourSmoothingKind _smoothingKind;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the value whether to apply the minimum edge length.
        /// </summary>
        /// <value>The apply mininum edge length.</value>
        public bool ApplyMinEdgeLength
        {
            get
            {
                return _applyMinEdgeLength;
            }
            set
            {
                _applyMinEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the major frequency determining how often a major segment will appear in the contoured line.
        /// </summary>
        /// <value>The major frequency.</value>
        public int MajorFrequency
        {
            get
            {
                return _majorFrequency;
            }
            set
            {
                _majorFrequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum edge length.
        /// </summary>
        /// <value>The max edge length.</value>
        public double MaxEdgeLength
        {
            get
            {
                return _maxEdgeLength;
            }
            set
            {
                _maxEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum edge length.
        /// </summary>
        /// <value>The min edge length.</value>
        public double MinEdgeLength
        {
            get
            {
                return _minEdgeLength;
            }
            set
            {
                _minEdgeLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the min number of points.
        /// </summary>
        /// <value>The min number of points.</value>
        public int MinNumberOfPoints
        {
            get
            {
                return _minNumberOfPoints;
            }
            set
            {
                _minNumberOfPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the minor interval to use for gating the contour segments.
        /// </summary>
        /// <value>The minor interval.</value>
        public double MinorInterval
        {
            get
            {
                return _minorInterval;
            }
            set
            {
                _minorInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets the intensity of the smoothing to apply on the contouring line.
        /// </summary>
        /// <value>The smoothing intensity.</value>
        public int SmoothingIntensity
        {
            get
            {
                return _smoothingIntensity;
            }
            set
            {
                _smoothingIntensity = value;
            }
        }

        /// <summary>
        /// Gets or sets the smoothing kind.
        /// </summary>
        /// <value>The smoothing kind.</value>
        public ContourSmoothingKind SmoothingKind
        {
            get
            {
                return _smoothingKind;
            }
            set
            {
                _smoothingKind = value;
            }
        }

        #endregion Public Properties
    }
}
