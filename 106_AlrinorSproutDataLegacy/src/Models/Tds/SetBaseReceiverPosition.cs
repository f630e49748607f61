/*
 * Reads a base receiver setup record: Parse turns the text into a header dictionary via
 * Conversion.GetFieldHeaders and copies the name, latitude, longitude, height and setup group it
 * finds into a new object. Values that are missing or fail invariant-culture number parsing keep
 * the constructor's defaults: NaN for the numbers and an empty SetupGroup.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class SetBaseReceiverPosition
    {
        private double ellipsoidHeight;
        private double latitude;
        private double longitude;
        private string pointName;
        private string setupGroup;

        public double EllipsoidHeight
        {
            get => ellipsoidHeight;
            private set => ellipsoidHeight = value;
        }

        public double Latitude
        {
            get => latitude;
            private set => latitude = value;
        }

        public double Longitude
        {
            get => longitude;
            private set => longitude = value;
        }

        public string PointName
        {
            get => pointName;
            private set => pointName = value;
        }

        public string SetupGroup
        {
            get => setupGroup;
            private set => setupGroup = value;
        }

        /// <summary>
        /// Returns null only for null or empty input or a null header dictionary; any other input
        /// yields an object, possibly with every field at its default.
        /// </summary>
        public static SetBaseReceiverPosition Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }

            SetBaseReceiverPosition setupBasePosition = new SetBaseReceiverPosition();

            if (fieldHeaders.TryGetValue("Designation", out string name))
            {
                setupBasePosition.PointName = name;
            }

            if (fieldHeaders.TryGetValue("Latitude", out string latitudeText)
                && double.TryParse(latitudeText, NumberStyles.Any, CultureInfo.InvariantCulture, out double latitudeValue))
            {
                setupBasePosition.Latitude = latitudeValue;
            }

            if (fieldHeaders.TryGetValue("Longitude", out string longitudeText)
                && double.TryParse(longitudeText, NumberStyles.Any, CultureInfo.InvariantCulture, out double longitudeValue))
            {
                setupBasePosition.Longitude = longitudeValue;
            }

            // Two headers can both supply EllipsoidHeight. The "Height (m)" block runs second and
            // reuses heightText and height, so when both parse, e.g. 41.2 and 38.7, the result is
            // 38.7.
            if (fieldHeaders.TryGetValue("Ellips H (m)", out string heightText)
                && double.TryParse(heightText, NumberStyles.Any, CultureInfo.InvariantCulture, out double height))
            {
                setupBasePosition.EllipsoidHeight = height;
            }

            if (fieldHeaders.TryGetValue("Height (m)", out heightText)
                && double.TryParse(heightText, NumberStyles.Any, CultureInfo.InvariantCulture, out height))
            {
                setupBasePosition.EllipsoidHeight = height;
            }

            // A present "Setup Group" key replaces the empty-string default with its text as
            // given.
            if (fieldHeaders.TryGetValue("Setup Group", out string group))
            {
                setupBasePosition.SetupGroup = group;
            }

            return setupBasePosition;
        }

        public SetBaseReceiverPosition()
        {
            // SetupGroup starts empty rather than null, while PointName stays null when no
            // "Designation" key exists.
            SetupGroup = string.Empty;
            ellipsoidHeight = (latitude = (longitude = double.NaN));
        }
    }
}
