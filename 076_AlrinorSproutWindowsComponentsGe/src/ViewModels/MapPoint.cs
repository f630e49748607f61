using System;
using System.Windows.Media;
using Alrinor.Sprout.Geometry.Contracts;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    ///     Class MapPoint.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapItem" />
    public partial class MapPoint : MapItem
    {
        /// <summary>
        ///     The location
        /// </summary>
        private Location location;
        /// <summary>
        ///     The style key
        /// </summary>
        private String styleKey;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MapPoint" /> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="color">The color.</param>
        public MapPoint(String label, Double latitude, Double longitude, Color color)
            : base(label)
        {
            Color = color;
            // The location is clamped into the valid range by CreateLocation and cannot be changed
            // after construction.
            Location = CreateLocation(latitude, longitude);
        }

        /// <summary>
        ///     Gets the location.
        /// </summary>
        /// <value>The location.</value>
        public Location Location
        {
            get { return location; }
            private set
            {
                // This setter raises no change notification, so it is assigned only in the
                // constructor.
                location = value;
            }
        }

        /// <summary>
        ///     Gets or sets the style key.
        /// </summary>
        /// <value>The style key.</value>
        public String StyleKey
        {
            get { return styleKey; }
            set
            {
                // No change notification is raised, so a new style key set after binding does not
                // refresh the view.
                styleKey = value;
            }
        }
    }
}
