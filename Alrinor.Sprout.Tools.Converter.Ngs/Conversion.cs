using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alrinor.Sprout.Tools.Converter.Ngs
{
    /// <summary>
    /// Turns the Blue Book B file input (the key=value station and session list of the NGS export) and its session
    /// equipment (DAT) file into the B file: 80-column records, each starting with a sequence number (columns 1-6) and
    /// its record code (7-10): *10* the job, *12* one per session occupation, *80* a control point, *86* its heights.
    /// </summary>
    public static class Conversion
    {
        /// <summary>
        /// Writes the B file (the input's name with the extension .B) beside the B file input. False when an input
        /// file is missing or holds no station.
        /// </summary>
        /// <param name="jobCode">The job code.</param>
        /// <param name="agencyCode">The processing agency code.</param>
        /// <param name="processingDate">The processing date, yyyyMMdd.</param>
        /// <param name="dataIdentifierFileName">The session equipment file: "point serial data-media-id" per line.</param>
        /// <param name="bFileInputFileName">The B file input.</param>
        /// <param name="utcOffsetMinutes">The local time's offset from UTC, in minutes.</param>
        /// <param name="launchEditor">Whether the caller starts the B file editor afterwards (nothing to do here).</param>
        /// <param name="agencyName">The name of the agency the file goes to.</param>
        public static bool ConvertToNgsBf1(string jobCode, string agencyCode, string processingDate, string dataIdentifierFileName,
            string bFileInputFileName, int utcOffsetMinutes, bool launchEditor, string agencyName)
        {
            if (!File.Exists(dataIdentifierFileName) || !File.Exists(bFileInputFileName))
            {
                return false;
            }

            var serialNumbers = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var line in File.ReadAllLines(dataIdentifierFileName))
            {
                var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int serialNumber;
                if (parts.Length >= 2 && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out serialNumber) && !serialNumbers.ContainsKey(parts[0]))
                {
                    serialNumbers.Add(parts[0], serialNumber.ToString("D4", CultureInfo.InvariantCulture));
                }
            }

            // Each block of the input starts with "n.index=n" (a station) or "NS713 Session: n" (a session).
            var stations = new List<Dictionary<string, string>>();
            var sessions = new List<Dictionary<string, string>>();
            Dictionary<string, string> block = null;
            foreach (var line in File.ReadAllLines(bFileInputFileName))
            {
                if (line.StartsWith("NS713 Session:", StringComparison.Ordinal))
                {
                    block = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    sessions.Add(block);
                    continue;
                }

                var equals = line.IndexOf('=');
                if (equals <= 0)
                {
                    continue;
                }

                var key = line.Substring(0, equals);
                if (key.EndsWith(".index", StringComparison.Ordinal))
                {
                    block = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    stations.Add(block);
                }

                if (block != null)
                {
                    block[key] = line.Substring(equals + 1);
                }
            }

            if (stations.Count == 0)
            {
                return false;
            }

            var records = new List<string>();
            records.Add("*10*" + Column(agencyCode, 6) + Column(processingDate, 8) + Column(jobCode, 10) + Column(agencyName, 10)
                        + (utcOffsetMinutes / 60.0).ToString("+00.0;-00.0", CultureInfo.InvariantCulture));

            foreach (var session in sessions)
            {
                foreach (var role in new[] { "Reference", "Rover" })
                {
                    string pointId = Value(session, role + ".pointid");
                    records.Add("*12*" + Column(SerialNumber(serialNumbers, pointId, records.Count), 4) + Column(pointId, 16)
                                + Column(Time(Value(session, role + ".interval_start")), 13) + Column(Time(Value(session, role + ".interval_end")), 13)
                                + Column(Millimetres(Value(session, role + ".antenna_height"), 6), 6));
                }
            }

            for (var i = 0; i < stations.Count; i++)
            {
                var station = stations[i];
                string pointId = Value(station, "pointid");
                string serialNumber = SerialNumber(serialNumbers, pointId, i + 1);
                records.Add("*80*" + Column(serialNumber, 4) + Column(pointId, 30)
                            + Angle(Value(station, "wgs84lat"), 2, 'N', 'S') + Angle(Value(station, "wgs84long"), 3, 'E', 'W'));
                records.Add("*86*" + Column(serialNumber, 4) + "  " + Column(Millimetres(Value(station, "orthoheight"), 7), 7)
                            + Column(Millimetres(Value(station, "geoidsep"), 7), 7) + Column(Millimetres(Value(station, "wgs84ellipht"), 7), 7));
            }

            var output = new StringBuilder();
            for (var i = 0; i < records.Count; i++)
            {
                output.AppendLine(Column(((i + 1) * 10).ToString("D6", CultureInfo.InvariantCulture) + records[i], 80));
            }

            File.WriteAllText(Path.ChangeExtension(bFileInputFileName, ".B"), output.ToString());
            return true;
        }

        private static string Value(IDictionary<string, string> block, string key)
        {
            string value;
            return block.TryGetValue(key, out value) ? value : string.Empty;
        }

        private static string SerialNumber(IDictionary<string, string> serialNumbers, string pointId, int fallback)
        {
            string serialNumber;
            return serialNumbers.TryGetValue(pointId ?? string.Empty, out serialNumber) ? serialNumber : fallback.ToString("D4", CultureInfo.InvariantCulture);
        }

        private static string Column(string value, int width)
        {
            value = value ?? string.Empty;
            return value.Length > width ? value.Substring(0, width) : value.PadRight(width);
        }

        // A decimal value in metres as whole millimetres, right-aligned; blank when missing.
        private static string Millimetres(string metres, int width)
        {
            double value;
            if (!double.TryParse(metres, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return new string(' ', width);
            }

            return Math.Round(value * 1000).ToString("0", CultureInfo.InvariantCulture).PadLeft(width);
        }

        // Decimal degrees as (D)DDMMSSsssss and the hemisphere letter; blank when missing.
        private static string Angle(string degrees, int degreeDigits, char positive, char negative)
        {
            double value;
            if (!double.TryParse(degrees, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return new string(' ', degreeDigits + 10);
            }

            var hemisphere = value < 0 ? negative : positive;
            var totalSeconds = Math.Round(Math.Abs(value) * 3600 * 100000);
            var wholeDegrees = Math.Floor(totalSeconds / (3600 * 100000.0));
            totalSeconds -= wholeDegrees * 3600 * 100000;
            var minutes = Math.Floor(totalSeconds / (60 * 100000.0));
            totalSeconds -= minutes * 60 * 100000;
            return wholeDegrees.ToString(new string('0', degreeDigits), CultureInfo.InvariantCulture)
                   + minutes.ToString("00", CultureInfo.InvariantCulture)
                   + totalSeconds.ToString("0000000", CultureInfo.InvariantCulture)
                   + hemisphere;
        }

        // "MM/dd/yyyy HH:mm:ss" as yyyyMMddHHmm; blank when missing.
        private static string Time(string value)
        {
            DateTime time;
            return DateTime.TryParseExact(value, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                       ? time.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture)
                       : string.Empty;
        }
    }
}
