/*
 * Builds a horizontal control point from one record's text: its point name, latitude, longitude,
 * ellipsoid height and description. Parse gets a FieldHeader-keyed lookup from
 * Conversion.GetFieldHeaders, fills a new instance with whichever keys are present, and returns
 * it. The properties have private setters, so Parse is the only way values get in. Each coordinate
 * is parsed on its own, so one bad number does not stop the others from being read.
 */
using System.Linq;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// This class is designed for Horizontal Control Point FIELD in CLC file.
    /// </summary>
    sealed class HorizontalControlPoint
    {
        #region Private Fields
        private string description;
        private double ellipsoidHeight;
        private double latitude;
        private double longitude;
        private string pointName;
        #endregion

        #region Constructor
        /// <summary>
        /// Coordinates default to NaN, so a point whose text lacks a latitude keeps Latitude as NaN
        /// while its other fields still fill in. Test them with double.IsNaN, since 0 is a valid
        /// latitude or longitude.
        /// </summary>
        public HorizontalControlPoint()
        {
            ellipsoidHeight = double.NaN;
            latitude = double.NaN;
            longitude = double.NaN;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get/Set Control Point Description
        /// </summary>
        public string Description { get { return description; } private set { description = value; } }

        /// <summary>
        /// Get/Set Ellipsoid Height
        /// </summary>
        public double EllipsoidHeight { get { return ellipsoidHeight; } private set { ellipsoidHeight = value; } }

        /// <summary>
        /// Get/Set Latitude
        /// </summary>
        public double Latitude { get { return latitude; } private set { latitude = value; } }

        /// <summary>
        /// Get/Set Longitude
        /// </summary>
        public double Longitude { get { return longitude; } private set { longitude = value; } }

        /// <summary>
        /// Get/Set Point Name of the Control Point
        /// </summary>
        public string PointName { get { return pointName; } private set { pointName = value; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Implement parse for HorizontalControllPoint
        /// </summary>
        /// <param name="value">CLC text</param>
        /// <returns></returns>
        public static HorizontalControlPoint Parse(string value)
        {
            // Returns null only for null or empty text, or when GetFieldHeaders gives null.
            // Otherwise an instance is returned, possibly with every field unset.
            if (string.IsNullOrEmpty(value)) return null;

            var items = Conversion.GetFieldHeaders(value);
            if (items == null) return null;

            var result = new HorizontalControlPoint();

            string strPointName;
            if (items.TryGetValue(FieldHeader.PointName, out strPointName))
            {
                result.PointName = strPointName;
            }

            string strControlPtLat;
            if (items.TryGetValue(FieldHeader.ControlPointLatitude, out strControlPtLat))
            {
                double tempResult;
                // The invariant culture with NumberStyles.Any accepts signs, exponents and group
                // separators on any locale, so "-33.5" gives -33.5 and "1,234.5" gives 1234.5.
                // Text that fails to parse leaves the NaN default in place.
                if (double.TryParse(strControlPtLat, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempResult))
                {
                    result.Latitude = tempResult;
                }
            }

            string strControlPtLong;
            if (items.TryGetValue(FieldHeader.ControlPointLongitude, out strControlPtLong))
            {
                double tempResult;
                if (double.TryParse(strControlPtLong, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempResult))
                {
                    result.Longitude = tempResult;
                }
            }

            string strControlPtEllips;
            if (items.TryGetValue(FieldHeader.ControlPointEllipsHeight, out strControlPtEllips))
            {
                double tempResult;
                if (double.TryParse(strControlPtEllips, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempResult))
                {
                    result.EllipsoidHeight = tempResult;
                }
            }

            string strDescription;
            // A missing description leaves the property null, as a missing point name does for
            // PointName.
            if (items.TryGetValue(FieldHeader.Description, out strDescription))
            {
                result.Description = strDescription;
            }

            return result;
        }
        #endregion
    }
}
