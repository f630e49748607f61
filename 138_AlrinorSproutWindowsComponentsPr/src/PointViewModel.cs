using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Viewmodel encapsulating the point and offering the interface to edit all elements in the property viewer
    /// </summary>
    internal sealed class PointViewModel
    {
        /// ****************
        /// Public Methods *
        /// ****************
        #region Public Methods

        /// <summary>
        /// Creates a new instance of our view model containing the point and the extended property grid elements for the point
        /// </summary>
        /// <param name="point"></param>
        public PointViewModel(IPoint3 point)
        {
            // The point is kept as given; the extended coordinate object is built only on first
            // read of Extended, so it snapshots Y, X and Z at that moment and later changes to the
            // point are not reflected there.
            Point = point;
        }

        #endregion Public Methods


        /// *********************
        /// Public Properties *
        /// *********************
        #region Public Properties

        /// <summary>
        /// The extended property grid elements
        /// </summary>
        public object Extended => extended ?? (extended = new { Coordinate = new { Y = Point.GetY(), X = Point.GetX(), Z = Point.GetZ() } });

        /// <summary>
        /// The point we want to view and edit
        /// </summary>
        public IPoint3 Point { get; private set; }

        #endregion Public Properties

        /// <summary>
        /// the extended elements
        /// </summary>
        private object extended;


    }
}
