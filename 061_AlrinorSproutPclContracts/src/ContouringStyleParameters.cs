using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// Style values for drawn contour lines, kept apart for minor and major contours. Every value
    /// is nullable, so an unset value stays distinct from zero or from a default colour.
    /// </summary>
    public sealed class ContouringStyleParameters
    {
        #region Private Members

        /// <summary>
        /// A null thickness means no thickness was chosen. Nothing in this class checks the range
        /// of any value.
        /// </summary>
        private int? _minorThickness;

        private int? _majorThickness;

        /// <summary>
        /// Stroke patterns are stored as plain integers. No mapping to named patterns is made here.
        /// </summary>
        private int? _minorStrokePattern;

        private int? _majorStrokePattern;

        /// <summary>
        /// Color is nullable so that a missing colour is not confused with the zero value of the
        /// struct.
        /// </summary>
        private Color? _minorColor;

        private Color? _majorColor;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the thickness of the minor segments of the contour
        /// </summary>
        /// <value>The thickness of the minor segment of the contour.</value>
        public int? MinorThickness
        {
            get { return _minorThickness; }
            set { _minorThickness = value; }
        }

        /// <summary>
        /// Gets or sets the The thickness of the major segments of the contour
        /// </summary>
        /// <value>The thickness of the major segment of the contour.</value>
        public int? MajorThickness
        {
            get { return _majorThickness; }
            set { _majorThickness = value; }
        }

        /// <summary>
        /// Gets the the pattern of the minor segments
        /// </summary>
        /// <value>The pattern of the minor segment.</value>
        public int? MinorStrokePattern
        {
            get { return _minorStrokePattern; }
            set { _minorStrokePattern = value; }
        }

        /// <summary>
        /// Gets the the pattern of the major segments
        /// </summary>
        /// <value>The pattern of the major segment.</value>
        public int? MajorStrokePattern
        {
            get { return _majorStrokePattern; }
            set { _majorStrokePattern = value; }
        }

        /// <summary>
        /// Gets or sets the The color of the minor segments of the  contour
        /// </summary>
        /// <value>The color of the minor segment of the contour.</value>
        public Color? MinorColor
        {
            get { return _minorColor; }
            set { _minorColor = value; }
        }

        /// <summary>
        /// Gets or sets the The color of the major segments of the  contour
        /// </summary>
        /// <value>The color of the major segment of the contour.</value>
        public Color? MajorColor
        {
            get { return _majorColor; }
            set { _majorColor = value; }
        }

        #endregion Public Properties
    }
}
