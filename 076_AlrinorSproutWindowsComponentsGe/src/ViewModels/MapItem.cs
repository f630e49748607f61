using System;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.Math.Units;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    ///     Class MapItem.
    /// </summary>
    public abstract class MapItem : PropertyChangedBase
    {
        /// <summary>
        ///     The color
        /// </summary>
        private Color color;

        /// <summary>
        ///     The is visible
        /// </summary>
        private Boolean isVisible;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MapItem" /> class.
        /// </summary>
        /// <param name="label">The label.</param>
        protected MapItem(String label)
        {
            // Items start visible, so a new item is drawn without needing IsVisible to be set.
            isVisible = true;
            // NaN marks that no base zoom level is set; nothing in this class assigns another
            // value.
            BaseZoomLevel = Double.NaN;
            Label = label;
            // With no zoom range set here, the item carries ZoomRange.Empty.
            ZoomRange = ZoomRange.Empty;
        }

        /// <summary>
        ///     Gets the base zoom level.
        /// </summary>
        /// <value>The base zoom level.</value>
        public Double BaseZoomLevel { get; private set; }

        /// <summary>
        ///     Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get { return color; }
            set
            {
                // Colours are compared by value, so assigning an equal colour raises no
                // notification.
                if (Equals(color, value))
                {
                    return;
                }

                color = value;
                NotifyOfPropertyChange("Color");
            }
        }

        /// <summary>
        ///     Gets or sets the entity id.
        /// </summary>
        /// <value>The entity id.</value>
        public String EntityId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public Boolean IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible == value)
                {
                    return;
                }

                isVisible = value;
                NotifyOfPropertyChange("IsVisible");
            }
        }

        /// <summary>
        ///     Gets the label.
        /// </summary>
        /// <value>The label.</value>
        public String Label { get; private set; }

        /// <summary>
        ///     Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public Object Tag { get; set; }

        /// <summary>
        ///     Gets or sets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public String ToolTip { get; set; }

        /// <summary>
        ///     Gets the zoom range.
        /// </summary>
        /// <value>The zoom range.</value>
        public ZoomRange ZoomRange { get; private set; }

        /// <summary>
        ///     Creates the location.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <returns>A <see cref="Location" /> instance.</returns>
        public static Location CreateLocation(Double latitude, Double longitude)
        {
            // Angles are converted to degrees before clamping, so the limits below are always in
            // degrees.
            var latitudeInUnit = latitude.ToLatitudeInUnit(AngularUnit.Degree);
            var longitudeInUnit = longitude.ToLongitudeInUnit(AngularUnit.Degree);
            // Values at or beyond the poles or the antimeridian are pulled just inside the range,
            // keeping their sign. For example, latitude 95 becomes 89.99999 and longitude -180
            // becomes -179.99999.
            return new Location
            {
                Latitude = System.Math.Abs(latitudeInUnit) >= 90d ? System.Math.Sign(latitudeInUnit) * 89.99999 : latitudeInUnit,
                Longitude = System.Math.Abs(longitudeInUnit) >= 180d ? System.Math.Sign(longitudeInUnit) * 179.99999 : longitudeInUnit
            };
        }
    }
}
