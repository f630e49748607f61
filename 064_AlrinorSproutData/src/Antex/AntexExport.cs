/*
 * Writes antenna calibrations as ANTEX text, a fixed-column format with data in columns 1–60 and a
 * record label in columns 61–80. InitializeWriter creates the output file and WriteHeader writes
 * the header records. Each call to WriteGNSSAntenna writes one START…END OF ANTENNA block and
 * hands each record to a WriteKey helper. Each helper pads its fields to fixed widths so the label
 * starts at column 61. PadLeft and PadRight never truncate, so only fields cut with Substring are
 * sure to fit. Angles are converted to degrees, and offsets and corrections are multiplied by
 * 1000, with NaN written as 0.
 */
using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Dom.Gnss;
using NLog;

namespace Alrinor.Sprout.Data.Antex
{
    internal sealed partial class AntexExport : AntexFileBase
    {
        #region Constants

        /// <summary>
        /// Record labels that follow the 60 data columns, padded to 20 columns. NOAZI instead
        /// starts a data row and is padded to 5.
        /// </summary>
        private const string KeyComment = "COMMENT";
        private const string KeyAntexVersion = "ANTEX VERSION / SYST";
        private const string KeyPcvTypeRefant = "PCV TYPE / REFANT";
        private const string KeyEndOfHeader = "END OF HEADER";
        private const string KeyStartOfAntenna = "START OF ANTENNA";
        private const string KeyEndOfAntenna = "END OF ANTENNA";
        private const string KeyTypeSerialNo = "TYPE / SERIAL NO";
        private const string KeyMethByDate = "METH / BY / # / DATE";
        private const string KeyDazi = "DAZI";
        private const string KeyZen1Zen2Dzen = "ZEN1 / ZEN2 / DZEN";
        private const string KeyNoOfFrequencies = "# OF FREQUENCIES";
        private const string KeyValidFrom = "VALID FROM";
        private const string KeyValidUntil = "VALID UNTIL";
        private const string KeySinexCode = "SINEX CODE";
        private const string KeyStartOfFrequency = "START OF FREQUENCY";
        private const string KeyEndOfFrequency = "END OF FREQUENCY";
        private const string KeyStartOfFreqRMS = "START OF FREQ RMS";
        private const string KeyEndOfFreqRMS = "END OF FREQ RMS";
        private const string KeyNorthEastUp = "NORTH / EAST / UP";
        private const string KeyNoAzi = "NOAZI";

        /// <summary>
        /// Runs of blanks that fill unused columns, sized so that each record's fields add up to
        /// 60. For example, DAZI writes 2 + 6 + 52.
        /// </summary>
        private const string Whitespace = " ";
        private const string Whitespace2 = "  ";
        private const string Whitespace3 = "   ";
        private const string Whitespace4 = "    ";
        private static readonly string Whitespace10 = new string(' ', 10);
        private static readonly string Whitespace12 = new string(' ', 12);
        private static readonly string Whitespace20 = new string(' ', 20);
        private static readonly string Whitespace30 = new string(' ', 30);
        private static readonly string Whitespace40 = new string(' ', 40);
        private static readonly string Whitespace52 = new string(' ', 52);
        private static readonly string Whitespace54 = new string(' ', 54);
        private static readonly string Whitespace60 = new string(' ', 60);
        /// <summary>
        /// 59 '#' characters. Padded to 60, this line frames the application comment lines in the
        /// header.
        /// </summary>
        private static readonly string Comment59 = new string('#', 59);

        #endregion

        #region Fields
        /// <summary>
        /// Supplies the application information written as header comments.
        /// </summary>
        private readonly DataContext context;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Constructors
        /// <summary>
        /// The base constructor takes the file location from antexFileBase and runs before context
        /// is checked for null.
        /// </summary>
        public AntexExport(DataContext context, AntexFileBase antexFileBase)
            : base(antexFileBase)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }
        #endregion

        /// <summary>
        /// Replaces the extension of FileName in place, so later uses of FileName on this instance
        /// see the new name. For example, "ANT.001" with "atx" becomes "ANT.atx". The file is then
        /// created in Path, overwriting any file of that name. The caller owns the returned writer
        /// and must dispose it.
        /// </summary>
        private StreamWriter InitializeWriter(string fileExtension)
        {
            FileName = System.IO.Path.ChangeExtension(FileName, fileExtension);
            return System.IO.File.CreateText(System.IO.Path.Combine(Path, FileName));
        }

        /// <summary>
        /// Writes the version and PCV type records, an optional comment block, and the END OF
        /// HEADER record.
        /// </summary>
        private void WriteHeader(StreamWriter streamWriter, string version, string satelliteSystem, AntennaCorrectionKind antennaCorrectionKind)
        {
            // 8 + 12 + 40 = 60 columns, so a version of "1.4" becomes "     1.4". A
            // satelliteSystem longer than 40 characters would push the label to the right.
            streamWriter.Write(version.PadLeft(8));
            streamWriter.Write(Whitespace12);
            streamWriter.Write(satelliteSystem.PadRight(40));
            streamWriter.WriteLine(KeyAntexVersion.PadRight(20));

            // The correction kind text takes all 60 data columns. Nothing else is written on this
            // record.
            streamWriter.Write(AntexConversion.ToString(antennaCorrectionKind).PadRight(60));
            streamWriter.WriteLine(KeyPcvTypeRefant.PadRight(20));

            var applicationInformation = this.context.ApplicationInformation;
            // Without application information the header goes straight to END OF HEADER. With it,
            // five COMMENT records are written: a '#' rule, the company, the product, the version
            // and a second rule.
            if (applicationInformation != null)
            {
                streamWriter.Write(Comment59.PadRight(60));
                streamWriter.WriteLine(KeyComment.PadRight(20));

                streamWriter.Write(applicationInformation.CompanyName.PadRight(60));
                streamWriter.WriteLine(KeyComment.PadRight(20));

                streamWriter.Write(applicationInformation.ProductName.PadRight(60));
                streamWriter.WriteLine(KeyComment.PadRight(20));

                streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "Version: {0}", applicationInformation.Version).PadRight(60));
                streamWriter.WriteLine(KeyComment.PadRight(20));

                streamWriter.Write(Comment59.PadRight(60));
                streamWriter.WriteLine(KeyComment.PadRight(20));
            }
            streamWriter.Write(Whitespace60);
            streamWriter.WriteLine(KeyEndOfHeader.PadRight(20));
        }

        /// <summary>
        /// The records inside the block come in a fixed order: type and serial, method and date,
        /// DAZI, the zenith range, the frequency count, and then one block per frequency. Each
        /// frequency block holds NORTH / EAST / UP, the NOAZI row and, when present, the azimuth
        /// rows.
        /// </summary>
        private void WriteGNSSAntenna(StreamWriter streamWriter, IGNSSAntenna gnssAntenna, IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            //START OF ANTENNA
            streamWriter.Write(Whitespace60);
            streamWriter.WriteLine(KeyStartOfAntenna.PadRight(20));

            //TYPE / SERIAL NO
            WriteKeyTypeSerialNo(streamWriter, gnssAntenna, gnssAntennaCalibration);

            //METH / BY / # / DATE
            WriteKeyMethByDate(streamWriter, gnssAntennaCalibration);

            //DAZI
            WriteKeyDazi(streamWriter, gnssAntennaCalibration.AzimuthInterval);

            //ZEN1 / ZEN2 / DZEN
            WriteKeyZen1Zen2Dzen(streamWriter, gnssAntennaCalibration.MinZenith, gnssAntennaCalibration.MaxZenith, gnssAntennaCalibration.ZenithInterval);

            //# OF FREQUENCIES
            WriteKeyNoOfFrequencies(streamWriter, gnssAntennaCalibration.CalibrationValues.Count);

            foreach (var gnssAntennaFrequencyCalibration in gnssAntennaCalibration.CalibrationValues)
            {
                //for every frequency (L1/L2/L5)
                //skip frequencies without corrections
                if (gnssAntennaFrequencyCalibration.Value.Corrections == null)
                {
                    continue;
                }
                var gnssFrequency = gnssAntennaFrequencyCalibration.Key;

                //START OF FREQUENCY
                WriteKeyStartOfFrequency(streamWriter, gnssFrequency);

                //NORTH / EAST / UP 
                WriteKeyNorthEastUp(streamWriter, gnssAntennaFrequencyCalibration.Value);

                //NOAZI
                WriteNoAzimuthDependentCorrections(streamWriter, gnssAntennaFrequencyCalibration.Value);

                //Azimuth dependent lines
                if (gnssAntennaFrequencyCalibration.Value.Corrections.GetLength(0) > 1)
                {
                    // Row 0 of Corrections is the NOAZI row, so azimuth rows are written only when
                    // there are at least two rows.
                    WriteAzimuthDependentCorrections(streamWriter, gnssAntennaCalibration.AzimuthInterval, gnssAntennaFrequencyCalibration.Value);
                }

                //END OF FREQUENCY
                WriteKeyEndOfFrequency(streamWriter, gnssFrequency);
            }

            //END OF ANTENNA
            streamWriter.Write(Whitespace60);
            streamWriter.WriteLine(KeyEndOfAntenna.PadRight(20));
        }

        private void WriteKeyTypeSerialNo(StreamWriter streamWriter, IGNSSAntenna gnssAntenna, IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            // The name combines antenna type and radome as GNSSAntennaManager produces it, and is
            // padded and cut to exactly 20 columns.
            var antennaName = Alrinor.Sprout.Dom.Persistence.GNSSAntennaManager.Instance.GetIGSAntennaAndRadomeName(gnssAntenna);

            //Type
            streamWriter.Write(antennaName.PadRight(20).Substring(0, 20));

            //Serial No.
            var gnssAntennaSerialNumber = String.IsNullOrEmpty(gnssAntenna.SerialNumber) ? Whitespace20 : gnssAntenna.SerialNumber.PadRight(20).Substring(0, 20);
            // 20 + 20 + 10 + 10 = 60. A null or empty serial number leaves its 20 columns blank,
            // and a longer one is cut to 20.
            streamWriter.Write(gnssAntennaSerialNumber);
            streamWriter.Write(Whitespace10);
            streamWriter.Write(Whitespace10);

            streamWriter.WriteLine(KeyTypeSerialNo.PadRight(20));
        }
    
        /// <summary>
        /// Columns are method 20, agency 20, count 6, blank 4 and date 10, for 60 in all.
        /// SourceAgency is used unless it is null or empty, in which case Agency is used. Both
        /// agency values are cut to 20 columns; the method text is not.
        /// </summary>
        private void WriteKeyMethByDate(StreamWriter streamWriter, IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            streamWriter.Write(AntexConversion.ToString(gnssAntennaCalibration.Method).PadRight(20));

            if (!String.IsNullOrEmpty(gnssAntennaCalibration.SourceAgency))
            {
                streamWriter.Write(gnssAntennaCalibration.SourceAgency.PadRight(20).Substring(0, 20));
            }
            else
            {
                streamWriter.Write(gnssAntennaCalibration.Agency.PadRight(20).Substring(0, 20));
            }
            // The number of individual antennas calibrated is always written as 1, right-aligned
            // in 6 columns.
            const int numberOfGnssAntennaExams = 1;
            streamWriter.Write(numberOfGnssAntennaExams.ToString().PadLeft(6));
            streamWriter.Write(Whitespace4);
            var calibrationDate = gnssAntennaCalibration.Calibrated;
            // The date is formatted with the invariant culture, so month abbreviations are the
            // English ones whatever the thread culture; for example 05-Mar-21.
            var date = String.Format(CultureInfo.InvariantCulture, "{0:dd-MMM-yy}", calibrationDate);
            // A nine-character date such as 05-Mar-21 gets one trailing blank to fill its 10
            // columns.
            streamWriter.Write(date.PadRight(10));

            streamWriter.WriteLine(KeyMethByDate.PadRight(20));
        }

        /// <summary>
        /// Writes the azimuth increment record. The input is a raw angle that AntexConversion
        /// converts to degrees.
        /// </summary>
        private void WriteKeyDazi(StreamWriter streamWriter, double azimuthInterval)
        {
            streamWriter.Write(Whitespace2);
            // The interval is converted to the unit in degrees and written with one
            // decimal in 6 columns; 2+6+52 = 60.
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F1}", AntexConversion.ToAngleInUnit(azimuthInterval, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees)).PadLeft(6));
            streamWriter.Write(Whitespace52);
            
            streamWriter.WriteLine(KeyDazi.PadRight(20));
        }

        /// <summary>
        /// 2 + 3×6 + 40 = 60. An unset minimum becomes 0 and an unset maximum becomes 90 degrees;
        /// the interval gets no default. With both limits NaN and a 5-degree interval, the data
        /// reads "     0.0  90.0   5.0".
        /// </summary>
        private void WriteKeyZen1Zen2Dzen(StreamWriter streamWriter, double minZenith, double maxZenith, double zenithInterval)
        {
            streamWriter.Write(Whitespace2);
            //min Zenith can be Nan if nothing set
            var minZenithAntex = Double.IsNaN(minZenith) ? 0 : AntexConversion.ToAngleInUnit(minZenith, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees);
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F1}", minZenithAntex).PadLeft(6));
            //max Zenith can be Nan if nothing set
            var maxZenithAntex = Double.IsNaN(maxZenith) ? 90 : AntexConversion.ToAngleInUnit(maxZenith, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees);
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F1}", maxZenithAntex).PadLeft(6));
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F1}", AntexConversion.ToAngleInUnit(zenithInterval, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees)).PadLeft(6));
            streamWriter.Write(Whitespace40);
            
            streamWriter.WriteLine(KeyZen1Zen2Dzen.PadRight(20));
        }

        /// <summary>
        /// The count is right-aligned in 6 columns and followed by 54 blanks, so 12 gives "    12".
        /// </summary>
        private void WriteKeyNoOfFrequencies(StreamWriter streamWriter, int frequencies)
        {
            //# OF FREQUENCIES
            var calibrationValuesCount = frequencies;
            streamWriter.Write(calibrationValuesCount.ToString().PadLeft(6));
            streamWriter.Write(Whitespace54);

            streamWriter.WriteLine(KeyNoOfFrequencies.PadRight(20));
        }

        /// <summary>
        /// Writes 3 blanks, the frequency text and 54 blanks, so the label starts at column 61 only
        /// when the AntexConversion text is three characters long. WriteKeyEndOfFrequency uses the
        /// same layout, so the two records match.
        /// </summary>
        private void WriteKeyStartOfFrequency(StreamWriter streamWriter, GNSSFrequency gnssFrequency)
        {
            streamWriter.Write(Whitespace3);
            streamWriter.Write(AntexConversion.ToString(gnssFrequency));
            streamWriter.Write(Whitespace54);

            streamWriter.WriteLine(KeyStartOfFrequency.PadRight(20));
        }

        /// <summary>
        /// Uses the same layout as WriteKeyStartOfFrequency, but with the END OF FREQUENCY label.
        /// </summary>
        private void WriteKeyEndOfFrequency(StreamWriter streamWriter, GNSSFrequency gnssFrequency)
        {
            streamWriter.Write(Whitespace3);
            streamWriter.Write(AntexConversion.ToString(gnssFrequency));
            streamWriter.Write(Whitespace54);
            streamWriter.WriteLine(KeyEndOfFrequency.PadRight(20));
        }
        /// <summary>
        /// Each offset is multiplied by 1000 and written with two decimals in a 10-column field;
        /// 3×10 + 30 = 60. For example, a North value of 0.0612 becomes "     61.20".
        /// </summary>
        private void WriteKeyNorthEastUp(StreamWriter streamWriter, IGNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration)
        {
            //north/east/up can be NaN if pco calibration
            var northAntex = Double.IsNaN(gnssAntennaFrequencyCalibration.North) ? 0 : gnssAntennaFrequencyCalibration.North * 1000;
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F2}", northAntex).PadLeft(10));
            var eastAntex = Double.IsNaN(gnssAntennaFrequencyCalibration.East) ? 0 : gnssAntennaFrequencyCalibration.East * 1000;
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F2}", eastAntex).PadLeft(10));
            var upAntex = Double.IsNaN(gnssAntennaFrequencyCalibration.Up) ? 0 : gnssAntennaFrequencyCalibration.Up * 1000;
            streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F2}", upAntex).PadLeft(10));
            streamWriter.Write(Whitespace30);
            streamWriter.WriteLine(KeyNorthEastUp.PadRight(20));
        }

        /// <summary>
        /// Writes the NOAZI row from row 0 of Corrections. Three blanks and NOAZI fill 8 columns,
        /// then each zenith column adds one 8-column value. No label is added.
        /// </summary>
        private void WriteNoAzimuthDependentCorrections(StreamWriter streamWriter, IGNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration)
        {
            streamWriter.Write(Whitespace3);
            streamWriter.Write(KeyNoAzi.PadRight(5));

            //for every zenith direction write correction to file
            //first row holds the NOAZI correction
            for (var j = 0; j < gnssAntennaFrequencyCalibration.Corrections.GetLength(1); j++)
            {
                //correction can be Nan if no correction set
                var correctionAntex = Double.IsNaN(gnssAntennaFrequencyCalibration.Corrections[0, j]) ? 0 : gnssAntennaFrequencyCalibration.Corrections[0, j] * 1000;
                // For example, 0.0015 × 1000 is written as "    1.50".
                streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F2}", correctionAntex).PadLeft(8));
            }
            streamWriter.WriteLine();
        }

        /// <summary>
        /// Writes one line for each row from 1 to rowCount − 1. The first 8 columns hold the
        /// azimuth in degrees with one decimal. Each zenith value follows in 8 columns, as in the
        /// NOAZI row, so the values line up under it. The second parameter is the step between
        /// azimuth rows.
        /// </summary>
        private void WriteAzimuthDependentCorrections(StreamWriter streamWriter, double zenithInterval, IGNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration)
        {
            var zenithCount = gnssAntennaFrequencyCalibration.Corrections.GetLength(1);
            //for every azimuth (AzimuthCount) add every zenith direction correction (ZenithCount)

            var rowCount = gnssAntennaFrequencyCalibration.Corrections.GetLength(0);
            // With zero rows nothing is written. With a single row the loop below writes nothing
            // either.
            if (rowCount < 1)
            {
                return;
            }
            // For example, 74 rows with a 5-degree step give 73 azimuth lines, from 0.0 up to
            // 360.0.
            for (var i = 1; i < rowCount; i++)
            {
                // The first azimuth row i=1 is written at azimuth 0, row i at (i-1) steps. The
                // step is the azimuth interval the caller passes.
                streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F1}", AntexConversion.ToRawAngleInUnit((i - 1) * zenithInterval, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees)).PadLeft(8));

                // Zenith columns are written in the same order as in the NOAZI row.
                for (var j = 0; j < zenithCount; j++)
                {
                    //correction can be Nan if no correction set
                    var correctionAntex = Double.IsNaN(gnssAntennaFrequencyCalibration.Corrections[i, j]) ? 0 : gnssAntennaFrequencyCalibration.Corrections[i, j] * 1000;
                    streamWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:F2}", correctionAntex).PadLeft(8));
                }
                streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// Sets the disposed flag. The finally block makes sure the base disposal runs even if the
        /// branch throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    disposed = true;
                }
                else
                {
                    Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
