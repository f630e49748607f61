using System;
using System.Globalization;
using System.Text;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    ///     Represents one record from an .B file for a session
    /// </summary>
    internal sealed class BFileSessionItem
    {
        #region ================== Fields

        /// <summary>
        ///     The reserved length of point Id in B file.
        /// </summary>
        public const int ReservedLengthPointId = 16;

        /// <summary>
        /// Holds at most ReservedLengthPointId characters, enforced by the PointId setter.
        /// </summary>
        private string pointId;

        private string antennaName;

        private string antennaSerialNumber;

        private double antennaHeight;

        private string sensorType;

        private string sensorSerialNumber;

        private DateTime intervalStart;

        private DateTime intervalEnd;

        #endregion

        #region ================== Constants

        /// <summary>
        ///     The date time format.
        /// </summary>
        public const string DateTimeFormat = "MM/dd/yyyy HH:mm:ss";

        #endregion

        #region ================== Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="BFileSessionItem" /> class.
        /// </summary>
        /// <param name="identifier">The identifier of this session.</param>
        public BFileSessionItem(string identifier)
        {
            // An empty identifier is rejected as well as null, because every output key starts
            // with it and would otherwise begin with a bare dot.
            if (string.IsNullOrEmpty(identifier))
            {
                throw new ArgumentNullException("identifier");
            }
            else
            {
                Identifier = identifier;
            }
        }

        #endregion

        #region ================== Instance Members

        #region ================== Public Properties

        /// <summary>
        ///     Gets the identifier of this session.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        public string Identifier { get; private set; }

        /// <summary>
        ///     Gets or sets the point identifier of the injected point.
        /// </summary>
        /// <value>
        ///     The point identifier.
        /// </value>
        public string PointId
        {
            get { return this.pointId; }

            set
            {
                // Names of 16 characters or more are cut to their first 16, so
                // "ABCDEFGHIJKLMNOPQR" is stored as "ABCDEFGHIJKLMNOP"; null or empty becomes an
                // empty string, so the getter never returns null once this has been set.
                this.pointId = string.IsNullOrEmpty(value)
                               ? string.Empty
                               : value.Length < ReservedLengthPointId ? value : value.Substring(0, ReservedLengthPointId);
            }
        }

        /// <summary>
        ///     Gets or sets the name of the antenna.
        /// </summary>
        /// <value>
        ///     The name of the antenna.
        /// </value>
        public string AntennaName
        {
            get { return this.antennaName; }

            set { this.antennaName = value; }
        }

        /// <summary>
        ///     Gets or sets the antenna serial number.
        /// </summary>
        /// <value>
        ///     The antenna serial number.
        /// </value>
        public string AntennaSerialNumber
        {
            get { return this.antennaSerialNumber; }

            set { this.antennaSerialNumber = value; }
        }

        /// <summary>
        ///     Gets or sets the height of the antenna.
        /// </summary>
        /// <value>
        ///     The height of the antenna.
        /// </value>
        public double AntennaHeight
        {
            get { return this.antennaHeight; }

            set { this.antennaHeight = value; }
        }

        /// <summary>
        ///     Gets or sets the type of the sensor.
        /// </summary>
        /// <value>
        ///     The type of the sensor.
        /// </value>
        public string SensorType
        {
            get { return this.sensorType; }

            set { this.sensorType = value; }
        }

        /// <summary>
        ///     Gets or sets the sensor serial number.
        /// </summary>
        /// <value>
        ///     The sensor serial number.
        /// </value>
        public string SensorSerialNumber
        {
            get { return this.sensorSerialNumber; }

            set { this.sensorSerialNumber = value; }
        }

        /// <summary>
        ///     Gets or sets the interval start time.
        /// </summary>
        /// <value>
        ///     The interval start time.
        /// </value>
        public DateTime IntervalStart
        {
            get { return this.intervalStart; }

            set { this.intervalStart = value; }
        }

        /// <summary>
        ///     Gets or sets the interval end time.
        /// </summary>
        /// <value>
        ///     The interval end time.
        /// </value>
        public DateTime IntervalEnd
        {
            get { return this.intervalEnd; }

            set { this.intervalEnd = value; }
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
            // Every key carries the session identifier as a prefix, so several sessions can sit in
            // one file without clashing, e.g. "S1.pointid=P100".
            sb.AppendLine(Identifier + ".pointid=" + (string.IsNullOrEmpty(this.PointId) ? string.Empty : this.PointId));
            sb.AppendLine(Identifier + ".antenna_name=" + (this.AntennaName ?? string.Empty));
            sb.AppendLine(
                Identifier + ".antenna_serialnumber=" + (string.IsNullOrEmpty(this.AntennaSerialNumber) ? string.Empty : this.AntennaSerialNumber));
            // NaN marks a missing height and prints as a blank value; a field left at its default
            // of zero is not treated as missing and prints as "0".
            sb.AppendLine(
                Identifier + ".antenna_height=" + (double.IsNaN(this.AntennaHeight) ? string.Empty : this.AntennaHeight.ToString(CultureInfo.InvariantCulture)));
            sb.AppendLine(Identifier + ".sensor_type=" + (string.IsNullOrEmpty(this.SensorType) ? string.Empty : this.SensorType));
            sb.AppendLine(
                Identifier + ".sensor_serialnumber=" + (string.IsNullOrEmpty(this.SensorSerialNumber) ? string.Empty : this.SensorSerialNumber));
            // DateTime.MinValue, the default of an unset field, marks a missing time and prints
            // blank; invariant culture keeps the slashes and colons fixed, e.g. "03/07/2021
            // 14:05:09".
            sb.AppendLine(
                Identifier + ".interval_start="
                + (IntervalStart == DateTime.MinValue ? string.Empty : IntervalStart.ToString(DateTimeFormat, CultureInfo.InvariantCulture)));
            sb.AppendLine(
                Identifier + ".interval_end="
                + (IntervalEnd == DateTime.MinValue ? string.Empty : IntervalEnd.ToString(DateTimeFormat, CultureInfo.InvariantCulture)));

            // Each line ends with Environment.NewLine as AppendLine adds it, including the last
            // one.
            return sb.ToString();
        }

        #endregion

        #endregion
    }
}
