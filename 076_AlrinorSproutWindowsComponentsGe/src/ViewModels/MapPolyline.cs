using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Telerik.Windows.Controls.Map;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    ///     Class MapPolyline.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapItem" />
    public class MapPolyline : MapItem
    {
        /// <summary>
        ///     The points
        /// </summary>
        private readonly LocationCollection points;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MapPolyline" /> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="points">The points.</param>
        /// <param name="color">The color.</param>
        public MapPolyline(String label, IEnumerable<IPoint3> points, Color color)
            : base(label)
        {
            Color = color;
            this.points = new LocationCollection();
            // Null points are skipped, and X is taken as latitude and Y as longitude.
            foreach (var geospatialPoint in points.WhereNotNull())
            {
                var location = CreateLocation(geospatialPoint.GetX(), geospatialPoint.GetY());
                var lastPoint = Points.LastOrDefault();
                // When the longitude sign flips between two consecutive points, an empty location
                // is inserted. This splits the line there, so crossing 0 or 180 degrees never
                // joins the two sides. Zero has its own sign, so a point at longitude 0 also
                // causes a split. The empty entry itself never triggers another split.
                if (Points.Count > 0 && lastPoint.IsEmpty == false && System.Math.Sign(lastPoint.Longitude) != System.Math.Sign(location.Longitude))
                {
                    Points.Add(Location.Empty);
                }

                Points.Add(location);
            }
        }

        /// <summary>
        ///     Gets the points.
        /// </summary>
        /// <value>The points.</value>
        public LocationCollection Points
        {
            get { return points; }
        }
    }
}
