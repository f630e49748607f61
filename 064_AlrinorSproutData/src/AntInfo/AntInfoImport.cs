/*
 * Imports GNSS antenna calibrations from a fixed-column ANTINFO text file and merges them with the
 * antennas already held in the persistence catalog. ImportGNSSAntenna first loads the catalog's
 * antennas into a comparison set. It then reads an 11-line header into a default calibration and
 * reads seven-line antenna blocks until one fails or the file ends. Each block copies the default
 * calibration, adds GPS L1 and L2 eccentricities with 19 zenith corrections each, and is grouped
 * by IGS name in the gnssAntennas dictionary. The collected antennas are matched against the
 * catalog set, and the antennas not already present, or the catalog antennas they merged into, are
 * appended to the caller's list, while PutGNSSAntenna later writes the groups through a
 * caller-supplied work unit.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;

#endregion

namespace Alrinor.Sprout.Data.AntInfo
{
    internal sealed partial class AntInfoImport
        : AntInfoFileBase
    {
        /// <summary>
        /// Keeps the context and creates the name-keyed antenna groups before validating. If the
        /// context is null, the object is disposed through Dispose(true) and the exception is
        /// rethrown, because the caller never receives an instance to dispose and the base part was
        /// already built from antInfoFileBase.
        /// </summary>
        public AntInfoImport(DataContext context, AntInfoFileBase antInfoFileBase)
            : base(antInfoFileBase)
        {
            this.context = context;
            // Group keys are IGS antenna names compared with GNSSAntennaIGSNameComparer, so two
            // names that this comparer treats as equal share one group.
            this.gnssAntennas = new Dictionary<string, List<IGNSSAntenna>>(GNSSAntennaIGSNameComparer.Instance);

            try
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }
            }
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Exposes the dataSource field, which ImportGNSSAntenna hands to the header calibration
        /// and to its ImportResult after calling CreateDataSource.
        /// </summary>
        public IDataSource DataSource
        {
            get { return this.dataSource; }
        }

        public ImportResult Import()
        {
            this.ThrowIfDisposed();

            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the file and appends to the caller's list the antennas that are new to the
        /// catalog. It first stamps the given agency on every collected calibration, and its
        /// catalog match uses the non-strict calibration comparison (false), unlike the overload
        /// without an agency.
        /// </summary>
        public ImportResult ImportGNSSAntenna(IList<IGNSSAntenna> gnssAntennas, string agency)
        {
            this.ThrowIfDisposed();

            if (gnssAntennas == null)
            {
                throw new ArgumentNullException("localGNSSAntennas");
            }

            // Runs before the header is read, because TryReadHeader copies this.dataSource into
            // the default calibration.
            this.CreateDataSource();

            // Catalog antennas are collected with GNSSAntennaComparer, so antennas equal under
            // that comparer are kept once; file antennas are merged against this set below.
            var hashset = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
            var context = this.context;

            // Without a context or catalog the file is not read at all, and only what
            // this.gnssAntennas already holds reaches the merge loop.
            if ((context != null) && (context.Catalog != null))
            {
                using (var workUnit = ((ICatalogOperationUnitProvider)this.context.Catalog).BeginRead())
                {
                    // We need to create a working set of existing GNSS antennas, so that the antennas read
                    // from the file can be merged with the antennas already inside the catalog.
                    foreach (var gnssAntenna in workUnit.Get<GNSSAntenna>())
                    {
                        hashset.Add(gnssAntenna);
                    }

                    // The header and the antenna blocks share this one reader, so the first
                    // antenna read starts on the line right after the eleventh header line.
                    using (var streamReader = File.OpenText(this.FullPath))
                    {
                        IGNSSAntennaCalibration gnssAntennaCalibration = null;
                        // Must be assigned before the call because it is passed by reference;
                        // TryReadHeader resets it anyway.
                        var reversedZenithValues = false;

                        // First, we need to read the header of this ANTINFO file inside a single default 
                        // GNSS antenna calibration.
                        if (this.TryReadHeader(streamReader, out gnssAntennaCalibration, ref reversedZenithValues))
                        {
                            // Once the calibration header information is known, we can start to retrieve that information one
                            // antenna at a time.
                            while (this.TryCreateAndAddGNSSAntenna(streamReader, gnssAntennaCalibration, reversedZenithValues))
                            {
                            }
                        }
                    }
                }
            }

            // Walks every collected antenna group by group; by this point the file is closed and
            // the read unit disposed.
            foreach (var gnssAntennaList in this.gnssAntennas.Values)
            {
                foreach (var gnssAntenna in gnssAntennaList)
                {
                    // Here it is the place where we will record the agency in the calibration record
                    // keeping track of the original source agency.
                    foreach (var calibration in gnssAntenna.Calibrations)
                    {
                        // SourceAgency keeps the calibration's current agency, which is then
                        // replaced only when a non-empty agency is supplied; a null or empty
                        // agency leaves both values equal.
                        calibration.SourceAgency = calibration.Agency;

                        // Then we override the agency only if the agency is an actual valid string.
                        if (!string.IsNullOrEmpty(agency))
                        {
                            calibration.Agency = agency;
                        }
                    }

                    var alreadyExists = false;
                    // Returns the catalog antenna that absorbed or already holds this antenna's
                    // calibrations, or null when none accepted it; alreadyExists can be true only
                    // when a non-null antenna comes back.
                    var existing = AntInfoImport.TryMergeGNSSAntenna(hashset, gnssAntenna, false, out alreadyExists);

                    // We proceed only if the antenna is not already inside the repository 
                    // in the form of being recently added, or as registered.
                    if (!alreadyExists)
                    {
                        // Here gnssAntennas is the caller's list parameter, not the field. A
                        // merged catalog antenna is appended in place of the file antenna, so the
                        // caller receives the catalog instance.
                        if (existing != null)
                        {
                            gnssAntennas.Add(existing);
                        }
                        else
                        {
                            gnssAntennas.Add(gnssAntenna);
                        }
                    }
                }
            }

            var importResult = new ImportResult();
            importResult.DataSource = this.dataSource;
            // Counts the caller's whole list, so items it held before the call also make this
            // true.
            importResult.HasDataImported = (gnssAntennas.Count > 0);

            return importResult;
        }

        /// <summary>
        /// Does the same reading and merging as the overload with an agency, but leaves calibration
        /// agencies as read and matches against the catalog with the strict calibration comparison
        /// (true).
        /// </summary>
        public ImportResult ImportGNSSAntenna(IList<IGNSSAntenna> gnssAntennas)
        {
            this.ThrowIfDisposed();

            if (gnssAntennas == null)
            {
                throw new ArgumentNullException("localGNSSAntennas");
            }

            this.CreateDataSource();

            var hashset = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
            var context = this.context;

            if ((context != null) && (context.Catalog != null))
            {
                using (var workUnit = ((ICatalogOperationUnitProvider)this.context.Catalog).BeginRead())
                {
                    // We need to create a working set of existing GNSS antennas, so that the antennas read
                    // from the file can be merged with the antennas already inside the catalog.
                    foreach (var gnssAntenna in workUnit.Get<GNSSAntenna>())
                    {
                        hashset.Add(gnssAntenna);
                    }

                    using (var streamReader = File.OpenText(this.FullPath))
                    {
                        IGNSSAntennaCalibration gnssAntennaCalibration = null;
                        var reversedZenithValues = false;

                        // First, we need to read the header of this ANTINFO file inside a single default 
                        // GNSS antenna calibration.
                        if (this.TryReadHeader(streamReader, out gnssAntennaCalibration, ref reversedZenithValues))
                        {
                            // Once the calibration header information is known, we can start to retrieve that information one
                            // antenna at a time.
                            while (this.TryCreateAndAddGNSSAntenna(streamReader, gnssAntennaCalibration, reversedZenithValues))
                            {
                            }
                        }
                    }
                }
            }

            foreach (var gnssAntennaList in this.gnssAntennas.Values)
            {
                foreach (var gnssAntenna in gnssAntennaList)
                {
                    var alreadyExists = false;
                    // Uses strict comparison, the same one used when grouping antennas from the
                    // file.
                    var existing = AntInfoImport.TryMergeGNSSAntenna(hashset, gnssAntenna, true, out alreadyExists);

                    // We proceed only if the antenna is not already inside the repository 
                    // in the form of being recently added, or as registered.
                    if (!alreadyExists)
                    {
                        // We use the similar antenna already mapped inside the catalog if there is one.
                        if (existing != null)
                        {
                            gnssAntennas.Add(existing);
                        }
                        else
                        {
                            gnssAntennas.Add(gnssAntenna);
                        }
                    }
                }
            }

            var importResult = new ImportResult();
            importResult.DataSource = this.dataSource;
            // As in the other overload, this counts the caller's whole list, including items it
            // held before the call.
            importResult.HasDataImported = (gnssAntennas.Count > 0);

            return importResult;
        }

        public ImportResult ImportGNSSAntenna()
        {
            this.ThrowIfDisposed();

            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes every grouped antenna through the supplied work unit, including catalog antennas
        /// that BeginImport may have added to the groups. The typed foreach casts each IGNSSAntenna
        /// to GNSSAntenna, so any other implementation throws InvalidCastException.
        /// </summary>
        internal void PutGNSSAntenna(ICatalogOperationUnit workUnit)
        {
            foreach (var gnssAntennaList in this.gnssAntennas.Values)
            {
                foreach (GNSSAntenna gnssAntenna in gnssAntennaList)
                {
                    workUnit.Put<GNSSAntenna>(gnssAntenna, false);
                }
            }
        }

        /// <summary>
        /// Logs at error level through the class's NLog logger, appending a fixed number and this
        /// method's qualified name in parentheses to the message.
        /// </summary>
        internal void ReportError(string error)
        {
            Logger.Error(string.Format("{0} ({1}, {2})", error, 237, "Alrinor::Sprout::Data::AntInfo::AntInfoImport::ReportError"));
        }

        /// <summary>
        /// Consumes exactly eleven header lines but inspects only the first, third and sixth. It
        /// returns true once the eleventh line is read, and returns false after logging when the
        /// third line does not begin with ANTENNA ID or the file ends sooner. The returned
        /// calibration is the template copied by every antenna block, and reversedZenithValues
        /// tells those blocks to reverse their correction order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool TryReadHeader(StreamReader streamReader, out IGNSSAntennaCalibration gnssAntennaCalibration, ref bool reversedZenithValues)
        {
            // By choice, our implementation initializes the GNSS antenna calibration using the header
            // information and some default values that are overriden later on based on what we found while
            // processing the following lines of the ANTINFO file.
            gnssAntennaCalibration = new GNSSAntennaCalibration();
            gnssAntennaCalibration.DataSource = this.dataSource;
            gnssAntennaCalibration.CorrectionKind = AntennaCorrectionKind.Unknown;
            // Sets defaults of a zenith range from 0 to PI/2 radians (0 to 90 degrees), sampled
            // every 5 degrees, with one 360-degree azimuth step. That gives the 19 zenith values
            // (0, 5, ..., 90) that each antenna block supplies per frequency.
            gnssAntennaCalibration.MinZenith = 0.0;
            gnssAntennaCalibration.MaxZenith = System.Math.PI / 2.0d;
            gnssAntennaCalibration.ZenithInterval = AntInfoConversion.ToRawAngle(5.0d, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees);
            gnssAntennaCalibration.AzimuthInterval = AntInfoConversion.ToRawAngle(360.0d, Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees);
            reversedZenithValues = false;

            int index = 0;

            string line = streamReader.ReadLine();
            while (line != null)
            {
                switch (index)
                {
                    // Reads whitespace-separated tokens of the first header line by position, with
                    // angle brackets trimmed from each.
                    case 0:
                        {
                            var characters = new[] { ' ', '<', '>' };
                            var agency = string.Empty;

                            // Here we try to figure out the agency information. The first annotation line inside the header of the 
                            // antenna calibration file has additional information at the end of the line:
                            //  * SRC:IGS00 indicates the source of the antenna calibration.
                            //  * VERSION=13.3 indicates the version of the file.
                            var columns = line.Trim().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            if (columns.Length > 0)
                            {
                                var column = columns[0].Trim(characters);
                                // A first token ending in JSIM_ANT.001 marks the JSIMA layout,
                                // which TryCreateAndAddGNSSAntenna later selects through
                                // Agency.StartsWith("JSIMA").
                                if (column.EndsWith("JSIM_ANT.001", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    gnssAntennaCalibration.Agency = "JSIMA";
                                }
                            }

                            if (columns.Length > 1)
                            {
                                var column = columns[1].Trim(characters);

                                // This is intended to add the version of the file that we are assuming
                                // if the original format of the file allowed us to detect it.
                                if (column.StartsWith("VERSION=", StringComparison.InvariantCultureIgnoreCase)
                                    && (column.Length > 7))
                                {
                                    // Appends the text after VERSION= to any agency set above, so
                                    // VERSION=7 after a JSIM_ANT.001 token gives JSIMA7; a token
                                    // of exactly eight characters appends an empty string.
                                    gnssAntennaCalibration.Agency += column.Substring(8);
                                }

                                // columns[1] already came from a split on spaces, so subColumns[0]
                                // is that same token, and a TYP: prefix is recognised only when
                                // the second token itself is the TYP: one.
                                var subColumns = column.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (subColumns.Length > 0)
                                {
                                    var typeColumn = subColumns[0].Trim(characters);
                                    if (typeColumn.StartsWith("TYP:", StringComparison.InvariantCultureIgnoreCase)
                                        && (typeColumn.Length > 3))
                                    {
                                        // The correction kind read from a "TYP:" column replaces
                                        // the default.
                                        gnssAntennaCalibration.CorrectionKind = AntInfoConversion.ToAntennaCorrectionKind(string.Concat(typeColumn.Substring(4)));
                                    }
                                }
                            }

                            if (columns.Length > 2)
                            {
                                var column = columns[2].Trim(new[] { ' ', '<', '>', ',' });
                                if (column.StartsWith("SRC:IGS", StringComparison.InvariantCultureIgnoreCase)
                                    && (column.Length > 8))
                                {
                                    // The length check guarantees the nine characters that
                                    // Substring(7, 2) needs. For SRC:IGS05 the local agency
                                    // becomes 05, which is used only by the annotation branch
                                    // below.
                                    agency = column.Substring(7, 2);
                                }
                            }

                            // Only a line of exactly 80 characters is checked for an annotation
                            // from column 63 onward. A 16-character annotation replaces any agency
                            // set above: for XYZ 01/02/03 ABC after SRC:IGS05, Agency becomes
                            // XYZ05 ANTINFO and Calibrated is parsed from 01/02/03 as yy/MM/dd.
                            if (line.Length == 80)
                            {
                                // The annotation at the end of the line holds the agency and the date
                                // of the calibration in the format YY/MM/DD.
                                var annotation = line.Substring(63).Trim(new[] { '<', '>' });
                                if (!string.IsNullOrEmpty(annotation) && (annotation.Length == 16))
                                {
                                    gnssAntennaCalibration.Agency = annotation.Substring(0, 3);
                                    if (!string.IsNullOrEmpty(agency))
                                    {
                                        gnssAntennaCalibration.Agency = string.Concat(gnssAntennaCalibration.Agency, agency);
                                    }
                                    gnssAntennaCalibration.Agency = string.Concat(gnssAntennaCalibration.Agency, " ", "ANTINFO");

                                    DateTime temp;
                                    // An unparseable date leaves Calibrated unset on the template.
                                    if (DateTime.TryParseExact(annotation.Substring(4, 8), "yy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out temp))
                                    {
                                        gnssAntennaCalibration.Calibrated = temp;
                                    }
                                }
                            }
                        }
                        break;
                    // The third line must start with ANTENNA ID; otherwise the header is rejected,
                    // and the caller then reads no antenna at all.
                    case 2:
                        if (!line.StartsWith("ANTENNA ID"))
                        {
                            ReportError("Invalid number of lines inside the ANTINFO header.");
                            return false;
                        }
                        break;
                    // The sixth line gives the zenith range: the first two numeric tokens, with
                    // brackets stripped, become from and to. For tokens [0 and 90], from is 0 and
                    // to is 90, so the flag is true and each antenna's corrections are later
                    // reversed; fewer than two tokens leave the flag false.
                    case 5:
                        {
                            string[] items = line.Trim().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            int count = items.Length;
                            if (count > 1)
                            {
                                double from = Double.NaN;
                                double to = Double.NaN;

                                for (int index2 = 0; index2 < count; index2++)
                                {
                                    string item = items[index2].Trim(new char[] { '[', ']' });
                                    if (Double.IsNaN(from) && AntInfoConversion.TryParseDouble(item, out from))
                                    {
                                        continue;
                                    }

                                    if (Double.IsNaN(to) && AntInfoConversion.TryParseDouble(item, out to))
                                    {
                                        reversedZenithValues = (to > from) ? true : false;
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                index++;
                // Returning at eleven leaves the reader on the first antenna block; the lines not
                // handled by a case are read and ignored.
                if (index == 11)
                {
                    return true;
                }
                line = streamReader.ReadLine();
            }

            // Reached when the file ends before eleven lines were read.
            ReportError("Invalid number of lines inside the ANTINFO header.");
            return false;
        }

        /// <summary>
        /// Reads one seven-line block: a name and date line, then for L1 and for L2 an eccentricity
        /// line followed by two correction lines of 10 and 9 values. It returns false on any
        /// malformed line or when the file ends first, including the normal end after the last
        /// block, which logs Invalid antenna definition and ends the caller's loop. A block whose
        /// name is empty or NONE is read and dropped while still returning true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool TryCreateAndAddGNSSAntenna(StreamReader streamReader, IGNSSAntennaCalibration defaultGNSSAntennaCalibration, [MarshalAs(UnmanagedType.U1)] bool reversedZenithValues)
        {
            GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibrationL1 = null;
            GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibrationL2 = null;

            IGNSSAntenna gnssAntenna = new GNSSAntenna();
            // Gives each antenna its own copy of the header template; the cast requires the
            // template to be a GNSSAntennaCalibration, as TryReadHeader creates it.
            IGNSSAntennaCalibration gnssAntennaCalibration = new GNSSAntennaCalibration((GNSSAntennaCalibration)defaultGNSSAntennaCalibration);
            gnssAntennaFrequencyCalibrationL1 = null;
            List<double> corrections = new List<double>(19);
            gnssAntennaFrequencyCalibrationL2 = null;
            List<double> corrections1 = new List<double>(19);

            int index = 0;
            string line = streamReader.ReadLine();
            while (line != null)
            {
                switch (index)
                {
                    case 0:
                        string value = null;
                        // The name line must have at least 80 characters; a shorter line rejects
                        // the block.
                        if (line.Length >= 80)
                        {
                            // The agency copied from the header template chooses the name field:
                            // 16 characters for JSIMA files, otherwise 21 characters.
                            if (gnssAntennaCalibration.Agency.StartsWith("JSIMA"))
                            {
                                value = line.Substring(0, 16).Trim();

                                // Some antennas are identified in an odd way in the calibration file. If the 
                                // antenna manager does not know the manufacturer, we try to prefix the name with
                                // the manufacturer code found later on the line.
                                if (string.IsNullOrEmpty(GNSSAntennaManager.Instance.GetManufacturerName(value)))
                                {
                                    var text = line.Substring(20, 3).Trim();
                                    if (!string.IsNullOrEmpty(GNSSAntennaManager.Instance.GetManufacturerName(text)))
                                    {
                                        value = string.Concat(text, value);
                                    }
                                }
                            }
                            else
                            {
                                value = line.Substring(0, 21).Trim();
                            }

                            // The raw name is normalized and then mapped to an IGS name through
                            // GNSSAntennaManager; that result is the grouping key used at the end
                            // of this method.
                            gnssAntenna.IGSName = GNSSAntennaManager.Instance.GetIGSName(GNSSAntenna.NormalizeIGSName(value));

                            DateTime dateTime;
                            // Substring(72) takes everything from column 72, so only an
                            // 80-character line leaves the eight characters that "yy/MM/dd"
                            // accepts, such as 05/11/30. On any other line Calibrated keeps the
                            // value from the template copy.
                            if (DateTime.TryParseExact(line.Substring(72), "yy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime))
                            {
                                gnssAntennaCalibration.Calibrated = dateTime;
                            }
                        }
                        else
                        {
                            ReportError("Invalid antenna information definition.");
                            return false;
                        }
                        break;

                    case 1:
                        // The second line of the block holds the L1 north, east and up offsets.
                        if (!this.TryReadPhaseCenterEccentricities(line, out gnssAntennaFrequencyCalibrationL1))
                        {
                            ReportError("Invalid L1 eccentricities definition.");
                            return false;
                        }
                        break;

                    case 2:
                        // The third and fourth lines supply 10 and 9 L1 corrections, bringing the
                        // list to 19.
                        if (!this.TryReadPhaseCenterVariations(line, corrections, 10))
                        {
                            ReportError("Invalid L1 phase center variations definition.");
                            return false;
                        }
                        break;

                    case 3:
                        if (!this.TryReadPhaseCenterVariations(line, corrections, 9))
                        {
                            ReportError("Invalid L1 phase center variations definition.");
                            return false;
                        }
                        break;

                    case 4:
                        // The fifth line holds the L2 offsets, and the sixth and seventh lines
                        // fill the second list with 19 L2 corrections.
                        if (!this.TryReadPhaseCenterEccentricities(line, out gnssAntennaFrequencyCalibrationL2))
                        {
                            ReportError("Invalid L2 eccentricities definition.");
                            return false;
                        }
                        break;

                    case 5:
                        if (!this.TryReadPhaseCenterVariations(line, corrections1, 10))
                        {
                            ReportError("Invalid L2 phase center variations definition.");
                            return false;
                        }
                        break;

                    case 6:
                        if (!this.TryReadPhaseCenterVariations(line, corrections1, 9))
                        {
                            ReportError("Invalid L2 phase center variations definition.");
                            return false;
                        }
                        break;
                }
                index++;
                // Stops after the seventh line without reading further, leaving the reader on the
                // next block's first line.
                if (index == 7)
                {
                    break;
                }

                line = streamReader.ReadLine();
            }

            // line is null only when the file ended before seven lines were read; a completed
            // block always leaves the loop through the break with a non-null line.
            if (line == null)
            {
                ReportError("Invalid antenna definition.");
                return false;
            }

            // Reaching here means all seven lines parsed, so both lists hold exactly 19 values and
            // both eccentricity objects are non-null, matching the [1, 19] arrays below.
            if ((corrections.Count > 0) || (corrections1.Count > 0))
            {
                gnssAntennaCalibration.CalibrationValues = new Dictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration>();

                if (corrections.Count > 0)
                {
                    if (reversedZenithValues)
                    {
                        // List.Reverse works in place, so for a header range of 0 to 90 the first
                        // stored value is the last one read.
                        corrections.Reverse();
                    }

                    gnssAntennaFrequencyCalibrationL1.Corrections = new double[1, 19];

                    for (int index1 = 0; index1 < corrections.Count; index1++)
                    {
                        gnssAntennaFrequencyCalibrationL1.Corrections[0, index1] = corrections[index1];
                    }

                    // L1 and L2 corrections are stored under GPS frequencies only.
                    var gnssFrequency = new GNSSFrequency(Dom.Gnss.SatelliteSystem.GPS, FrequencyBand.L1);
                    gnssAntennaCalibration.CalibrationValues.Add(gnssFrequency, gnssAntennaFrequencyCalibrationL1);
                }

                if (corrections1.Count > 0)
                {
                    if (reversedZenithValues)
                    {
                        corrections1.Reverse();
                    }

                    gnssAntennaFrequencyCalibrationL2.Corrections = new double[1, 19];

                    for (int index2 = 0; index2 < corrections1.Count; index2++)
                    {
                        gnssAntennaFrequencyCalibrationL2.Corrections[0, index2] = corrections1[index2];
                    }

                    var gnssFrequency = new GNSSFrequency(Dom.Gnss.SatelliteSystem.GPS, FrequencyBand.L2);
                    gnssAntennaCalibration.CalibrationValues.Add(gnssFrequency, gnssAntennaFrequencyCalibrationL2);
                }

                gnssAntenna.Calibrations.Add(gnssAntennaCalibration);
            }

            // Antennas without a usable IGS name (empty or NONE) are not grouped and so are never
            // imported.
            if (!String.IsNullOrEmpty(gnssAntenna.IGSName)
                && !String.Equals(gnssAntenna.IGSName, "NONE"))
            {
                List<IGNSSAntenna> gnssAntennaList = null;
                // When a group with this name exists, a strict merge into one of its antennas
                // takes the place of adding. The new antenna is added only when no antenna in the
                // group accepted it or already held it.
                if (this.gnssAntennas.TryGetValue(gnssAntenna.IGSName, out gnssAntennaList))
                {
                    bool alreadyExists;
                    if (AntInfoImport.TryMergeGNSSAntenna(gnssAntennaList, gnssAntenna, true, out alreadyExists) == null)
                    {
                        gnssAntennaList.Add(gnssAntenna);
                    }
                }
                else
                {
                    gnssAntennaList = new List<IGNSSAntenna>();
                    this.gnssAntennas.Add(gnssAntenna.IGSName, gnssAntennaList);
                    gnssAntennaList.Add(gnssAntenna);
                }
            }
            return true;
        }

        /// <summary>
        /// Parses three 10-character fixed fields from the start of the line as north, east and up
        /// offsets in millimetres and converts them with ToDistance. For '      1.20     -0.40
        /// 65.10' that is north 1.2, east -0.4 and up 65.1 mm before conversion; the out value
        /// stays null unless all three fields parse.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool TryReadPhaseCenterEccentricities(string value, out GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration)
        {
            gnssAntennaFrequencyCalibration = null;

            // A line shorter than 30 characters cannot hold all three fields.
            if (value.Length >= 30)
            {
                double north = Double.NaN;
                double east = Double.NaN;
                double up = Double.NaN;

                if (!AntInfoConversion.TryParseDouble(value.Substring(0, 10), out north))
                {
                    ReportError("Invalid north eccentricity definition.");
                    return false;
                }
                else if (!AntInfoConversion.TryParseDouble(value.Substring(10, 10), out east))
                {
                    ReportError("Invalid east eccentricity definition.");
                    return false;
                }
                else if (!AntInfoConversion.TryParseDouble(value.Substring(20, 10), out up))
                {
                    ReportError("Invalid up eccentricity definition.");
                    return false;
                }
                else
                {
                    gnssAntennaFrequencyCalibration = new GNSSAntennaFrequencyCalibration();
                    gnssAntennaFrequencyCalibration.North = AntInfoConversion.ToDistance(north, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter);
                    gnssAntennaFrequencyCalibration.East = AntInfoConversion.ToDistance(east, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter);
                    gnssAntennaFrequencyCalibration.Up = AntInfoConversion.ToDistance(up, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter);

                    return true;
                }
            }
            else
            {
                ReportError("Invalid eccentricities definition.");
                return false;
            }
        }

        /// <summary>
        /// Appends count fields, each 6 characters wide and converted from millimetres, to the
        /// shared list. The line needs count * 6 characters: 60 for the ten-value line and 54 for
        /// the nine-value line. Values parsed before a failing field stay in the list, and a count
        /// of zero or less adds nothing and returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool TryReadPhaseCenterVariations(string value, List<double> corrections, int count)
        {
            if (value.Length >= count * 6)
            {
                if (0 < count)
                {
                    int index = 0;
                    int position = 0;
                    do
                    {
                        double correction = Double.NaN;
                        if (!AntInfoConversion.TryParseDouble(value.Substring(position, 6), out correction))
                        {
                            ReportError("Invalid phase center variation definition.");
                            return false;
                        }
                        else
                        {
                            corrections.Add(AntInfoConversion.ToDistance(correction, Alrinor.Sprout.Math.Units.LinearUnit.Millimeter));
                        }
                        index = index + 1;
                        position = position + 6;
                    }
                    while (index < count);
                }

                return true;
            }
            else
            {
                ReportError("Invalid phase center variation definition.");
                return false;
            }
        }

        /// <summary>
        /// Opens a read-write unit and adds each GNSSAntenna it returns to the group for its IGS
        /// name, so later merges also see catalog antennas. The unit is returned still open for the
        /// caller to dispose, and a null catalog throws before any unit is opened.
        /// </summary>
        private ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
        {
            List<IGNSSAntenna> gnssAntennaList = null;
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            else
            {
                // The expectation is that we will end having a list of GNSS antennas that can be used
                // to add new antennas currently collected in the dataset.
                var workUnit = ((ICatalogOperationUnitProvider)catalog).BeginReadWrite();
                // Requests entities for the AbstractPoint and GNSSAntenna types and filters them
                // down to GNSSAntenna instances.
                foreach (var gnssAntenna in workUnit.Get<Entity>(new[] { typeof(AbstractPoint), typeof(GNSSAntenna) }).OfType<GNSSAntenna>())
                {
                    gnssAntennaList = null;
                    if (!this.gnssAntennas.TryGetValue(gnssAntenna.IGSName, out gnssAntennaList))
                    {
                        gnssAntennaList = new List<IGNSSAntenna>();
                    }

                    gnssAntennaList.Add(gnssAntenna);
                    this.gnssAntennas.AddOrUpdate(gnssAntenna.IGSName, gnssAntennaList);
                }

                return workUnit;
            }
        }

        /// <summary>
        /// Offers the antenna to each candidate in enumeration order and returns the first one
        /// whose TryMergeCalibration succeeds or sets alreadyExists. A candidate that fails and
        /// leaves the flag false is skipped, so when null is returned alreadyExists is false. With
        /// a HashSet source, the candidate that wins depends on the set's enumeration order.
        /// </summary>
        private static IGNSSAntenna TryMergeGNSSAntenna(IEnumerable<IGNSSAntenna> gnssAntennas, IGNSSAntenna gnssAntenna, [MarshalAs(UnmanagedType.U1)] bool strictCalibrationSetComparison, out bool alreadyExists)
        {
            alreadyExists = false;

            foreach (var mergeAntenna in gnssAntennas)
            {
                if (!mergeAntenna.TryMergeCalibration(gnssAntenna, strictCalibrationSetComparison, ref alreadyExists))
                {
                    if (!alreadyExists)
                    {
                        continue;
                    }
                }

                return mergeAntenna;
            }

            return null;
        }

        /// <summary>
        /// Holds no resources of its own, so both paths pass straight to the base, with the finally
        /// making the base call run on the disposing path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Gives access to the catalog used for the comparison set; the constructor rejects null.
        /// </summary>
        private readonly DataContext context;
        /// <summary>
        /// Stamped on the header template calibration and on each ImportResult.
        /// </summary>
        private DataSource dataSource;
        /// <summary>
        /// Holds antennas from the file and from BeginImport, grouped by IGS name; it is shared by
        /// the readers, both import overloads and PutGNSSAntenna.
        /// </summary>
        private Dictionary<string, List<IGNSSAntenna>> gnssAntennas;
        /// <summary>
        /// One static NLog logger for the class, used only by ReportError.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
