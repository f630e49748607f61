using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
    /// <summary>
    /// Reader for predefined geoid file formats.
    /// </summary>
    internal abstract class PredefinedGeoidFileReader
    {
        #region Fields

        /// <summary>
        /// The marker stored as the separation wherever a node has no usable value.
        /// </summary>
        internal const double InvalidGeoidSeparation = 32767.0;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion // Fields

        #region Methods

        /// <summary>
        /// Reads the geoid file data.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="values">Array of text lines.</param>
        /// <param name="geoidFileFormatKind">Geoid file format.</param>
        /// <param name="hemisphere">Hemisphere.</param>
        /// <param name="spacingNorthSouth">Grid spacing in north south direction.</param>
        /// <param name="spacingEastWest">Grid spacing in east west direction.</param>
        /// <param name="minY">Minimum longitude value of geoid file data.</param>
        /// <param name="minX">Minimum latitude value of geoid file data.</param>
        /// <param name="maxY">Maximum longitude value of geoid file data.</param>
        /// <param name="maxX">Maximum latitude value of geoid file data.</param>
        /// <param name="ellipsoidName">Ellipsoid name of geoid file data.</param>
        /// <returns>List of vector 3D points.</returns>
        internal static IList<Vector3D> ReadData(string fileName, IReadOnlyList<string> values, GeoidFileFormatKind geoidFileFormatKind, Hemisphere hemisphere, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY, out string ellipsoidName)
        {
            // Norway and Natural Resources Canada read the binary file named by fileName and
            // ignore values. All other formats parse values. Spacings are ref because some formats
            // keep the caller's values and others overwrite them.
            minX = minY = maxX = maxY = double.NaN;
            ellipsoidName = null;
            switch (geoidFileFormatKind)
            {
                case GeoidFileFormatKind.Netherlands:
                    return ReadDataNetherlands(values, ref spacingNorthSouth, ref spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.Norway:
                case GeoidFileFormatKind.Norway2011:
                    return ReadDataNorway(fileName, out spacingNorthSouth, out spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.Italy:
                    return ReadDataItaly(values, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.LaReunion:
                    return ReadDataLaReunion(values, ref spacingNorthSouth, ref spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.GrFormat:
                    return ReadDataGrFormat(values, ref spacingNorthSouth, ref spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.PolandGeoid2011:
                    return ReadDataPolandGeoid2011(values, hemisphere, ref spacingNorthSouth, ref spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.NaturalResourcesCanada:
                    return ReadDataNaturalResourcesCanada(fileName, out spacingNorthSouth, out spacingEastWest, out minX, out minY, out maxX, out maxY, out ellipsoidName);
                case GeoidFileFormatKind.FranceMnt:
                    return ReadDataFranceMnt(values, ref spacingNorthSouth, ref spacingEastWest, out minX, out minY, out maxX, out maxY);
                case GeoidFileFormatKind.UserDefined:
                default:
                    // UserDefined and unknown kinds return null, while a parse failure returns an
                    // empty list. Callers must handle both.
                    return null;
            }
        }

        private static IList<Vector3D> ReadDataFranceMnt(IReadOnlyList<string> values, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = double.NaN;
            minY = double.NaN;
            maxX = double.NaN;
            maxY = double.NaN;
            const char Delimiter = ' ';

            var results = new List<Vector3D>();
            if (values.Count < 2)
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            // The header line must hold at least 11 space-separated fields in this order: min
            // longitude, max longitude, min latitude, max latitude, longitude spacing, latitude
            // spacing, data order, coordinates flag, values per node, precision flag and
            // translation. Every later line is data.
            var dataLines = values[0].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
            if (dataLines.Length < 11)
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            if (double.TryParse(dataLines[0], NumberStyles.Float, CultureInfo.InvariantCulture, out minY))
            {
                minY = minY.ToLongitude(AngularUnit.Sept);
            }

            if (double.TryParse(dataLines[1], NumberStyles.Float, CultureInfo.InvariantCulture, out maxY))
            {
                maxY = maxY.ToLongitude(AngularUnit.Sept);
            }

            if (double.IsNaN(minY) || double.IsNaN(maxY))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            if (double.TryParse(dataLines[2], NumberStyles.Float, CultureInfo.InvariantCulture, out minX))
            {
                minX = minX.ToLatitude(AngularUnit.Sept);
            }

            if (double.TryParse(dataLines[3], NumberStyles.Float, CultureInfo.InvariantCulture, out maxX))
            {
                maxX = maxX.ToLatitude(AngularUnit.Sept);
            }

            if (double.IsNaN(minX) || double.IsNaN(maxX))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            double longitudeSpacing;
            if (double.TryParse(dataLines[4], NumberStyles.Float, CultureInfo.InvariantCulture, out longitudeSpacing))
            {
                longitudeSpacing = longitudeSpacing.ToRawAngle(AngularUnit.Sept);
            }

            double latitudeSpacing;
            if (double.TryParse(dataLines[5], NumberStyles.Float, CultureInfo.InvariantCulture, out latitudeSpacing))
            {
                latitudeSpacing = latitudeSpacing.ToRawAngle(AngularUnit.Sept);
            }

            if (double.IsNaN(latitudeSpacing) || double.IsNaN(longitudeSpacing))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            // The spacings overwrite the caller's values only after both the extents and the
            // spacings have parsed. A failure before this point leaves the caller's spacings
            // unchanged.
            spacingNorthSouth = latitudeSpacing;
            spacingEastWest = longitudeSpacing;

            int dataOrder;
            if (!int.TryParse(dataLines[6], NumberStyles.Number, CultureInfo.InvariantCulture, out dataOrder))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            int coordinatesIncluded;
            if (!int.TryParse(dataLines[7], NumberStyles.Number, CultureInfo.InvariantCulture, out coordinatesIncluded))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            int valuesPerNode;
            if (!int.TryParse(dataLines[8], NumberStyles.Number, CultureInfo.InvariantCulture, out valuesPerNode))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            int precisionIncluded;
            if (!int.TryParse(dataLines[9], NumberStyles.Number, CultureInfo.InvariantCulture, out precisionIncluded))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            double translation;
            if (!double.TryParse(dataLines[10], NumberStyles.Float, CultureInfo.InvariantCulture, out translation))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            // Rounding to the nearest whole step absorbs floating error in the extents. For
            // example, (maxX - minX) / spacing = 9.9999 becomes (int)10.4999 = 10, plus 1 gives 11
            // nodes including both edges.
            int numLatitudeValues = ((int)((maxX - minX) / latitudeSpacing + 0.5)) + 1;
            int numLongitudeValues = ((int)((maxY - minY) / longitudeSpacing + 0.5)) + 1;
            var heights = new List<double>();
            for (int i = 1; i < values.Count; i++)
            {
                var dataLine = values[i].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < dataLine.Length; j++)
                {
                    // When coordinates are included, each node starts with two coordinate fields
                    // that are skipped before its value is read. Because j is advanced inside the
                    // loop, a line holding only coordinates ends at the bounds check below.
                    if (coordinatesIncluded == 1)
                    {
                        // Skip two fields.
                        j += 2;
                    }

                    if (dataLine.Length <= j)
                    {
                        break;
                    }

                    double height;
                    // Unparsable fields still add a value, using the invalid marker, so later
                    // values keep their grid positions.
                    heights.Add(double.TryParse(dataLine[j], NumberStyles.Float, CultureInfo.InvariantCulture, out height) ? height : InvalidGeoidSeparation);

                    // When precision is included, the field after each value is skipped, so each
                    // node spans one, two, three or four fields depending on both flags.
                    if (precisionIncluded == 1)
                    {
                        // Skip a field.
                        j++;
                    }
                }
            }

            switch (dataOrder)
            {
                case 1:
                    for (int i = 0; i < numLatitudeValues; i++)
                    {
                        for (int j = 0; j < numLongitudeValues; j++)
                        {
                            var longitude = minY + longitudeSpacing * j;
                            var latitude = minX + latitudeSpacing * i;
                            // Order 1 stores values column by column, so all latitudes for one
                            // longitude are contiguous. The break leaves only the inner loop when
                            // the data runs short; the outer loop keeps going.
                            var geoidSeparationIndex = j * numLatitudeValues + i;
                            if (geoidSeparationIndex >= heights.Count)
                            {
                                break;
                            }

                            results.Add(new Vector3D(latitude, longitude, heights[geoidSeparationIndex]));
                        }
                    }

                    break;
                case 2:
                    for (int i = numLatitudeValues - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < numLongitudeValues; j++)
                        {
                            var longitude = minY + longitudeSpacing * j;
                            var latitude = minX + latitudeSpacing * i;
                            // Order 2 stores values row by row, and the rows are emitted from the
                            // highest latitude index down to 0.
                            var geoidSeparationIndex = i * numLongitudeValues + j;
                            if (geoidSeparationIndex >= heights.Count)
                            {
                                break;
                            }

                            results.Add(new Vector3D(latitude, longitude, heights[geoidSeparationIndex]));
                        }
                    }

                    break;
                case 3:
                    for (int i = numLatitudeValues - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < numLongitudeValues; j++)
                        {
                            var longitude = minY + longitudeSpacing * j;
                            // Order 3 counts latitude down from maxX rather than up from minX.
                            // With i descending, output therefore starts near minX even though the
                            // index is column-major.
                            var latitude = maxX - latitudeSpacing * i;
                            var geoidSeparationIndex = j * numLatitudeValues + i;
                            if (geoidSeparationIndex >= heights.Count)
                            {
                                break;
                            }

                            results.Add(new Vector3D(latitude, longitude, heights[geoidSeparationIndex]));
                        }
                    }

                    break;
                case 4:
                    for (int i = 0; i < numLatitudeValues; i++)
                    {
                        for (int j = 0; j < numLongitudeValues; j++)
                        {
                            var longitude = minY + longitudeSpacing * j;
                            var latitude = minX + latitudeSpacing * i;
                            // Order 4 is row-major and ascending in both directions. Any dataOrder
                            // outside 1 to 4 leaves the result empty without logging.
                            var geoidSeparationIndex = i * numLongitudeValues + j;
                            if (geoidSeparationIndex >= heights.Count)
                            {
                                break;
                            }

                            results.Add(new Vector3D(latitude, longitude, heights[geoidSeparationIndex]));
                        }
                    }

                    break;
            }

            return results;
        }

        /// <summary>
        /// This reads a keyword-tagged text grid. A value can only be found after the one before
        /// it: begin_of_head, then end_of_head, then location, then format. Rows and columns may
        /// appear anywhere before end_of_data. The values follow end_of_data and run until a
        /// geoid_sep line.
        /// </summary>
        private static IList<Vector3D> ReadDataGrFormat(IReadOnlyList<string> values, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;

            var results = new List<Vector3D>();

            var headerFound = false;
            var skipLocation = false;
            var locationData = string.Empty;
            var count = 0;
            var numColumns = 0;
            var minimumLatitude = double.NaN;
            var minimumLongitude = double.NaN;
            var spacing = double.NaN;
            var locationDataFound = false;
            var heights = new List<double>();
            for (int i = 0; i < values.Count; i++)
            {
                var dataLine = values[i].Trim();
                if (!locationDataFound)
                {
                    if (!headerFound)
                    {
                        if (dataLine.IndexOf("begin_of_head", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            // Toggle.
                            headerFound = true;
                            continue;
                        }
                    }
                    else if (!skipLocation)
                    {
                        if (dataLine.IndexOf("end_of_head", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            // Toggle.
                            skipLocation = true;
                            continue;
                        }
                    }
                    else if (string.IsNullOrEmpty(locationData))
                    {
                        var index = dataLine.IndexOf("location", StringComparison.InvariantCultureIgnoreCase);
                        if (index >= 0)
                        {
                            locationData = dataLine.Substring(index + "location".Length).Trim(' ', '=');
                            continue;
                        }
                    }
                    else if (double.IsNaN(minimumLatitude))
                    {
                        var index = dataLine.IndexOf("format", StringComparison.InvariantCultureIgnoreCase);
                        if (index >= 0)
                        {
                            // Skip header constants.
                            dataLine = dataLine.Substring(index + "format".Length).Trim(' ', '=');

                            // The format line must have exactly four unit tokens. Only the first
                            // three are used.
                            var locationSpacings = dataLine.Split(' ');
                            var locationValues = locationData.Split(' ');
                            if (locationSpacings.Length != 4)
                            {
                                Logger.Error("Invalid geoid file data.");
                                break;
                            }

                            var unit = ToAngularUnit(locationSpacings[0]);
                            minimumLatitude = ToAngle(locationValues, 0, unit);

                            unit = ToAngularUnit(locationSpacings[1]);
                            // In the three-field MS unit each angle uses three location fields, so
                            // the second angle starts at field 3 and the spacing at field 6. Other
                            // units use one field each, at offsets 1 and 2.
                            minimumLongitude = ToAngle(locationValues, unit == AngularUnit.Deg ? 3 : 1, unit);

                            unit = ToAngularUnit(locationSpacings[2]);
                            // The format gives a single spacing, so both directions get the same
                            // value.
                            spacing = ToAngle(locationValues, unit == AngularUnit.Deg ? 6 : 2, unit);
                            spacingEastWest = spacing;
                            spacingNorthSouth = spacing;
                            continue;
                        }
                    }

                    if (count == 0)
                    {
                        var index = dataLine.IndexOf("rows", StringComparison.InvariantCultureIgnoreCase);
                        if (index >= 0)
                        {
                            // Skip header constants.
                            dataLine = dataLine.Substring(index + "rows".Length).Trim(' ', '=');
                            if (!int.TryParse(dataLine, NumberStyles.Number, CultureInfo.InvariantCulture, out count))
                            {
                                Logger.Error("Invalid geoid file data.");
                                break;
                            }

                            continue;
                        }
                    }

                    if (numColumns == 0)
                    {
                        var index = dataLine.IndexOf("columns", StringComparison.InvariantCultureIgnoreCase);
                        if (index >= 0)
                        {
                            // Skip header constants.
                            dataLine = dataLine.Substring(index + "columns".Length).Trim(' ', '=');
                            if (!int.TryParse(dataLine, NumberStyles.Number, CultureInfo.InvariantCulture, out numColumns))
                            {
                                Logger.Error("Invalid geoid file data.");
                                break;
                            }

                            continue;
                        }
                    }

                    if (dataLine.IndexOf("end_of_data", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        locationDataFound = true;
                    }
                }
                else
                {
                    var geoidSeparation = dataLine.IndexOf("geoid_sep", StringComparison.InvariantCultureIgnoreCase);
                    if (geoidSeparation >= 0)
                    {
                        break;
                    }

                    double height;
                    if (double.TryParse(dataLine, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
                    {
                        heights.Add(height);
                    }
                }
            }

            // Rows are read from the last stored row back to the first. The row offset (count - i)
            // - 1 therefore grows from 0 as stored rows go backwards.
            for (int i = count - 1; i >= 0; i--)
            {
                for (int j = 0; j < numColumns; j++)
                {
                    var geoidSeparationIndex = (i * numColumns) + j;
                    if (geoidSeparationIndex >= heights.Count)
                    {
                        break;
                    }

                    // In this method the column index steps the value named latitude and the row
                    // index steps the value named longitude. The point and the extents are both
                    // built with the row-stepped value first, so the two stay consistent.
                    var latitude = minimumLatitude + (spacing * j);
                    var longitude = minimumLongitude + (spacing * ((count - i) - 1));
                    results.Add(new Vector3D(longitude, latitude, heights[geoidSeparationIndex]));

                    UpdateExtends(ref minX, ref minY, ref maxX, ref maxY, longitude, latitude);
                }
            }

            return results;
        }

        /// <summary>
        /// This reads a fixed block of 14 columns by 10 rows at 0.02 degrees. The header ends at a
        /// line of asterisks. Then come 140 values, one per line, and after them the lines with the
        /// minimum latitude and the minimum longitude.
        /// </summary>
        private static IList<Vector3D> ReadDataItaly(IReadOnlyList<string> values, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;

            var spacing = 0.02.ToAngle(AngularUnit.Deg);
            const int NumColumns = 14;
            const int NumRows = 10;
            var results = new List<Vector3D>();

            // Skip header lines, process float lines.
            var headerFound = false;
            var floatLines = new List<double>();
            var minimumLatitude = double.NaN;
            var minimumLongitude = double.NaN;
            for (int i = 0; i < values.Count; i++)
            {
                var floatLine = values[i].Trim();
                if (!headerFound)
                {
                    if (floatLine.IndexOf("***********", StringComparison.InvariantCultureIgnoreCase) < 0)
                    {
                        continue;
                    }

                    headerFound = true;
                    // The line straight after the asterisk line is also skipped, together with it.
                    i++;
                }
                else if (floatLines.Count < NumColumns * NumRows)
                {
                    double floatValue;
                    if (!double.TryParse(floatLine, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
                    {
                        // Non-numeric lines inside the value block are skipped. They do not count
                        // toward the 140.
                        continue;
                    }

                    floatLines.Add(floatValue);
                }
                else
                {
                    // Parse location from last line.
                    if (!double.TryParse(floatLine, NumberStyles.Float, CultureInfo.InvariantCulture, out minimumLatitude) ||
                        i + 1 >= values.Count ||
                        !double.TryParse(values[i + 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out minimumLongitude))
                    {
                        // If the location lines are missing or cannot be parsed, both minima stay
                        // NaN and the NaN check below returns an empty list.
                        break;
                    }

                    minimumLatitude = minimumLatitude.ToLatitude(AngularUnit.Sept);
                    minimumLongitude = minimumLongitude.ToLongitude(AngularUnit.Sept);
                    break;
                }
            }

            if (double.IsNaN(minimumLatitude) || double.IsNaN(minimumLongitude))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            // Stored rows are walked from the last back to the first. Latitude grows from the
            // minimum as i falls, so the last stored row is the southernmost.
            for (int i = NumRows - 1; i >= 0; i--)
            {
                for (int j = 0; j < NumColumns; j++)
                {
                    var geoidSeparationIndex = (i * NumColumns) + j;
                    if (geoidSeparationIndex >= floatLines.Count)
                    {
                        break;
                    }

                    var longitude = minimumLongitude + (spacing * j);
                    var latitude = minimumLatitude + (spacing * ((NumRows - i) - 1));
                    results.Add(new Vector3D(latitude, longitude, floatLines[geoidSeparationIndex]));

                    UpdateExtends(ref minX, ref minY, ref maxX, ref maxY, latitude, longitude);
                }
            }

            return results;
        }

        /// <summary>
        /// The first three lines are the latitude range, the longitude range and the latitude and
        /// longitude spacings. Each must hold exactly two numbers, and each missing or bad line
        /// returns an empty list with an error.
        /// </summary>
        private static IList<Vector3D> ReadDataLaReunion(IReadOnlyList<string> values, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = maxX = maxY = double.NaN;
            double latitudeSpacing = double.NaN;
            double longitudeSpacing = double.NaN;
            const char Delimiter = ' ';
            var results = new List<Vector3D>();

            // Parse ranges.
            var count = 0;
            if (values.Count > count)
            {
                var ranges = values[0].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                if (ranges.Length == 2 &&
                    double.TryParse(ranges[0], NumberStyles.Float, CultureInfo.InvariantCulture, out minX) &&
                    double.TryParse(ranges[1], NumberStyles.Float, CultureInfo.InvariantCulture, out maxX))
                {
                    minX = minX.ToLatitude(AngularUnit.Sept);
                    maxX = maxX.ToLatitude(AngularUnit.Sept);
                    count++;
                }
            }

            if (double.IsNaN(minX) || double.IsNaN(maxX))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            if (values.Count > count)
            {
                var ranges = values[1].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                if (ranges.Length == 2 &&
                    double.TryParse(ranges[0], NumberStyles.Float, CultureInfo.InvariantCulture, out minY) &&
                    double.TryParse(ranges[1], NumberStyles.Float, CultureInfo.InvariantCulture, out maxY))
                {
                    minY = minY.ToLongitude(AngularUnit.Sept);
                    maxY = maxY.ToLongitude(AngularUnit.Sept);
                    count++;
                }
            }

            if (double.IsNaN(minY) || double.IsNaN(maxY))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            if (values.Count > count)
            {
                var spacings = values[2].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                if (spacings.Length == 2 &&
                    double.TryParse(spacings[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitudeSpacing) &&
                    double.TryParse(spacings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out longitudeSpacing))
                {
                    latitudeSpacing = latitudeSpacing.ToRawAngle(AngularUnit.Sept);
                    longitudeSpacing = longitudeSpacing.ToRawAngle(AngularUnit.Sept);
                    count++;
                }
            }

            if (double.IsNaN(latitudeSpacing) || double.IsNaN(longitudeSpacing))
            {
                Logger.Error("Invalid geoid file data.");
                return results;
            }

            var numLatitudeValues = ((int)((maxX - minX) / latitudeSpacing + 0.5)) + 1;
            var numLongitudeValues = ((int)((maxY - minY) / longitudeSpacing + 0.5)) + 1;
            var heights = new List<double>();
            // Data starts after the header lines that were consumed. Here count is 3 whenever this
            // point is reached.
            for (int i = count; i < values.Count; i++)
            {
                var geoidSeparations = values[i].Trim().Split(new[] { Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var geoidSeparation in geoidSeparations)
                {
                    double height;
                    if (double.TryParse(geoidSeparation, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
                    {
                        heights.Add(height);
                    }
                    else
                    {
                        // A placeholder keeps the following values in their row-major positions.
                        heights.Add(InvalidGeoidSeparation);
                    }
                }
            }

            // Output runs from the highest latitude row down. The value index is row-major, so
            // stored row 0 is the southernmost.
            for (int i = numLatitudeValues - 1; i >= 0; i--)
            {
                for (int j = 0; j < numLongitudeValues; j++)
                {
                    var longitude = minY + (longitudeSpacing * j);
                    var latitude = minX + (latitudeSpacing * i);
                    var geoidSeparationIndex = i * numLongitudeValues + j;
                    if (geoidSeparationIndex >= heights.Count)
                    {
                        break;
                    }

                    results.Add(new Vector3D(latitude, longitude, heights[geoidSeparationIndex]));
                }
            }

            // The spacings are only written back on success. Early returns leave the caller's
            // values unchanged.
            spacingNorthSouth = latitudeSpacing;
            spacingEastWest = longitudeSpacing;
            return results;
        }

        /// <summary>
        /// This reads a binary grid with an 80-byte header. Files shorter than the header, or with
        /// a grid type other than 1, give an empty list.
        /// </summary>
        private static IList<Vector3D> ReadDataNaturalResourcesCanada(object fileName, out double spacingNorthSouth, out double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY, out string ellipsoidName)
        {
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;
            spacingEastWest = spacingNorthSouth = 0.0;
            // The default ellipsoid is replaced only when the vertical datum type field is 0.
            ellipsoidName = Ellipsoid.WGS84EllipsoidDeprecated.Name;
            var results = new List<Vector3D>();

            using (var fileStream = File.OpenRead((string)fileName))
            using (var reader = new EndianAwareBinaryReader(fileStream))
            {
                const int HeaderLength = 80;
                if (fileStream.Length < HeaderLength)
                {
                    return results;
                }

                // Byte order (NS/EW).
                reader.BaseStream.Position = 48;
                var byteOrder = reader.ReadInt16() == 1 ? ByteOrder.BigEndian : ByteOrder.LittleEndian;

                // Header.
                reader.BaseStream.Position = 0;
                // The extents and spacings are whole seconds of arc here. They are converted to
                // degrees and then to internal angles below.
                minX = reader.ReadInt32(byteOrder); // in sec
                maxX = reader.ReadInt32(byteOrder); // in sec
                minY = reader.ReadInt32(byteOrder); // in sec
                maxY = reader.ReadInt32(byteOrder); // in sec
                spacingNorthSouth = reader.ReadInt16(byteOrder); // in sec
                spacingEastWest = reader.ReadInt16(byteOrder); // in sec
                reader.ReadInt16(byteOrder); // Absent point grid value.
                var gridType = reader.ReadInt16(byteOrder); // Grid type (geoid: 1).
#if OTHER_DOMAIN_VERSION
                if (gridType != 1)
                {
                    return results;
                }
#endif

                var zComponentConversion = reader.ReadDouble(byteOrder);

                // Do not accept 0.
#if OTHER_DOMAIN_VERSION
                if (MathPrecision.AlmostZero(zComponentConversion))
                {
                    zComponentConversion = 1.0;
                }
#endif

                // A value of 2 means heights are stored as Int16 values and absent points carry
                // the internal invalid marker. Any other value means Int32 values and an absent
                // value of 9999 times the factor.
                var geoidValuesData = reader.ReadInt16(byteOrder);

                // Reserved.
                reader.ReadBytes(6);
                reader.ReadInt16(byteOrder);
                reader.ReadInt16(byteOrder);
                reader.ReadInt16(byteOrder);
                var typeOfVerticalDatum = reader.ReadInt16(byteOrder);
#if OTHER_DOMAIN_VERSION
                if (typeOfVerticalDatum == 0)
                {
                    ellipsoidName = "CLARK_1866_07";
                }
#endif

                reader.ReadInt16(byteOrder);
                reader.ReadInt16(byteOrder);
                reader.ReadDouble(byteOrder);
                reader.ReadDouble(byteOrder);
                reader.ReadInt16(byteOrder);
                reader.ReadInt16(byteOrder);
                reader.ReadSingle(byteOrder);
                reader.ReadInt16(byteOrder);

                // Reserve.
                reader.ReadBytes(2);

                // Seconds to degrees, for example 162000 s / 3600 = 45 degrees.
                minX = (minX / 3600.0).ToLatitude(AngularUnit.Sept);
                maxX = (maxX / 3600.0).ToLatitude(AngularUnit.Sept);
                minY = (minY / 3600.0).ToLongitude(AngularUnit.Sept);
                maxY = (maxY / 3600.0).ToLongitude(AngularUnit.Sept);
                spacingNorthSouth = (spacingNorthSouth / 3600.0).ToRawAngle(AngularUnit.Sept);
                spacingEastWest = (spacingEastWest / 3600.0).ToRawAngle(AngularUnit.Sept);

                // Parse data.
                var rows = ((int)((maxX - minX) / spacingNorthSouth + 0.5)) + 1;
                var columns = ((int)((maxY - minY) / spacingEastWest + 0.5)) + 1;
#if OTHER_DOMAIN_VERSION
                var invalidValue = geoidValuesData == 2 ? InvalidGeoidSeparation : 9999.0 * zComponentConversion;
#endif
                var heights = new List<List<Vector3D>>();
                for (int i = 0; i < rows; i++)
                {
                    var points = new List<Vector3D>();
                    heights.Add(points);
                    for (int j = 0; j < columns; j++)
                    {
                        double height = geoidValuesData == 2 ? reader.ReadInt16(byteOrder) : reader.ReadInt32(byteOrder);
#if OTHER_DOMAIN_VERSION
                        if (MathPrecision.AlmostEqual(height, invalidValue))
                        {
                            height = InvalidGeoidSeparation;
                        }
#endif

                        // Stored heights are divided by 1000 when read.
#if OTHER_DOMAIN_VERSION
                        height /= 1000.0;
#endif
                        var latitude = minX + (i * spacingNorthSouth);
                        var longitude = minY + (j * spacingEastWest);
#if OTHER_DOMAIN_VERSION
                        points.Add(new Vector3D(latitude, longitude, height));
#endif
                    }

                    // The read stops after a full row once the stream is used up, so a short file
                    // gives fewer rows rather than an exception at a row boundary.
                    if (reader.BaseStream.Position == reader.BaseStream.Length)
                    {
                        break;
                    }
                }

                // Rows are read south to north and appended in reverse, so the output starts with
                // the northernmost row.
                for (int i = heights.Count - 1; i >= 0; i--)
                {
                    results.AddRange(heights[i]);
                }
            }

            return results;
        }

        /// <summary>
        /// The extents are fixed for this format. The spacings come in unchanged from the caller
        /// and must already be set.
        /// </summary>
        private static IList<Vector3D> ReadDataNetherlands(IReadOnlyList<string> values, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = 50.313.ToLatitude(AngularUnit.Deg);
            minY = 3.123.ToLongitude(AngularUnit.Deg);
            maxX = 53.403.ToLatitude(AngularUnit.Deg);
            maxY = 7.273.ToLongitude(AngularUnit.Deg);
            var results = new List<Vector3D>();

            const char Delimiter = ' ';
            var latitudeCount = 0;
            // The last line is the southernmost row, so lines are walked from the end with the
            // latitude step counting up from minX.
            for (int i = values.Count - 1; i >= 0; i--)
            {
                var longitudeCount = 0;
                // Empty entries are kept when splitting. Repeated spaces produce empty fields that
                // become invalid points and still advance the longitude step.
                var geoidSpacingValues = values[i].Trim().Split(new[] { Delimiter });
                foreach (var value in geoidSpacingValues)
                {
                    var latitude = minX + (latitudeCount * spacingNorthSouth);
                    var longitude = minY + (longitudeCount * spacingEastWest);
                    double height;
                    // A height of 99.999 in the file is treated as absent.
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out height) || MathPrecision.AlmostEqual(height, 99.999))
                    {
                        height = InvalidGeoidSeparation;
                    }

                    results.Add(new Vector3D(latitude, longitude, height));
                    longitudeCount++;
                }

                latitudeCount++;
            }

            return results;
        }

        /// <summary>
        /// This reads a binary grid. It has a 4-byte byte-order flag, six doubles for the extents
        /// and spacings, a datum type, two further Int32 fields, and then one Single per node. Each
        /// row is followed by 60 bytes.
        /// </summary>
        private static IList<Vector3D> ReadDataNorway(object fileName, out double spacingNorthSouth, out double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;
            var results = new List<Vector3D>();

            using (var fileStream = File.OpenRead((string)fileName))
            using (var reader = new EndianAwareBinaryReader(fileStream))
            {
                // Byte order (NS/EW).
                var byteOrder = reader.ReadInt32() == 777 ? ByteOrder.BigEndian : ByteOrder.LittleEndian;

                // Header.
                minX = reader.ReadDouble(byteOrder);
                maxX = reader.ReadDouble(byteOrder);
                minY = reader.ReadDouble(byteOrder);
                maxY = reader.ReadDouble(byteOrder);
                spacingNorthSouth = reader.ReadDouble(byteOrder);
                spacingEastWest = reader.ReadDouble(byteOrder);

                var typeOfVerticalDatum = reader.ReadInt32(byteOrder);
                // Conversion to internal angles happens only for datum type 0. For any other type
                // the header values are used as stored.
                if (typeOfVerticalDatum == 0)
                {
                    minX = minX.ToLatitude(AngularUnit.Sept);
                    maxX = maxX.ToLatitude(AngularUnit.Sept);
                    minY = minY.ToLongitude(AngularUnit.Sept);
                    maxY = maxY.ToLongitude(AngularUnit.Sept);
                    spacingNorthSouth = spacingNorthSouth.ToRawAngle(AngularUnit.Sept);
                    spacingEastWest = spacingEastWest.ToRawAngle(AngularUnit.Sept);
                }

                reader.ReadInt32(byteOrder);
                reader.ReadInt32(byteOrder);

                var rows = ((int)((maxX - minX) / spacingNorthSouth + 0.5)) + 1;
                var columns = ((int)((maxY - minY) / spacingEastWest + 0.5)) + 1;
                var heights = new List<List<Vector3D>>();
                for (int i = 0; i < rows; i++)
                {
                    var points = new List<Vector3D>();
                    heights.Add(points);
                    for (int j = 0; j < columns; j++)
                    {
                        double geoidSeparation = reader.ReadSingle(byteOrder);

                        // Invalid.
#if OTHER_DOMAIN_VERSION
                        if (MathPrecision.AlmostZero(geoidSeparation) || MathPrecision.AlmostEqual(geoidSeparation, 9999.0))
                        {
                            geoidSeparation = InvalidGeoidSeparation;
                        }
#endif

                        var latitude = minX + (i * spacingNorthSouth);
                        var longitude = minY + (j * spacingEastWest);
#if OTHER_DOMAIN_VERSION
                        points.Add(new Vector3D(latitude, longitude, geoidSeparation));
#endif
                    }

                    // Skip rest of the block.
                    reader.ReadBytes(60);
                    if (reader.BaseStream.Position == reader.BaseStream.Length)
                    {
                        break;
                    }
                }

                // Rows are appended in reverse, so the output starts with the row at maxX.
                for (int i = heights.Count - 1; i >= 0; i--)
                {
                    results.AddRange(heights[i]);
                }
            }

            return results;
        }

        /// <summary>
        /// Lines are tab-separated as latitude, longitude and height, with points in any order.
        /// They are snapped onto a regular grid built from their extents and the caller's spacings.
        /// </summary>
        private static IList<Vector3D> ReadDataPolandGeoid2011(IReadOnlyList<string> values, Hemisphere hemisphere, ref double spacingNorthSouth, ref double spacingEastWest, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;
            var results = new List<Vector3D>();
            // A fixed en-US culture keeps the decimal point independent of the machine's settings.
            var culture = new CultureInfo("en-US");
            const string HeaderSeparator = "# XX ### YYYY.YYYYYYY ### YYYY.YYYYYYY #### H.HHHH ###HH.HHHH ### riN";
            const char Separator = '\t';
            for (int i = 0; i < values.Count; i++)
            {
                // Lines containing the column template header are skipped.
                if (values[i].Contains(HeaderSeparator))
                {
                    continue;
                }

                var dataLine = values[i].Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                if (dataLine.Length < 3)
                {
                    continue;
                }

                double latitude;
                if (double.TryParse(dataLine[0], NumberStyles.Float, culture, out latitude))
                {
                    // The file holds unsigned latitudes, so the given hemisphere supplies the
                    // sign.
                    latitude = ((hemisphere == Hemisphere.South ? -latitude : latitude).ToLatitude(AngularUnit.Sept));
                }

                double longitude;
                if (double.TryParse(dataLine[1], NumberStyles.Float, culture, out longitude))
                {
                    longitude = longitude.ToLongitude(AngularUnit.Sept);
                }

                // Data value.
                double geoidHeight;
                // A point is kept only if all three fields parsed. The extents grow only from kept
                // points.
                if (double.TryParse(dataLine[2], NumberStyles.Float, culture, out geoidHeight) && !double.IsNaN(latitude) && !double.IsNaN(longitude))
                {
                    UpdateExtends(ref minX, ref minY, ref maxX, ref maxY, latitude, longitude);
                    results.Add(new Vector3D(latitude, longitude, geoidHeight));
                }
            }

            // Data is not organized in a grid pattern.
            var rows = (int)((maxX - minX) / spacingNorthSouth + 0.5) + 1;
            var columns = (int)((maxY - minY) / spacingEastWest + 0.5) + 1;
            var gridResults = new List<Vector3D>(columns * rows);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    // Every node starts as invalid and stays so unless a point lands on it.
                    gridResults.Add(new Vector3D(minX + (i * spacingNorthSouth), minY + (j * spacingEastWest), InvalidGeoidSeparation));
                }
            }

            // Find the appropriate grid point for the given data point and update the grid value.
            foreach (var point in results)
            {
                // Each point goes to its nearest node, rounding half a spacing up. When two points
                // round to the same node, the later one in the file wins.
                int latitudeIndex = (int)((point.X - minX) / spacingNorthSouth + 0.5);
                int longitudeIndex = (int)((point.Y - minY) / spacingEastWest + 0.5);
                var gridIndex = latitudeIndex * columns + longitudeIndex;
                // Only the flat index is bounds-checked.
                if (gridIndex >= 0 && gridIndex < gridResults.Count)
                {
                    // The node keeps the point's own coordinates rather than the exact node
                    // position.
                    gridResults[gridIndex] = new Vector3D(point.X, point.Y, point.Z);
                }
            }

            return gridResults;
        }

        // Assumption is [dd mm ss] or a single value starting at offset.
        private static double ToAngle(object values, int offset, AngularUnit angularUnit)
        {
            if (values == null || ((string[])values).Length == 0 || offset >= ((string[])values).Length)
            {
                return double.NaN;
            }

            double angle;
            double degrees, minutes, seconds;
            switch (angularUnit)
            {
                case AngularUnit.Semicircle:
                    return double.NaN;
                case AngularUnit.Degree:
                case AngularUnit.Radians:
                case AngularUnit.Sept:
                    if (!double.TryParse(((string[])values)[offset], NumberStyles.Float, CultureInfo.InvariantCulture, out angle))
                    {
                        return double.NaN;
                    }

                    angle = angle.ToAngle(angularUnit);
                    break;
                case AngularUnit.Deg:
                    // The three-field form needs degrees, minutes and seconds at offset, offset+1
                    // and offset+2.
                    if (offset + 2 >= ((string[])values).Length)
                    {
                        return double.NaN;
                    }

                    if (!double.TryParse(((string[])values)[offset], NumberStyles.Float, CultureInfo.InvariantCulture, out degrees))
                    {
                        return double.NaN;
                    }

                    if (!double.TryParse(((string[])values)[offset + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
                    {
                        return double.NaN;
                    }

                    if (!double.TryParse(((string[])values)[offset + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        return double.NaN;
                    }

                    // For example, 45 30 36 gives 45 + 0.5 + 0.01 = 45.51 degrees, which is then
                    // taken as Sept.
                    angle = degrees + (minutes / 60.0) + (seconds / 3600.0);
                    angle = angle.ToAngle(AngularUnit.Sept);
                    break;
                default:
                    return double.NaN;
            }

            return angle;
        }

        /// <summary>
        /// The match is case-insensitive. MS selects the three-field form, DD a single value, and
        /// an empty token Rad. Any other token maps to Semicircle, which ToAngle rejects.
        /// </summary>
        private static AngularUnit ToAngularUnit(object value)
        {
            var data = ((string)value).ToUpperInvariant();
            if (data == "MS")
            {
                return AngularUnit.Deg;
            }

            if (data == "DD")
            {
                return AngularUnit.Degree;
            }

            if (data == "")
            {
                return AngularUnit.Radians;
            }

            return AngularUnit.Semicircle;
        }

        /// <summary>
        /// Callers seed the minima with double.MaxValue and the maxima with double.MinValue, so the
        /// first point sets both bounds. If no point is ever passed in, those seed values are what
        /// gets returned.
        /// </summary>
        private static void UpdateExtends(ref double minX, ref double minY, ref double maxX, ref double maxY, double ordinateX, double ordinateY)
        {
            if (ordinateX < minX)
            {
                minX = ordinateX;
            }

            if (ordinateX > maxX)
            {
                maxX = ordinateX;
            }

            if (ordinateY < minY)
            {
                minY = ordinateY;
            }

            if (ordinateY > maxY)
            {
                maxY = ordinateY;
            }
        }

        #endregion // Methods
    }
}
