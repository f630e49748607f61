/*
 * Turns the position lines of an SP3 file into precise ephemerides in a single pass. The pass
 * keeps the time of the last epoch line and stamps each following satellite line with its GPS week
 * and time of week. It also converts kilometers to meters and microseconds to seconds. The
 * DataSource is created once, on demand, and shared.
 */
namespace Alrinor.Sprout.Data.Sp3
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Reads the precise orbits of an SP3 file (versions a, c, d): each epoch line "*  yyyy mm dd hh mm ss.ssssssss"
    /// (GPS time) is followed by one position line per satellite, "P" + satellite id, then x, y, z in km and the
    /// clock in microseconds; 0.000000 positions and 999999.999999 clocks mark missing values.
    /// </summary>
    internal sealed partial class Sp3Import
    {
        /// <summary>
        /// The start of GPS time; epoch lines are measured in seconds from it with no leap-second
        /// shift, because the file already counts GPS time.
        /// </summary>
        private static readonly DateTime GpsEpoch = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        public Sp3Import(DataContext context, Sp3FileBase sp3FileBase)
            : base(sp3FileBase)
        {
            this.context = context;
            this.existingGNSSMessageGroups = new List<IGNSSMessageGroup>();
        }

        private void CreateDataSource()
        {
            // Created once; later calls keep the same instance.
            if (this.dataSource == null)
            {
                this.dataSource = new DataSource
                {
                    Name = System.IO.Path.GetFileNameWithoutExtension(this.FullPath),
                    OriginalFilename = this.FullPath,
                    DataFormat = "SP3"
                };
            }
        }

        private List<IGNSSPreciseEphemeris> CreateGNSSPreciseEphemerides()
        {
            var ephemerides = new List<IGNSSPreciseEphemeris>();
            GPSTime epoch = null;
            foreach (var line in File.ReadLines(this.FullPath))
            {
                if (line.StartsWith("* ", StringComparison.Ordinal))
                {
                    // After the star, fields 0-5 are year, month, day, hour, minute and fractional
                    // seconds. A seconds field of 30.5 is added as 30.5 s, so sub-second epochs
                    // are kept.
                    var fields = line.Substring(1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var seconds = double.Parse(fields[5], CultureInfo.InvariantCulture);
                    var dateTime = new DateTime(int.Parse(fields[0], CultureInfo.InvariantCulture), int.Parse(fields[1], CultureInfo.InvariantCulture), int.Parse(fields[2], CultureInfo.InvariantCulture),
                        int.Parse(fields[3], CultureInfo.InvariantCulture), int.Parse(fields[4], CultureInfo.InvariantCulture), 0, DateTimeKind.Utc).AddSeconds(seconds);
                    epoch = new GPSTime((dateTime - GpsEpoch).TotalSeconds);
                }
                else if (epoch != null && line.Length >= 60 && line[0] == 'P')
                {
                    // A blank system column, as in version a files, means GPS.
                    var letter = line[1] == ' ' ? 'G' : line[1];
                    var system = letter == 'R' ? SatelliteSystem.Glonass : letter == 'E' ? SatelliteSystem.Galileo : letter == 'C' ? SatelliteSystem.Beidou
                        : letter == 'J' ? SatelliteSystem.QZSS : letter == 'S' ? SatelliteSystem.SBAS : letter == 'I' ? SatelliteSystem.IRNSS : SatelliteSystem.GPS;
                    var number = byte.Parse(line.Substring(2, 2), CultureInfo.InvariantCulture);
                    var x = Value(line, 4);
                    var y = Value(line, 18);
                    var z = Value(line, 32);
                    // An all-zero position marks a missing satellite, so that satellite gets no
                    // ephemeris at all, clock included.
                    if (x == 0.0 && y == 0.0 && z == 0.0)
                    {
                        continue;
                    }

                    // A clock of 1.5 microseconds becomes 1.5e-6 s, and the 999999.999999 marker
                    // becomes NaN.
                    var clock = Value(line, 46);
                    // Toe is the time of week rounded to whole seconds, so an epoch 12.6 s into
                    // the week gives 13.
                    ephemerides.Add(new GNSSPreciseEphemeris
                    {
                        SatelliteId = new GNSSSatelliteId(system, number),
                        Source = EphemerisSource.SP3,
                        WN = (ushort)epoch.GPSWeek,
                        Toe = (uint)System.Math.Round(epoch.TimeOfWeek),
                        X = x * 1000.0,
                        Y = y * 1000.0,
                        Z = z * 1000.0,
                        ClockError = clock >= 999999.0 ? double.NaN : clock * 1e-6
                    });
                }
            }

            return ephemerides;
        }

        /// <summary>
        /// Each value is a 14-column field starting at column 4, 18, 32 or 46; a field that does
        /// not parse throws FormatException and ends the read.
        /// </summary>
        private static double Value(string line, int start)
        {
            return double.Parse(line.Substring(start, 14), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void dispose()
        {
        }
    }
}
