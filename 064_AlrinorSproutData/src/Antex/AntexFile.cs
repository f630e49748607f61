/*
 * Opens or creates ANTEX files and imports their receiver antennas in a single pass over the
 * lines, where the label of each line drives a small state machine. The current antenna,
 * calibration and frequency block are held in locals: START lines create them, and END lines
 * either hand them on or drop them. Unlabeled rows collect the phase center variations of the open
 * frequency block. Exports go to AntexExport, which writes to the same name and folder.
 */
namespace Alrinor.Sprout.Data.Antex
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data.AntInfo;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Reads the receiver antennas of an ANTEX file: the label of each line stands in columns 61-80; every
    /// antenna between START and END OF ANTENNA gives one calibration with, per frequency, its north/east/up
    /// offsets and its phase center variations (mm), over zenith and, when DAZI is not zero, over azimuth.
    /// Satellite antennas (a PRN as serial number) are skipped.
    /// </summary>
    internal sealed class AntexFile : AntexFileBase, IAntexFile
    {
        /// <summary>
        /// Stamped on the DataSource that every calibration of one import shares.
        /// </summary>
        private const string DataFormat = "ANTEX";

        /// <summary>
        /// Only these labels drive the import; a line whose label text is anything else, a COMMENT
        /// line for example, is handled like an unlabeled row.
        /// </summary>
        private static readonly HashSet<string> Labels = new HashSet<string>
        {
            "PCV TYPE / REFANT", "START OF ANTENNA", "TYPE / SERIAL NO", "METH / BY / # / DATE", "DAZI", "ZEN1 / ZEN2 / DZEN",
            "START OF FREQUENCY", "NORTH / EAST / UP", "END OF FREQUENCY", "END OF ANTENNA"
        };

        /// <summary>
        /// Private, so instances come only from Open and New.
        /// </summary>
        private AntexFile(string fileName, string path)
            : base(fileName, path)
        {
        }

        public static IAntexFile Open(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("ANTEX file not found.", fileName);
            }

            // The folder is made absolute, so FullPath still points at the file if the working
            // directory changes later.
            return new AntexFile(System.IO.Path.GetFileName(fileName), System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName)));
        }

        /// <summary>
        /// The file that an export writes (its extension is chosen by the export) in an existing folder.
        /// </summary>
        public static IAntexFile New(string fileName, string path)
        {
            // Only the folder is checked; the file itself need not exist yet.
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException(path);
            }

            return new AntexFile(fileName, path);
        }

        public ExportResult ExportGNSSAntenna(DataContext context, IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            // The export is disposed as soon as it returns its result, and also when it throws.
            using (var antexExport = new AntexExport(context, this))
            {
                return antexExport.ExportGNSSAntenna(gnssAntennas);
            }
        }

        public ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas)
        {
            return this.ImportGNSSAntenna(context, gnssAntennas, null);
        }

        /// <summary>
        /// Appends the antennas it finds to gnssAntennas without clearing the list or merging equal
        /// IGS names. A non-empty agency replaces each calibration's Agency, and the file's own
        /// value is kept in SourceAgency.
        /// </summary>
        public ImportResult ImportGNSSAntenna(DataContext context, IList<IGNSSAntenna> gnssAntennas, string agency)
        {
            var dataSource = new DataSource
            {
                Name = System.IO.Path.GetFileNameWithoutExtension(this.FullPath),
                OriginalFilename = this.FullPath,
                DataFormat = DataFormat
            };
            // Stays Unknown until a PCV TYPE line is read; every antenna started afterwards copies
            // the value in force at its START line.
            var correctionKind = AntennaCorrectionKind.Unknown;
            GNSSAntenna antenna = null;
            GNSSAntennaCalibration calibration = null;
            GNSSAntennaFrequencyCalibration frequencyCalibration = null;
            // One buffer is reused by every frequency block and emptied at the block's START.
            var rows = new List<double[]>();
            foreach (var line in File.ReadLines(this.FullPath))
            {
                // Phase center variation rows are longer than 60 columns too: they carry no label.
                var label = line.Length > 60 ? line.Substring(60).Trim() : string.Empty;
                if (!Labels.Contains(label))
                {
                    label = string.Empty;
                }
                switch (label)
                {
                    case "PCV TYPE / REFANT":
                        // The first column decides: A is passed on as ABS, R as REL, and anything
                        // else as null.
                        correctionKind = AntInfoConversion.ToAntennaCorrectionKind(line.StartsWith("A") ? "ABS" : line.StartsWith("R") ? "REL" : null);
                        break;
                    case "START OF ANTENNA":
                        antenna = new GNSSAntenna();
                        // The antenna is created here but gets its calibration only at END OF
                        // ANTENNA. An AzimuthInterval of 360 degrees means no azimuth dependence
                        // until a DAZI line says otherwise.
                        calibration = new GNSSAntennaCalibration
                        {
                            DataSource = dataSource,
                            CorrectionKind = correctionKind,
                            AzimuthInterval = ToRadians(360.0),
                            CalibrationValues = new Dictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration>()
                        };
                        break;
                    case "TYPE / SERIAL NO":
                        // Columns 21-40 hold the serial number. A letter followed by two digits,
                        // such as G05, is a satellite PRN, so the antenna is dropped; its blocks
                        // are still read into the calibration and then discarded.
                        var serial = line.Substring(20, 20).Trim();
                        if (serial.Length == 3 && char.IsLetter(serial[0]) && char.IsDigit(serial[1]) && char.IsDigit(serial[2]))
                        {
                            antenna = null;
                        }
                        else if (antenna != null)
                        {
                            // Columns 1-20 hold the antenna type, which becomes the IGS name after
                            // NormalizeIGSName.
                            antenna.IGSName = GNSSAntenna.NormalizeIGSName(line.Substring(0, 20).Trim());
                        }

                        break;
                    case "METH / BY / # / DATE":
                        if (calibration != null)
                        {
                            // The method is in columns 1-20, the agency in 21-40 and the date in
                            // 51-60; a method that is not in the enum becomes Unknown.
                            calibration.Method = AntexConversion.ToAntennaCalibrationMethod(line.Substring(0, 20).Trim());
                            calibration.Agency = line.Substring(20, 20).Trim();
                            calibration.SourceAgency = calibration.Agency;
                            if (!string.IsNullOrEmpty(agency))
                            {
                                calibration.Agency = agency;
                            }

                            DateTime calibrated;
                            // The date must be a two-digit day, a three-letter English month and a
                            // two-digit year; otherwise Calibrated keeps its earlier value.
                            if (DateTime.TryParseExact(line.Substring(50, 10).Trim(), "dd-MMM-yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out calibrated))
                            {
                                calibration.Calibrated = calibrated;
                            }
                        }

                        break;
                    case "DAZI":
                        // DAZI sits in columns 3-8. A value of 0.0 fails the > 0 test and keeps
                        // 360 degrees, and so does an unparsable field, which gives NaN. A value
                        // of 5.0 gives a 5 degree interval.
                        var dazi = Values(line, 2, 6, 1)[0];
                        calibration.AzimuthInterval = ToRadians(dazi > 0.0 ? dazi : 360.0);
                        break;
                    case "ZEN1 / ZEN2 / DZEN":
                        // Three six-column fields start at column 3; for example, 0.0, 90.0 and
                        // 5.0 set a zenith range of 0-90 degrees in 5 degree steps.
                        var zenith = Values(line, 2, 6, 3);
                        calibration.MinZenith = ToRadians(zenith[0]);
                        calibration.MaxZenith = ToRadians(zenith[1]);
                        calibration.ZenithInterval = ToRadians(zenith[2]);
                        break;
                    case "START OF FREQUENCY":
                        frequencyCalibration = new GNSSAntennaFrequencyCalibration();
                        rows.Clear();
                        break;
                    case "NORTH / EAST / UP":
                        // Three ten-column fields from column 1, given in millimeters and stored
                        // as meters.
                        var offsets = Values(line, 0, 10, 3);
                        frequencyCalibration.North = ToMeters(offsets[0]);
                        frequencyCalibration.East = ToMeters(offsets[1]);
                        frequencyCalibration.Up = ToMeters(offsets[2]);
                        break;
                    case "END OF FREQUENCY":
                        if (calibration != null)
                        {
                            // Row 0 holds the NOAZI values, the rows after it the azimuth dependent ones.
                            var pcv = rows;
                            // The size is the number of rows times the number of values in the
                            // first row: a NOAZI row plus 72 azimuth rows of 19 zenith values
                            // gives a 73 × 19 matrix, and no rows give 0 × 0.
                            frequencyCalibration.Corrections = new double[pcv.Count, pcv.Count == 0 ? 0 : pcv[0].Length];
                            for (var i = 0; i < pcv.Count; i++)
                            {
                                for (var j = 0; j < pcv[i].Length; j++)
                                {
                                    frequencyCalibration.Corrections[i, j] = ToMeters(pcv[i][j]);
                                }
                            }

                            // The frequency code is read from columns 4-6, so E07 is Galileo E5b.
                            // A code seen twice in one antenna overwrites the earlier block, and
                            // an unknown band number stops the whole import with an exception.
                            calibration.CalibrationValues[ToFrequency(line.Substring(3, 3))] = frequencyCalibration;
                        }

                        // With no open block, unlabeled lines outside START/END OF FREQUENCY are
                        // not taken as rows.
                        frequencyCalibration = null;

                        break;
                    case "END OF ANTENNA":
                        // Satellite antennas and antennas without a type name are dropped here;
                        // each kept antenna gets exactly one calibration.
                        if (antenna != null && !string.IsNullOrEmpty(antenna.IGSName))
                        {
                            antenna.Calibrations.Add(calibration);
                            gnssAntennas.Add(antenna);
                        }

                        antenna = null;
                        calibration = null;
                        break;
                    case "":
                        if (frequencyCalibration != null && line.Length > 8)
                        {
                            // "   NOAZI" or the azimuth (F8.1), then one F8.2 value per zenith.
                            var count = (line.TrimEnd().Length - 8) / 8;
                            rows.Add(Values(line, 8, 8, count));
                        }

                        break;
                }
            }

            return new ImportResult { DataSource = dataSource };
        }

        /// <summary>
        /// Reads count fixed-width fields starting at start. A field past the end of the line, or
        /// one that does not parse, gives NaN; the last field may be shorter than width.
        /// </summary>
        private static double[] Values(string line, int start, int width, int count)
        {
            var values = new double[count];
            for (var i = 0; i < count; i++)
            {
                var at = start + (i * width);
                double value;
                values[i] = at < line.Length && AntInfoConversion.TryParseDouble(line.Substring(at, System.Math.Min(width, line.Length - at)), out value) ? value : double.NaN;
            }

            return values;
        }

        private static double ToRadians(double degrees)
        {
            // Converts a degree value to the raw angle unit that the domain stores.
            return AntInfoConversion.ToRawAngle(degrees, AngularUnit.DecimalDegrees);
        }

        private static double ToMeters(double millimeters)
        {
            // Converts a millimeter value to the domain's distance unit.
            return AntInfoConversion.ToDistance(millimeters, LinearUnit.Millimeter);
        }

        private static GNSSFrequency ToFrequency(string code)
        {
            // Reverses AntexConversion.ToString: any letter not listed is read as GPS, while a
            // band number not listed throws InvalidDataException.
            var system = code[0] == 'R' ? SatelliteSystem.Glonass : code[0] == 'E' ? SatelliteSystem.Galileo : code[0] == 'C' ? SatelliteSystem.Beidou
                : code[0] == 'J' ? SatelliteSystem.QZSS : code[0] == 'S' ? SatelliteSystem.SBAS : code[0] == 'I' ? SatelliteSystem.IRNSS : SatelliteSystem.GPS;
            switch (code.Substring(1))
            {
                case "01": return new GNSSFrequency(system, FrequencyBand.L1);
                case "02": return new GNSSFrequency(system, FrequencyBand.L2);
                case "05": return new GNSSFrequency(system, FrequencyBand.L5);
                case "06": return new GNSSFrequency(system, FrequencyBand.E6);
                case "07": return new GNSSFrequency(system, FrequencyBand.E5b);
                case "08": return new GNSSFrequency(system, FrequencyBand.E5ab);
                default: throw new InvalidDataException("Unknown ANTEX frequency " + code + ".");
            }
        }
    }
}
