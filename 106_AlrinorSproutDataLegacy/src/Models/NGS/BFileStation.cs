using System;
using System.Globalization;
using System.Text;

using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    ///     Represents a station of the B File.
    /// </summary>
    internal sealed class BFileStation
    {
        #region ================== Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="BFileStation" /> class.
        /// </summary>
        /// <param name="index">The 1-based index of this station.</param>
        public BFileStation(int index)
        {
            // Index is 1-based; zero and negative values are rejected, so any constructed station
            // has an index of at least 1.
            if (index <= 0)
            {
                throw new ArgumentException("index");
            }
            else
            {
                Index = index;
            }
        }

        #endregion

        #region ================== Instance Members

        #region ================== Public Properties

        /// <summary>
        ///     Gets the 1-based index of this station.
        /// </summary>
        /// <value>
        ///     The index.
        /// </value>
        public int Index { get; private set; }

        /// <summary>
        ///     Gets or sets the orthometric height.
        /// </summary>
        /// <value>
        ///     The orthometric height.
        /// </value>
        public double OrthometricHeight
        {
            get { return this.orthometricHeight; }

            set { this.orthometricHeight = value; }
        }

        /// <summary>
        ///     Gets or sets the point identifier.
        /// </summary>
        /// <value>
        ///     The point identifier.
        /// </value>
        public string PointId
        {
            get { return this.pointId; }

            set
            {
                // Uses the same 16-character limit as session records so a station name matches
                // the point name in its sessions; longer names keep only their first 16
                // characters, and null becomes empty.
                this.pointId = string.IsNullOrEmpty(value)
                               ? string.Empty
                               : value.Length < BFileSessionItem.ReservedLengthPointId
                                     ? value
                                     : value.Substring(0, BFileSessionItem.ReservedLengthPointId);
            }
        }

        /// <summary>
        ///     Gets or sets the WGS84 ellipsoidal height.
        /// </summary>
        /// <value>
        ///     The WGS84 ellipsoidal height.
        /// </value>
        public double WGS84EllipsoidalHeight
        {
            get { return this.wgs84EllipsoidalHeight; }

            set { this.wgs84EllipsoidalHeight = value; }
        }

        /// <summary>
        ///     Gets or sets the WGS84 latitude.
        /// </summary>
        /// <value>
        ///     The WGS84 latitude.
        /// </value>
        public double WGS84Latitude
        {
            get { return this.wgs84Latitude; }

            set { this.wgs84Latitude = value; }
        }

        /// <summary>
        ///     Gets or sets the WGS84 longitude.
        /// </summary>
        /// <value>
        ///     The WGS84 longitude.
        /// </value>
        public double WGS84Longitude
        {
            get { return this.wgs84Longitude; }

            set { this.wgs84Longitude = value; }
        }

        /// <summary>
        ///     Gets or sets the geoid separation.
        /// </summary>
        /// <value>
        ///     The geoid separation.
        /// </value>
        public double GeoidSeparation
        {
            get { return this.geoidSeparation; }

            set { this.geoidSeparation = value; }
        }

        #endregion

        #region ================== Public Methods

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Both placeholders take the index, so station 3 prints "3.index=3"; the keys after it
            // carry no prefix and belong to the station line above them.
            sb.AppendLine(string.Format("{0}.index={0}", this.Index));
            // PointId prints as an empty value, not as missing text, when it was set to null or
            // empty; when never set, the field is null and the concatenation also yields an empty
            // value.
            sb.AppendLine("pointid=" + this.PointId);
            // The latitude is converted with ToLatitudeInUnit into degrees before printing; NaN
            // marks a missing value and prints blank.
            sb.AppendLine(
                "wgs84lat="
                + (double.IsNaN(this.WGS84Latitude)
                       ? string.Empty
                       : this.WGS84Latitude.ToLatitudeInUnit(AngularUnit.DecimalDegrees).ToString(CultureInfo.InvariantCulture)));
            // The longitude goes through ToLongitudeInUnit into degrees; NaN prints as a blank
            // value.
            sb.AppendLine(
                "wgs84long="
                + (double.IsNaN(this.WGS84Longitude)
                       ? string.Empty
                       : this.WGS84Longitude.ToLongitudeInUnit(AngularUnit.DecimalDegrees).ToString(CultureInfo.InvariantCulture)));
            // Heights and separation print with invariant culture so the decimal separator is
            // always a dot; NaN marks a missing value.
            sb.AppendLine(
                "orthoheight=" + (double.IsNaN(this.OrthometricHeight) ? string.Empty : this.OrthometricHeight.ToString(CultureInfo.InvariantCulture)));
            sb.AppendLine("geoidsep=" + (double.IsNaN(this.GeoidSeparation) ? string.Empty : this.GeoidSeparation.ToString(CultureInfo.InvariantCulture)));
            sb.AppendLine("wgs84ellipht=" + (double.IsNaN(this.WGS84EllipsoidalHeight) ? string.Empty : this.WGS84EllipsoidalHeight.ToString(CultureInfo.InvariantCulture)));

            return sb.ToString();
        }

        #endregion

        #endregion

        #region ================== Fields

        private string pointId;

        private double geoidSeparation;

        private double orthometricHeight;

        private double wgs84EllipsoidalHeight;

        private double wgs84Latitude;

        private double wgs84Longitude;

        #endregion
    }
}
