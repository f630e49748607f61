/*
 * Builds the metadata tree of one acquisition session (session, project, survey plans, survey
 * lines and per-event sensor recordings) from a session folder, from an images folder plus an
 * event folder, or from a zip archive. Generate calls the path-based calculateFlightStructure,
 * which checks and extracts an archive to a temporary folder and works out the images folder and
 * the flight folders. The tuple-based calculateFlightStructure then reads each flight's logs
 * through a raw data reader and groups the images by camera and lens model. It then builds the
 * node tree, reads the installation description files and creates position calculators, matches
 * events to images per flight or across concatenated flights, and fills one frame per event. The
 * settings loaded at construction and the calculator dictionaries rebuilt on each run are shared
 * between these steps. Problems are gathered as OR-ed Status flags rather than exceptions where
 * possible.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// Generates the metadata structure of an acquisition session.
    /// </summary>
    public class FlightStructureGenerator
    {
        #region Private attribute
        /// <summary>
        /// Name fragments of the per-flight logs, looked up by index throughout: 0 events, 1
        /// positions, 2 orientations, 3 camera data (also reported as the gimbal device log), 4
        /// status, 5 raw GNSS. Reordering this array changes which file every lookup finds.
        /// </summary>
        static string[] sensORrawDataLogNameFragments = new string[]
        {
            "_Events.log",
            "_Position.log",
            "_CameraOrientation.log",
            "_CameraData.log",
            "_Status.log",
            "_RawGNSS.dat"
        };
        /// <summary>
        /// Suffixes of the alternative raw data files. Only index 1 is searched for, both to choose
        /// the second reader type and to find flight folders when no event log exists.
        /// </summary>
        static string[] rawDataFileExtensions = new string[]
        {
            "1.dat",
            "2.dat"
        };
        /// <summary>
        /// Lower-case suffixes compared against lower-cased paths by isImageFile, so the case of a
        /// file name does not matter, but any other suffix for the same format is not recognised.
        /// </summary>
        static string[] imageFileExtensions = new string[]
        {
            ".jpg",
            ".tif",
            ".dng"
        };
        /// <summary>
        /// The description file names below are matched by getFullName as substrings anywhere in a
        /// path, searched recursively, so a file with a longer name that contains one of them is
        /// also accepted.
        /// </summary>
        static string descriptionSensorFilename = "metaData_SensorDescription.json";
        static string descriptionGimbalFilename = "metaData_GimbalDescription.json";
        static string descriptionGNSSAntennaFilename = "metaData_GNSSAntennaDescription.json";
        static string descriptionGNSSDeviceFilename = "metaData_GNSSDevice.json";
        static string descriptionVehicleFilename = "metaData_VehicleDescription.json";
        /// <summary>
        /// Can be changed through the static ExpectedMainLogFile property, so a new value applies
        /// to every instance and to every later getMainLogFile lookup.
        /// </summary>
        static string expectedMainLogFile = "MainLogsNED_Analyzed.txt";

        /// <summary>
        /// Pattern given to Directory.EnumerateFiles for the event, position and orientation
        /// lookups; the name fragment filter is applied to its results afterwards.
        /// </summary>
        static string rawLogSearchPattern = "*.log";
        /// <summary>
        /// Name of the image timing log, written next to the images' folder (in its parent) when
        /// LogEventPosition is on.
        /// </summary>
        static string imageLog = "ImagesLog.txt";

        /// <summary>
        /// First entry of calibrationFileNameList. getFile tries entries in list order, so a file
        /// with this name wins over any extension added later.
        /// </summary>
        static string gimbalCalibrationnFileName = "GimbalCalibration.json";

        /// <summary>
        /// Prefixes of the survey plan names and ids; each gets a two-digit flight number appended,
        /// giving Core_01, Core_02 and so on.
        /// </summary>
        static string subGroup = "Core";
        static string subGroupName = "Core";
        /// <summary>
        /// Name given to every raw GNSS DeviceLog entry of the session.
        /// </summary>
        static string gnssRawLogName = "GNSS";

        /// <summary>
        /// Name of the single project node of each session; projectId below is its id.
        /// </summary>
        static string projectName = "Flights plan";

        /// <summary>
        /// Written as a pair into every Position by calculatePosition, in the same order as the
        /// ItemsChoiceType entries there.
        /// </summary>
        static string EPSGId = "7407";
        static string EPSGName = "Wgs84Data";
        static string projectId = "Project id";

        static string sessionName = "Session";
        /// <summary>
        /// Compared with lower-cased extensions, so an archive ending in upper-case .ZIP is
        /// accepted too.
        /// </summary>
        static string sessionFileExtension = ".zip";

        /// <summary>
        /// Id given to every Session node, the same for every generation.
        /// </summary>
        static ulong SessionId = 101;
        /// <summary>
        /// Largest allowed gap between two consecutive valid events in validateEvents; a longer gap
        /// marks the later event invalid.
        /// </summary>
        static TimeSpan MAX_MAIN_LOG_DURATION = new TimeSpan(1, 0, 0);
        /// <summary>
        /// Case-sensitive and anchored at the end, so only paths ending exactly in lower-case .ubx
        /// are taken as raw GNSS logs.
        /// </summary>
        static Regex gnssRawLogPattern = new Regex(@"\.ubx$");

        /// <summary>
        /// Calculators keyed by flight folder path. They are recreated on every structure
        /// calculation, filled by calculatePositionCalculators, then read when the project
        /// positions and sensor recordings are built. Either every flight gets an entry or none
        /// does, which is why readers test Any() before indexing.
        /// </summary>
        Dictionary<string, PositionCalculator> positionCalculators;
        /// <summary>
        /// Plain position calculators created only in the lever arm mode, filled alongside
        /// positionCalculators. They give the second position stored in each
        /// TimeAndPositionContext. Stays null in the other modes, so readers check it before use.
        /// </summary>
        Dictionary<string, PositionCalculator> rawPositionCalculators;
        /// <summary>
        /// Suffixes tried in order when looking for a sensor calibration file. It starts with the
        /// gimbal calibration name and grows through addCameraFileExtension.
        /// </summary>
        List<string> calibrationFileNameList;
        string sensorName;
        string sensorSN;
        string outFolder;
        bool verbose;
        bool skipWrongRecords;
        bool interpolateEventPosition;
        bool doLoggingEvents;
        /// <summary>
        /// Loaded by readParameters in the constructor. Generation reads it and also changes it
        /// (MaxEventMissed, and the by-reference matching call), so these changes carry over to
        /// later Generate calls on the same instance.
        /// </summary>
        Configuration settings;
        /// <summary>
        /// Shared by all instances and created in the static constructor, so it exists before any
        /// instance logs.
        /// </summary>
        static TraceSource traceSource;
        #endregion

        #region Constructor
        static FlightStructureGenerator()
        {
            traceSource = new TraceSource("MetadataMaker");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlightStructureGenerator"/> class.
        /// </summary>
        public FlightStructureGenerator()
        {
            calibrationFileNameList = new List<string>
            {
                gimbalCalibrationnFileName
            };

            // Both options default to on; callers can switch them off through SkipWrongRecords and
            // InterpolateEventPosition before generating.
            skipWrongRecords = true;
            interpolateEventPosition = true;

            traceSource.TraceEvent(System.Diagnostics.TraceEventType.Information, 0, "FlightStructureGenerator init");

            // Settings are read once here, so changes to the settings file made after construction
            // are not seen by this instance.
            readParameters();
        }
        #endregion

        #region Public members

        /// <summary>
        /// <c>true</c> if verbose mode output in console is activated, otherwise <c>false</c>.
        /// </summary>
        public bool VerboseMode
        {
            get { return verbose; }
            set { verbose = value; }
        }

        /// <summary>
        /// <c>true</c> if events received with wrong time and or sequence number have to be skip, otherwise <c>false</c>.
        /// </summary>
        public bool SkipWrongRecords
        {
            get { return skipWrongRecords; }
            set { skipWrongRecords = value; }
        }

        /// <summary>
        /// Passed to every position calculator that calculatePositionCalculators creates, so it
        /// must be set before Generate runs.
        /// </summary>
        public bool InterpolateEventPosition
        {
            get { return interpolateEventPosition; }
            set { interpolateEventPosition = value; }
        }

        /// <summary>
        /// <c>true</c> if log raw data files output are activated, otherwise <c>false</c>.
        /// </summary>
        public bool LogEventPosition
        {
            // Besides being passed to each raw data reader, this also turns on the image timing
            // log and the concatenated event log written by this class.
            get { return doLoggingEvents; }
            set { doLoggingEvents = value; }
        }

        /// <summary>
        /// Sensor name
        /// </summary>
        public string SensorName
        {
            get
            { return sensorName; }
            set
            { sensorName = value; }
        }

        /// <summary>
        /// Sensor serial number
        /// </summary>
        public string SensorSN
        {
            get { return sensorSN; }
            set { sensorSN = value; }
        }

        /// <summary>
        /// Output folder name
        /// </summary>
        public string OutFolder
        {
            get { return outFolder; }
            set { outFolder = value; }
        }

        /// <summary>
        /// Expected main log file name
        /// </summary>
        public static string ExpectedMainLogFile
        {
            get { return expectedMainLogFile; }
            set { expectedMainLogFile = value; }
        }

        /// <summary>
        /// Computes the start time of the mission based on the provided mission name
        /// </summary>
        /// <param name="missionName">The name of the mission. The expected format is xxxxxx_yyyy-mm-dd_hh-nn-ss</param>
        /// <returns>The UTC start time of the mission.<br/>
        /// The function returns <c>null</c> on error.
        /// </returns>
        /// <remarks>
        /// The expected format for the mission name must comply with the following rules:<br/>
        /// 
        /// <list type="bullet">
        /// <item>the fragments have to be separated by "_"</item>
        /// <item>the first fragment can be anything</item>
        /// <item>the second fragment must be in the format "yyyy-mm-dd"</item>
        /// <item>the third fragment must be in the format "hh-nn-ss"</item>
        /// </list>
        /// 
        /// </remarks>
        public DateTime? ParseMissionName(string missionName)
        {
            // Splits on '_' and needs exactly three fragments, then splits the second and third on
            // '-' and needs three parts in each. A name with four fragments, or a time part such
            // as 10-20 with only two parts, returns null at once. A part such as 07 parses as 7.
            char[] delim = new char[1];
            delim[0] = '_';
            string[] frag = missionName.Split(delim);
            if (frag.Count() == 3)
            {
                delim[0] = '-';
                string[] datePart = frag[1].Split(delim);
                string[] timePart = frag[2].Split(delim);
                if (datePart.Count() == 3 && timePart.Count() == 3)
                {
                    try
                    {
                        // Only FormatException and OverflowException are caught and logged (both
                        // give null). Any other exception from building the value, such as the one
                        // DateTime raises for a month of 13, reaches the caller.
                        return new DateTime(int.Parse(datePart[0]), int.Parse(datePart[1]), int.Parse(datePart[2]), int.Parse(timePart[0]), int.Parse(timePart[1]), int.Parse(timePart[2]), System.DateTimeKind.Utc);
                    }
                    catch (FormatException e)
                    {
                        logMessageToConsole(e.Message);
                    }
                    catch (OverflowException e)
                    {
                        logMessageToConsole(e.Message);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether logged data are already contains the gps epoch to utc shift.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <param name="gpsUtcOffset">If the method succeed the value contains the gps to utc offset value, otherwise -1</param>
        /// <returns>
        /// <c>true</c> if the log contains the gps to utc shift, otherwise <c>false</c>.
        /// </returns>
        static public bool hasGpsUtcOffset(string sessionFolder, out int gpsUtcOffset)
        {
            // -1 means "not known". calculateFlightStructure tests for the same value to decide
            // whether to look again for the next flight.
            gpsUtcOffset = -1;
            RawDataReader.GnssDeviceDescription gnssDevice = default(RawDataReader.GnssDeviceDescription);
            // The GNSS device description is searched recursively under sessionFolder by substring
            // match, and the first match is used.
            string jsonGnss = getGnssDeviceFile(sessionFolder);

            // Success needs both a file and a successful read; the offset is then taken from the
            // file as it stands.
            if (!string.IsNullOrWhiteSpace(jsonGnss) && RawDataReader.DescriptionFileReader.readGnssDevice(jsonGnss, out gnssDevice))
            {
                gpsUtcOffset = gnssDevice.GpsUtcOffset;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Verifies that archive is valid.
        /// </summary>
        /// <param name="fullName">The session archive file full path.</param>
        /// <returns>Status flag</returns>
        static public Status CheckArchive(string fullName)
        {
            // Only the case of the extension is ignored. A file that cannot be opened, or cannot
            // be read as an archive, raises from FileStream or the zip reader instead of returning
            // a Status.
            FileInfo fi = new FileInfo(fullName);
            if (fi.Extension.ToLower() != sessionFileExtension)
            {
                return Status.InvalidZipExtension;
            }
            using (FileStream zipToOpen = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
            {
                using (Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(zipToOpen))
                {
                    // Any entry counts. An archive with no entries is the only case that gives
                    // InvalidZipEntriesNumber.
                    if (zf.Count() > 0)
                        return Status.none;
                    else
                        return Status.InvalidZipEntriesNumber;

                }
            }
        }

        /// <summary>
        /// Adds the file extension for camera output.
        /// </summary>
        /// <param name="extension">The file extension.</param>
        public void addCameraFileExtension(string extension)
        {
            // A value without a dot gets one in front, so "xml" becomes ".xml". getFile then
            // matches it as a case-insensitive path suffix, after the gimbal calibration name that
            // is already in the list.
            if (!extension.Contains("."))
            {
                extension = "." + extension;
            }
            calibrationFileNameList.Add(extension);
        }

        /// <summary>
        /// Searches files ending with the string specified by the filename parameter.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <param name="filename">The filename partial name.</param>
        /// <returns></returns>
        private IEnumerable<string> getFile(string sessionFolder, string filename)
        {
            // Accepts the exact suffix or its all-lower-case form. For example, "2.DAT" matches
            // paths ending in 2.DAT or 2.dat but not 2.Dat. The query is lazy, so the disk is read
            // again each time it is enumerated.
            IEnumerable<string> files = Directory.EnumerateFiles(sessionFolder, "*.*", SearchOption.AllDirectories)
                .Where(s => s.EndsWith(filename) || s.EndsWith(filename.ToLower()));
            return files;
        }

        /// <summary>
        /// Gets the event log files.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <returns></returns>
        private IEnumerable<string> getEventLogFiles(string sessionFolder)
        {
            // Tries a case-sensitive match on the events fragment first, and only if that finds
            // nothing retries ignoring case. The result is a lazy query and may be empty, never
            // null.
            IEnumerable<string> allFiles = Directory.EnumerateFiles(sessionFolder, rawLogSearchPattern, SearchOption.AllDirectories);
            IEnumerable<string> files = allFiles.Where(s => s.Contains(sensORrawDataLogNameFragments[0]));
            if (!files.Any())
            {
                files = allFiles.Where(s => s.ToLower().Contains(sensORrawDataLogNameFragments[0].ToLower()));
            }
            return files;
        }

        /// <summary>
        /// Gets the folders containing an event log file.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <returns></returns>
        private IEnumerable<string> getEventLogFolders(string sessionFolder)
        {
            // Gives one entry per event log, so a folder holding two matching logs is listed
            // twice; callers that key by parsed folder time drop the repeat.
            IEnumerable<string> files = getEventLogFiles(sessionFolder);
            if (files == null)
            {
                return null;
            }
            return files.Select(s => new FileInfo(s).DirectoryName);
        }

        /// <summary>
        /// Gets the position log files.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <returns></returns>
        private IEnumerable<string> getPositionLogFiles(string sessionFolder)
        {
            // Same two-step lookup as getEventLogFiles, using the positions fragment.
            IEnumerable<string> allFiles = Directory.EnumerateFiles(sessionFolder, rawLogSearchPattern, SearchOption.AllDirectories);
            IEnumerable<string> files = allFiles.Where(s => s.Contains(sensORrawDataLogNameFragments[1]));
            if (!files.Any())
            {
                files = allFiles.Where(s => s.ToLower().Contains(sensORrawDataLogNameFragments[1].ToLower()));
            }
            return files;
        }

        /// <summary>
        /// Gets the orientation log files.
        /// </summary>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <returns></returns>
        private IEnumerable<string> getOrientationLogFiles(string sessionFolder)
        {
            // Same two-step lookup as getEventLogFiles, using the orientations fragment.
            IEnumerable<string> allFiles = Directory.EnumerateFiles(sessionFolder, rawLogSearchPattern, SearchOption.AllDirectories);
            IEnumerable<string> files = allFiles.Where(s => s.Contains(sensORrawDataLogNameFragments[2]));
            if (!files.Any())
            {
                files = allFiles.Where(s => s.ToLower().Contains(sensORrawDataLogNameFragments[2].ToLower()));
            }
            return files;
        }

        /// <summary>
        /// Finds the session parent directory from the location of the session archive.
        /// </summary>
        /// <param name="folder">The folder path.</param>
        /// <returns>The parent directory, or <c>null</c> if no archive is found.</returns>
        private string findParentDirectory(string folder)
        {
            // Prefers an archive directly in folder, and only searches subfolders when there is
            // none. The first archive found decides the result.
            IEnumerable<string> files = Directory.EnumerateFiles(folder, "*.*", SearchOption.TopDirectoryOnly).Where(s => s.ToLower().EndsWith(sessionFileExtension));
            if (files == null || !files.Any())
            {
                files = Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories).Where(s => s.ToLower().EndsWith(sessionFileExtension));
            }
            if (files.Any())
            {
                // Goes three levels up from the archive: an archive at /a/b/c/d/s.zip has
                // directory d, whose parent is c, whose parent b is returned as /a/b. Any missing
                // level gives null.
                return Directory.GetParent(Directory.GetParent(files.First())?.FullName)?.Parent?.FullName;
            }
            return null;
        }

        /// <summary>
        /// Maps the time references.
        /// </summary>
        /// <param name="timeReferences">The time references.</param>
        /// <returns></returns>
        public SortedList<double, DateTime> MapTimes(List<RawDataReader.UAVEvent> timeReferences)
        {
            return null;
        }

        /// <summary>
        /// Gets the session folders.
        /// </summary>
        /// <param name="sessionDirectory">The session directory path.</param>
        /// <param name="imagesPath">The images path.</param>
        /// <param name="eventDatPath">Raw data folder.</param>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <param name="lstSessionFolders">Images folder and flight folders list</param>
        /// <returns></returns>
        Status getSessionFolders(string sessionDirectory, string imagesPath, string eventDatPath, out string sessionFolder, out Tuple<string, List<string>> lstSessionFolders)
        {
            // Three modes, tried in order: a session directory found by its archive; an explicit
            // images path plus event path; and otherwise the event path alone, scanned for images
            // and folders. The out values stay null unless a mode sets them.
            FileInfo fi = new FileInfo(eventDatPath);
            DirectoryInfo di = new DirectoryInfo(eventDatPath);

            lstSessionFolders = null;
            sessionFolder = null;

            if (!string.IsNullOrWhiteSpace(sessionDirectory))
            {
                // A null result means no archive was found anywhere under sessionDirectory.
                string parentDir = findParentDirectory(sessionDirectory);
                if (parentDir == null)
                {
                    return Status.InvalidSessionFolder;
                }
                else
                {
                    if (!String.IsNullOrEmpty(parentDir))
                    {
                        sessionFolder = parentDir;
                    }
                }

                // The flight folders and images folder are found from the resolved parent
                // directory, not from sessionDirectory itself.
                lstSessionFolders = getAllflightPath(parentDir);
                return Status.none;
            }
            else if (!String.IsNullOrEmpty(imagesPath) && !String.IsNullOrEmpty(eventDatPath))
            {
                // When the event path is an existing file, only the archive check runs. Both out
                // values stay null, so the next step reports missing images and events unless the
                // caller has already extracted the archive.
                if (fi.Exists)
                {
                    Status status = CheckArchive(fi.FullName);
                    if (status != Status.none)
                    {
                        return status;
                    }
                    else
                        return Status.none;
                }
                else if (di.Exists)
                {
                    // A directory event path serves as the session folder, and flight folders are
                    // the event log folders under it whose names parse as mission names.
                    lstSessionFolders = getAllflightPath(imagesPath, eventDatPath);
                    sessionFolder = eventDatPath;
                    return Status.none;
                }
                else
                    return Status.InvalidEventPath;
            }
            else if (lstSessionFolders == null)
            {
                // Reached whenever neither earlier mode applies, since lstSessionFolders was set
                // to null above. Every distinct directory that holds any file becomes a flight
                // folder.
                sessionFolder = eventDatPath;
                var allFiles = Directory.EnumerateFiles(sessionFolder, "*.*", SearchOption.AllDirectories);
                List<string> sessionPath = new List<string>();
                foreach (var file in allFiles)
                {
                    FileInfo fnt = new FileInfo(file);
                    if (!sessionPath.Contains(fnt.DirectoryName))
                    {
                        sessionPath.Add(fnt.DirectoryName);
                    }
                }
                string sessionEventsFolder = string.Empty;
                // The images folder is the directory of the first image the enumeration yields;
                // other image directories are not used.
                var files = Directory.EnumerateFiles(sessionFolder, "*.*", SearchOption.AllDirectories).Where(s => isImageFile(s));
                if (files.Any())
                {
                    sessionEventsFolder = Path.GetDirectoryName(files.First());
                    lstSessionFolders = new Tuple<string, List<string>>(sessionEventsFolder, sessionPath);
                }
                // Success needs both an image and at least one folder; otherwise this falls
                // through to InvalidSessionFolder.
                if (files.Any() && sessionPath.Any())
                {
                    return Status.none;
                }
            }
            return Status.InvalidSessionFolder;
        }

        /// <summary>
        /// Generates the flight structure.
        /// </summary>
        /// <param name="generationContext">The generation context.</param>
        /// <returns></returns>
        public Sessions Generate(DataGenerationContext generationContext)
        {
            // The finally block writes the temporary storage, the flights and the status into the
            // context even when an exception was thrown. The caller therefore always receives the
            // temporary folder that may need cleaning up.
            Status generationStatus = Status.none;
            List<FlightContext> flights = new List<FlightContext>();
            GenericHelpers.TemporaryStorage tmpPath = null;

            Sessions session = null;
            try
            {
                session = calculateFlightStructure(generationContext.SessionFolder,
                                generationContext.ImagesPath,
                                generationContext.EventsPath,
                                generationContext.AlgorithmType,
                                ref tmpPath,
                                ref flights,
                                out generationStatus);
            }
            catch (Exception e)
            {
                // Any exception becomes GenerationFailed, replacing flags already gathered, and
                // the method returns null.
                generationStatus = Status.GenerationFailed;
                traceSource?.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, e.Message);
            }
            finally
            {
                generationContext.TmpStorage = tmpPath;
                generationContext.FlightData = flights;
                generationContext.GenerationStatus = generationStatus;
            }
            return session;
        }

        /// <summary>
        /// Generates the session.
        /// </summary>
        /// <param name="sessionDirectory">The session directory path, if specified imagesPath and evtFile must be null.</param>
        /// <param name="imagesPath">The images path.</param>
        /// <param name="evtFile">The Event file path or session archive.</param>
        /// <param name="positionCalculatorType">Type of the position calculator.</param>
        /// <param name="tmpPath">The temporary storage used to extract the archive.</param>
        /// <param name="flightData">The flight data.</param>
        /// <param name="generationStatus">The generation status.</param>
        /// <returns></returns>
        private Sessions calculateFlightStructure(string sessionDirectory, string imagesPath, string evtFile, PositionCalculatorType positionCalculatorType, ref GenericHelpers.TemporaryStorage tmpPath, ref List<FlightContext> flightData, out Status generationStatus)
        {
            generationStatus = Status.none;
            tmpPath = null;
            try
            {
                // Only an existing file with the session archive extension is treated as an
                // archive; any other path is passed on unchanged to getSessionFolders.
                FileInfo fi = new FileInfo(evtFile);
                if (fi.Exists)
                {
                    if (fi.Extension.ToLower() == sessionFileExtension)
                    {
                        generationStatus = CheckArchive(fi.FullName);
                        if (generationStatus != Status.none)
                        {
                            return null;
                        }
                        else
                        {
                            // Extraction goes to a new folder under the system temp path, named
                            // from the local time to the second, with a "session" subfolder.
                            var tmpExtractionPath = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"), "session");
                            tmpPath = new GenericHelpers.TemporaryStorage(tmpExtractionPath);
                            // A failed creation stops generation with
                            // UnableToCreateTemporaryFolder. tmpPath is still handed back through
                            // the ref parameter.
                            if (!tmpPath.Create())
                            {
                                generationStatus = Status.UnableToCreateTemporaryFolder;
                                return null;
                            }
                            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(fi.FullName))
                            {
                                zip.ExtractAll(tmpPath.Path);
                            }
                        }
                    }
                }
                if (tmpPath != null)
                {
                    DirectoryInfo tmpDir = new DirectoryInfo(tmpPath.Path);
                    var folders = tmpDir.GetDirectories();
                    // From here the extracted folder takes the place of the archive path, so
                    // getSessionFolders sees a directory.
                    evtFile = tmpPath.Path;
                }

                Tuple<string, List<string>> lstSessionFolders = null;
                // sessionDirectory is overwritten through the out parameter with the resolved
                // session folder, which the next call uses to find the description files.
                generationStatus = getSessionFolders(sessionDirectory, imagesPath, evtFile, out sessionDirectory, out lstSessionFolders);
                if (generationStatus != Status.none)
                {
                    return null;
                }
                // -1 makes the next step read the GPS–UTC offset from the GNSS device description
                // instead of using a given value.
                return calculateFlightStructure(lstSessionFolders, sessionDirectory, positionCalculatorType, out generationStatus, ref flightData, -1);
            }
            catch (Exception e)
            {
                traceSource.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, e.Message);
                generationStatus = Status.GenerationFailed;
                return null;
            }
        }

        /// <summary>
        /// Computes the flight structure.
        /// </summary>
        /// <param name="sessionFolders">The images folder and the flight folders.</param>
        /// <param name="sessionFolder">The session folder path.</param>
        /// <param name="positionCalculatorType">Type of the position calculator.</param>
        /// <param name="generationStatus">The generation status.</param>
        /// <param name="flightData">The flight data.</param>
        /// <param name="gpsUtcOffset">The Gps-Utc offset. Per default the value is not specified and will be read from the log file if present.</param>
        /// <returns></returns>
        Sessions calculateFlightStructure(Tuple<string, List<string>> sessionFolders, string sessionFolder, PositionCalculatorType positionCalculatorType, out Status generationStatus, ref List<FlightContext> flightData, int gpsUtcOffset = -1)
        {
            generationStatus = Status.none;
            // Item2 holds the flight folders and Item1 the images folder. Both must be present,
            // and each missing one adds its own flag: a missing images folder gives noImageFound
            // (1), and with no flight folders as well the result is 1 | 2 = 3.
            bool validFlightPathFolders = (sessionFolders != null) && sessionFolders.Item2.Any();
            bool processFineFolder = (sessionFolders != null) && !String.IsNullOrWhiteSpace(sessionFolders.Item1);

            if (!(processFineFolder && validFlightPathFolders))
            {
                if (!processFineFolder)
                {
                    generationStatus = Status.noImageFound;
                }
                if (!validFlightPathFolders)
                {
                    generationStatus |= Status.noEventsFound;
                }
                return null;
            }

            // Reads every image under the images folder, sorted by path. Images for which no
            // information can be read are dropped.
            List<ImageInformation> allImages = GetImageInformationList(sessionFolders.Item1);

            if (LogEventPosition && allImages.Any())
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(allImages.First().Filename);
                // The timing log goes into the parent of the first image's folder.
                var logPath = Path.Combine(fi.Directory.Parent.FullName, imageLog);
                GenerateImageLogFile(allImages, logPath);
            }

            // Groups are built once from all images and shared by every flight below.
            List<ImageGroup> groups = getImageGroups(allImages);

            // An empty list here means no image gave any information, although images were found
            // when the folders were resolved.
            if (!allImages.Any())
            {
                generationStatus = Status.noDateTimeInImages;
                return null;
            }

            SortedList<DateTime, UAVFlightContent> flightContents = new SortedList<DateTime, UAVFlightContent>();
            // Both dictionaries are rebuilt on every run, so calculators from an earlier Generate
            // call are never reused.
            positionCalculators = new Dictionary<string, PositionCalculator>();
            if (positionCalculatorType == PositionCalculatorType.ApplyLeverArm)
            {
                rawPositionCalculators = new Dictionary<string, PositionCalculator>();
            }

            foreach (string flightFolder in sessionFolders.Item2)
            {
                RawDataReader.IGpsDataReader rawDataReader = null;
                string extensionOfEvtFile = rawDataFileExtensions[0];

                var eventFile = getEventLogFiles(flightFolder);
                var positionFile = getPositionLogFiles(flightFolder);
                var orientationFile = getOrientationLogFiles(flightFolder);
                string cameraDataLog = getCameraDataLogFile(flightFolder);
                string statusLog = getStatusLogFile(flightFolder);
                string rawGnssLog = getRawGnssFile(flightFolder);
                string jsonCameraDescriptionFile = getCameraDescriptionFile(flightFolder);
                string mainlog = getMainLogFile(flightFolder);


                // The log-based reader needs all three of the event, position and orientation
                // logs. The camera data, status, raw GNSS and main log paths may be empty strings.
                if (eventFile.Any() && positionFile.Any() && orientationFile.Any())
                {
                    rawDataReader = new RawDataReader.BagGpsDataReader(eventFile.First(), positionFile.First(), orientationFile.First(), cameraDataLog, statusLog, rawGnssLog, mainlog);
                }
                else
                {
                    // Without the three logs, a file ending in the second raw data suffix selects
                    // the other reader. With neither, generation stops at once with
                    // noDatFileFound, even if earlier flights were read.
                    extensionOfEvtFile = rawDataFileExtensions[1];
                    var dat2File = getFile(flightFolder, extensionOfEvtFile);
                    if (dat2File.Any())
                    {
                        string sensFile = string.Empty;
                        rawDataReader = new RawDataReader.GpsInformationReader(Path.Combine(flightFolder, sensORrawDataLogNameFragments[0] + extensionOfEvtFile), Path.Combine(flightFolder, sensORrawDataLogNameFragments[1] + extensionOfEvtFile), sensFile);

                    }
                    else
                    {
                        generationStatus |= Status.noDatFileFound;
                        return null;
                    }
                }

                // Every reader gets the same logging, skipping and output settings from this
                // instance.
                rawDataReader.setDoLogging(LogEventPosition);
                rawDataReader.SkipWrongRecords = SkipWrongRecords;
                rawDataReader.setOutputFolder(OutFolder);
                // The offset is looked up only while it is still unknown. After a successful read
                // it stays the same for every later flight, while after a failure it is -1 again
                // and the next flight retries the lookup.
                if (gpsUtcOffset == -1)
                {
                    if (!hasGpsUtcOffset(sessionFolder, out gpsUtcOffset))
                    {
                        generationStatus |= Status.noGpsUtcOffsetFound;
                    }
                }

                // A flight whose events cannot be read is logged and skipped, so it contributes no
                // flight content and no survey plan.
                List<RawDataReader.UAVEvent> evts = rawDataReader.ReadEvents(gpsUtcOffset);

                if (evts == null)
                {

                    traceSource.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, "Unable to read evt file");
                    continue;
                }

                // Adds sequence and validity flags and marks bad events invalid. Invalid events
                // stay in the list and are still counted and numbered later.
                generationStatus |= validateEvents(ref evts);
                var positions = rawDataReader.ReadPositions();
                var orientations = rawDataReader.ReadOrientations();
                var gimbalOrientations = rawDataReader.ReadGimbalData();

                // The configured latency is passed along with the offset, so the time references
                // shift with the settings file.
                SortedList<DateTime, RawDataReader.UAVEvent> timeReferences = rawDataReader.ReadTimeReference(gpsUtcOffset, settings.TimeReferenceLatencyMilliseconds);
                rawDataReader.ReadCameraTrigger();

                List<RawDataReader.UAVEvent> mainLogEvts = null;
                // The main log is optional. A read failure is logged as a warning and leaves
                // mainLogEvts null, which later prevents flight concatenation.
                try
                {
                    mainLogEvts = rawDataReader.ReadMainLogEvents(gpsUtcOffset);
                }
                catch (Exception e)
                {
                    traceSource.TraceEvent(System.Diagnostics.TraceEventType.Warning, 0, e.Message);
                }

                List<ImageGroup> groupList = new List<ImageGroup>();
                RawDataReader.CameraDescription camDes = default(RawDataReader.CameraDescription);
                bool descriptionFound = false;
                // The camera description is searched under each flight folder in turn, so it can
                // differ from flight to flight.
                if (!string.IsNullOrWhiteSpace(jsonCameraDescriptionFile))
                {
                    descriptionFound = RawDataReader.DescriptionFileReader.readCameraDescription(jsonCameraDescriptionFile, out camDes);
                }
                if (descriptionFound && !string.IsNullOrEmpty(camDes.model))
                {
                    // When the described model selects a non-empty subset, that subset replaces
                    // the shared groups, so later flights start from the narrowed list.
                    var gg1 = ImageGroup.GetGroups(ref groups, camDes.model);
                    if (gg1 != null && gg1.Any())
                        groups = gg1;
                }
                groupList = groups;

                // With no groups, the status is replaced rather than OR-ed, and generation stops.
                if (!groupList.Any())
                {
                    traceSource.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, "no images");
                    generationStatus = Status.noImageFoundWithinTheEventPeriod;
                    return null;
                }

                UAVFlightContent fc = new UAVFlightContent
                {
                    FlightFolderName = flightFolder,
                    Evts = evts,
                    Positions = positions,
                    Orientations = orientations,
                    GimbalOrientations = gimbalOrientations,
                    ImageGroups = groupList,
                    TimeReferences = timeReferences,
                    EventFlight = new Flight<EventGroup, EVRILIX.UAV.RawDataReader.UAVEvent>(new EventGroup(evts)),
                    MainLogEvts = mainLogEvts
                };

                foreach (var g in fc.ImageGroups)
                {
                    Flight<ImageGroup, ImageInformation> imageFlight = new Flight<ImageGroup, ImageInformation>(g);
                    fc.Imageflights.Add(imageFlight);
                    logMessageToConsole(string.Format("ImageFlight: {0}", g.Count));
                }

                // Flights are keyed by their first event time, so the SortedList orders them by
                // time. A flight with no events is dropped, and a later flight with the same first
                // event time replaces the earlier one.
                if (evts.Count() > 0)
                {
                    flightContents[evts.First().Time] = fc;
                    logMessageToConsole(String.Format("image session path {0} number of group images: {1}", sessionFolders.Item1, fc.ImageGroups != null ? fc.ImageGroups.Count() : 0));
                    logMessageToConsole(String.Format("flight folder {0} number of events: {1}", fc.FlightFolderName, evts != null ? fc.Evts.Count() : 0));
                    logMessageToConsole(string.Format("flight folder {0} number of positions: {1}", fc.FlightFolderName, positions != null ? fc.Positions.Count() : 0));
                    logMessageToConsole(string.Format("flight folder {0} number of orientations: {1}", fc.FlightFolderName, orientations != null ? fc.Orientations.Count() : 0));
                }
                
            }

            // The session folder, not a flight folder, is used for the session node, the device
            // logs and the installation description.
            Session session = calculateSessionNode(sessionName, sessionFolder, SessionId);
            if (flightContents.Count() != 0)
            {
                // The session spans from the first event of the earliest flight to the last event
                // of the latest flight.
                RawDataReader.UAVEvent evt = flightContents.First().Value.Evts.First();

                var timeFlightStart = calculateEvtTime(evt);
                session.Start = timeFlightStart;
                var timeFlightEnd = calculateEvtTime(flightContents.Last().Value.Evts.Last());
                session.End = timeFlightEnd;

            }

            // Raw GNSS logs and the camera data log are gathered from the whole session folder,
            // not from each flight.
            calculateDeviseLogData(sessionFolder, ref session);

            Status installationStatus;
            // Missing description files only add flags in the raw mode. In the lever arm mode any
            // missing file stops generation, since the lever arms come from these descriptions.
            session.InstallationDescription = CalculateInstallationDescription(sessionFolder, out installationStatus);
            generationStatus |= installationStatus;
            if (positionCalculatorType == PositionCalculatorType.ApplyLeverArm)
            {
                if (installationStatus != Status.none)
                {
                    return null;
                }
            }

            // This must run after the installation description is stored on the session, because
            // the lever arm offsets are read from session.InstallationDescription.
            calculatePositionCalculators(positionCalculatorType, sessionFolder, session, flightContents);


            // Passing null as UUID makes calculateProjectNode generate a new GUID, so each
            // generation gets a different project UUID.
            Project project = calculateProjectNode(projectName, projectId, null);

            session.Projects = new GeoSpatialProjects();
            session.Projects.Project = new Project[] { project };
            // The project times copy the session times; positions are added below only when a
            // calculator can place the events.
            project.Start = new TimeAndPosition();
            project.Start.Time = session.Start;
            project.End = new TimeAndPosition();
            project.End.Time = session.End;

            if (flightContents.Count() != 0)
            {
                // The start position is that of the first event of the earliest flight, computed
                // by that flight's calculator.
                if (flightContents.First().Value.Positions.Count() != 0)
                {
                    RawDataReader.UAVEvent evt = flightContents.First().Value.Evts.First();
                    if (positionCalculators.Any())
                    {
                        // Calculators are created for every flight or for none, so when Any() is
                        // true the earliest flight's key is present.
                        var getRawPositionResult = positionCalculators?[flightContents.First().Value.FlightFolderName];
                        System.Tuple<EVRILIX.UAV.RawDataReader.UAVPosition, EVRILIX.UAV.RawDataReader.UAVPosition> interpolationPoints = null;
                        var missionPosition = getRawPositionResult?.GetEventPosition(evt, out interpolationPoints);
                        if (missionPosition != null)
                        {
                            Position syncPosition = calculatePosition(missionPosition);
                            project.Start.Position = syncPosition;
                        }
                    }
                }
            }

            if (flightContents.Count() != 0)
            {
                if (flightContents.Last().Value.Positions.Count() != 0)
                {
                    if (positionCalculators.Any())
                    {
                        var getRawPositionResult = positionCalculators?[flightContents.Last().Value.FlightFolderName];
                        System.Tuple<EVRILIX.UAV.RawDataReader.UAVPosition, EVRILIX.UAV.RawDataReader.UAVPosition> interpolationPoints = null;
                        // The end position is that of the last event of the latest flight.
                        var missionPosition = getRawPositionResult?.GetEventPosition(flightContents.Last().Value.Evts.Last(), out interpolationPoints);
                        if (missionPosition != null)
                        {
                            Position syncPosition = calculatePosition(missionPosition);
                            project.End.Position = syncPosition;
                        }
                    }
                }

            }

            int totalNumberOfEvents = 0;
            int numFlight = 0;
            MatchResult matchResult = null;

            // Concatenate flight

            bool concatenateFlight = settings.ConcatenateFlights;
            // Concatenation is requested in the settings but is dropped below when there is only
            // one flight, when event numbering never goes down between flights, or when matching
            // fails.
            logMessageToConsole(string.Format("concatenate flights: {0}", concatenateFlight));
            bool isConcatenable = false;
            if (concatenateFlight)
            {
                if (flightContents.Count <= 1)
                    concatenateFlight = false;
                else
                {
                    // Concatenation is considered only when some flight starts with a lower
                    // sequence number than the one before it ended.
                    isConcatenable = this.isConcatenable(flightContents);
                    if (isConcatenable)
                    {
                        // The flights between the first and the last must all have main log
                        // events, because concatenateEvents fills the gap between each pair of
                        // flights from their main logs.
                        for (int i = 1; i < flightContents.Count - 1; ++i)
                        {
                            if (flightContents.ElementAt(i).Value.MainLogEvts == null)
                            {
                                concatenateFlight = false;
                                break;
                            }
                        }
                    }
                }
            }

            logMessageToConsole(string.Format("concatenate flights: {0}", concatenateFlight));
            if (concatenateFlight)
            {
                Flight<EventGroup, RawDataReader.UAVEvent> evtFlight = null;
                try
                {
                    // The images of all flights come from one folder, so the first flight's image
                    // flights are matched against the combined event list.
                    evtFlight = concatenateEvents(flightContents);
                    if (flightContents.Any())
                    {
                        matchResult = flightEventMatching(evtFlight, flightContents.First().Value.Imageflights, ref settings);
                    }
                }
                catch (Exception e)
                {
                    concatenateFlight = false;
                    logMessageToConsole(string.Format("flight concatenation failed. {0}", e.Message));
                }
            }
            // A null result also falls back to per-flight matching.
            if (matchResult == null && concatenateFlight)
            {
                concatenateFlight = false;
                logMessageToConsole(string.Format("Can't concatenate flights because no image has been matched to event.", Array.Empty<object>()));
            }
            if (!isConcatenable)
            {
                // Without concatenation the number of missed events allowed during matching is
                // forced to zero. This change to settings stays on the instance.
                settings.MaxEventMissed = 0;
            }
            foreach (KeyValuePair<DateTime, UAVFlightContent> c in flightContents)
            {
                numFlight++;
                // numFlight counts from 1 in first-event time order, so the third flight gets plan
                // name and id Core_03.
                string surveyPlanName = string.Format("{0}_{1:00}", subGroup, numFlight);
                string surveyPlanId = string.Format("{0}_{1:00}", subGroupName, numFlight);
                SurveyPlan subgroup = calculateSubGroup(surveyPlanName, surveyPlanId);

                if (project.Plan == null)
                {
                    // Sized once for all flights. Because only flights with events were added,
                    // each index numFlight - 1 is in range.
                    project.Plan = new SurveyPlan[flightContents.Count()];
                }

                project.Plan[numFlight - 1] = subgroup;
                string flightFolder = c.Value.FlightFolderName;
                string[] splittedFlightFolder = flightFolder.Split(Path.DirectorySeparatorChar);
                // The survey line name and id are the flight folder's last path segment, so
                // /data/s/flightA gives flightA.
                string surveyLineName = string.Format("{0}", splittedFlightFolder.Last());
                string surveyLineId = string.Format("{0}", splittedFlightFolder.Last());
                SurveyLine surveyLine = calculatmiviLorLine(surveyLineName, surveyLineId, flightFolder);
                subgroup.SurveyLine = new SurveyLine[] { surveyLine };

                List<RawDataReader.UAVEvent> evts = c.Value.Evts;
                SortedList<double, RawDataReader.UAVPosition> positions = c.Value.Positions;
                SortedList<double, RawDataReader.UAVOrientation> orientations = c.Value.Orientations;

                FlightContext newFlight = new FlightContext(c.Value.FlightFolderName, positions);
                List<TimeAndPositionContext> tmContext = new List<TimeAndPositionContext>();
                // The flight context is added to the caller's list before its time and position
                // contexts are filled in below.
                flightData.Add(newFlight);

                if (!concatenateFlight)
                {
                    // Per-flight matching happens only when not concatenating; otherwise the
                    // single concatenated result serves every flight.
                    matchResult = flightEventMatching(c.Value, ref settings);
                }
                if (matchResult == null)
                {
                    traceSource.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, "Unable to find match from images to event.");
                }
                PositionCalculator rawPositionCalculator = null;

                if (positionCalculators.Any())
                {
                    rawPositionCalculator = positionCalculators?[c.Value.FlightFolderName];
                }
                PositionCalculator rawPositionCalculator2 = null;

                if (rawPositionCalculators != null && rawPositionCalculators.ContainsKey(c.Value.FlightFolderName))
                {
                    rawPositionCalculator2 = rawPositionCalculators?[c.Value.FlightFolderName];
                }
                // Returns null when there is no match, no events or no positions. The survey line
                // then holds a one-element array containing null.
                SensorRecording sensorRecordings = calculateSensorValues(rawPositionCalculator, positionCalculatorType, evts, positions, orientations, matchResult, ref tmContext, rawPositionCalculator2);
                newFlight.TimePositionContext = tmContext;

                totalNumberOfEvents += evts.Count();
                surveyLine.SensorRecording = new SensorRecording[]{ sensorRecordings };

            }

            return new Sessions
            {
                Session = session,
                MappingDataVersion = 1,
                MappingDataPatchVersion = 0
            };

        }

        /// <summary>
        /// Calculates the session node.
        /// </summary>
        /// <param name="name">Name of the session.</param>
        /// <param name="sessionFolder">The session folder.</param>
        /// <param name="id">The session identifier.</param>
        /// <returns></returns>
        private static Session calculateSessionNode(string name, string sessionFolder, ulong id)
        {
            // Only the name and id are filled in; Start, End and the other nodes are set by
            // calculateFlightStructure.
            return new Session
            {
                Name = name,
                Id = id
            };
        }

        /// <summary>
        /// Calculates the project node.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="UUID">UUID</param>
        /// <returns></returns>
        private static Project calculateProjectNode(string name, string id, string UUID = null)
        {
            Project project = new Project();
            project.Name = name;
            project.Id = id;
            project.UUID = UUID;
            if (String.IsNullOrWhiteSpace(UUID))
            {
                // A blank UUID is replaced by a new random GUID.
                project.UUID = Guid.NewGuid().ToString();
            }
            return project;
        }

        /// <summary>
        /// Calculates the subgroup node.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static SurveyPlan calculateSubGroup(string name, string id)
        {
            return new SurveyPlan
            {
                Id = id,
                Name = name
            };
        }

        /// <summary>
        /// Calculates the survey line.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="folder">The folder.</param>
        /// <returns></returns>
        private static SurveyLine calculatmiviLorLine(string name, string id, string folder)
        {
            return new SurveyLine
            {
                Id = id,
                Name = name,
                Uri = folder
            };
        }

        /// <summary>
        /// Calculates the device log data.
        /// </summary>
        /// <param name="sessionFolder">The session folder.</param>
        /// <param name="session">The session.</param>
        private static void calculateDeviseLogData(string sessionFolder, ref Session session)
        {
            // Counts the raw GNSS logs plus one for the camera data log if it exists, and sizes
            // the device log array to that count.
            int numRawLog = 0;
            IEnumerable<string> rawDataLogPath = null;
            var rawGnssLog = getGnssRawLogFiles(sessionFolder);
            if (rawGnssLog.Any())
            {
                rawDataLogPath = rawGnssLog;
            }
            if (rawDataLogPath != null && rawDataLogPath.Any())
            {
                numRawLog = rawDataLogPath.Count();
            }
            string gimbalLog = getCameraDataLogFile(sessionFolder);
            if (!string.IsNullOrEmpty(gimbalLog))
            {
                numRawLog += 1;
            }
            if (numRawLog > 0)
            {
                // Layout: GNSS logs first, in sorted path order, then the camera data log last.
                // Two .ubx files plus a camera data log give three entries at indices 0, 1 and 2.
                session.DeviceRawLogs = new DeviceLog[numRawLog];
                int j = 0;
                for (j = 0; rawDataLogPath != null && j < rawDataLogPath.Count(); j++)
                {
                    DeviceLog raw = new DeviceLog();
                    raw.LogFileUri = rawDataLogPath.ElementAt(j);
                    raw.Name = gnssRawLogName;
                    session.DeviceRawLogs[j] = raw;
                    raw.Type = EnumLogSource.Gnss;
                }
                if (!string.IsNullOrEmpty(gimbalLog))
                {
                    DeviceLog raw = new DeviceLog();
                    raw.LogFileUri = gimbalLog;
                    raw.Name = sensORrawDataLogNameFragments[3];
                    raw.Type = EnumLogSource.Gimbal;
                    // After the loop, j equals the number of GNSS logs (or 0 when there are none),
                    // which is exactly the free last slot.
                    session.DeviceRawLogs[j] = raw;
                }
            }
        }

        /// <summary>
        /// Calculates the time and position node.
        /// </summary>
        /// <param name="evt"><see cref="RawDataReader.UAVEvent"/></param>
        /// <param name="pos">The event position.</param>
        /// <returns></returns>
        private TimeAndPosition calculateTimeNode(RawDataReader.UAVEvent evt, RawDataReader.UAVPosition pos)
        {
            // Combines the event's time node with the WGS84 position node of the given position.
            Time evtTime = calculateEvtTime(evt);
            Position syncPosition = calculatePosition(pos);
            return new TimeAndPosition { Position = syncPosition, Time = evtTime };
        }

        private TimeAndPositionAndAttitude calculateEvtTime(RawDataReader.UAVEvent evt, RawDataReader.UAVPosition pos, RawDataReader.UAVOrientation ori)
        {
            // The time and position come from calculateTimeNode. The attitude is added only when
            // an orientation is given.
            TimeAndPositionAndAttitude evtPoint = new TimeAndPositionAndAttitude();
            TimeAndPosition evtPositionTime = calculateTimeNode(evt, pos);
            evtPoint.Time = evtPositionTime.Time;
            evtPoint.Position = evtPositionTime.Position;
            if (ori != null)
            {
                evtPoint.Attitude = new TimeAndPositionAndAttitudeAttitude();
                evtPoint.Attitude.Roll = new AngleValue();
                // Orientation angles are in radians and are converted to degrees before the
                // decimal cast. Heading follows the same rule below.
                evtPoint.Attitude.Roll.Value = (decimal)GenericToolsCs.Converters.RadToDeg(ori.Roll);
                evtPoint.Attitude.Roll.uom = EnumAngleUnit.degree;
                evtPoint.Attitude.Roll.uomSpecified = true;
                evtPoint.Attitude.Pitch = new AngleValue();
                evtPoint.Attitude.Pitch.Value = (decimal)GenericToolsCs.Converters.RadToDeg(ori.Pitch);
                evtPoint.Attitude.Pitch.uom = EnumAngleUnit.degree;
                evtPoint.Attitude.Pitch.uomSpecified = true;
                evtPoint.Attitude.Heading = new AngleValue();
                evtPoint.Attitude.Heading.Value = (decimal)GenericToolsCs.Converters.RadToDeg(ori.Heading);
                evtPoint.Attitude.Heading.uom = EnumAngleUnit.degree;
                evtPoint.Attitude.Heading.uomSpecified = true;
            }
            return evtPoint;
        }

        private Time calculateEvtTime(RawDataReader.UAVEvent evt)
        {
            // The UTC date time and the GPS week and week second are all marked as specified, so
            // all three are serialised.
            Time evtTime = new Time()
            {
                DateTime = evt.Time,
                Type = EnumTimeType.UTC,
                Week = evt.WeekNumber,
                WeekSecond = (decimal)evt.WeekSecond,
                DateTimeSpecified = true,
                WeekSecondSpecified = true,
                WeekSpecified = true
            };
            return evtTime;
        }

        private Position calculatePosition(RawDataReader.UAVPosition pos)
        {
            // Latitude and longitude are written in degrees and the height in metres, with the
            // double values cast to decimal.
            Position position = new Position()
            {
                Latitude = new Latitude()
                {
                    Value = (decimal)pos.Latitude,
                    uom = LatitudeUom.degree,
                    uomSpecified = true
                },
                Longitude = new Longitude()
                {
                    Value = (decimal)pos.Longitude,
                    uom = LongitudeUom.degree,
                    uomSpecified = true
                },
                EllipsoidHeight = new LengthValue()
                {
                    Value = (decimal)pos.EllipsoidHeight,
                    uom = EnumLengthUnit.metre,
                    uomSpecified = true
                }
            };
            // Items and ItemsElementName are parallel arrays, so the values and their kinds must
            // stay in the same order.
            position.Items = new string[] { EPSGId, EPSGName };
            position.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.EPSGId, ItemsChoiceType.EPSGName };
            return position;
        }

        RawDataReader.UAVOrientation calculateEvtOrientation(RawDataReader.UAVEvent evt, SortedList<double, RawDataReader.UAVOrientation> orientations)
        {
            if (orientations != null)
            {
                // The event time is converted to seconds since DateTime.MinValue, so the
                // orientation keys must use the same time base.
                double totalSec = evt.Time.Subtract(DateTime.MinValue).TotalSeconds;
                // This takes the first orientation at or after the event, with no interpolation.
                // With keys 10.0, 10.5 and 11.0 and an event at 10.2 it returns the 10.5 entry.
                // With no later key the default pair gives null. The scan is linear in the number
                // of orientations.
                var tOrientation = orientations.FirstOrDefault(x => x.Key >= totalSec);
                return tOrientation.Value;
            }
            return null;
        }

        public static RawDataReader.UAVOrientation GetOrientationAt(DateTime tm, SortedList<double, RawDataReader.UAVOrientation> orientations)
        {
            if (orientations != null)
            {
                // Same rule as calculateEvtOrientation, for any time: first orientation at or
                // after tm, or null.
                double totalSec = tm.Subtract(DateTime.MinValue).TotalSeconds;
                var tOrientation = orientations.FirstOrDefault(x => x.Key >= totalSec);
                return tOrientation.Value;
            }
            return null;
        }

        void logMessageToConsole(string message)
        {
            traceSource.TraceEvent(System.Diagnostics.TraceEventType.Information, 0, message);
        }

        /// <summary>
        /// Calculates the sensor recording.
        /// </summary>
        /// <param name="rawPositionCalculator">The RAW position calculator.</param>
        /// <param name="positionCalculatorType">Type of the position calculator.</param>
        /// <param name="evts">The evts.</param>
        /// <param name="positions">The positions.</param>
        /// <param name="orientations">The orientations.</param>
        /// <param name="sensorMatchResult">The sensor match result.</param>
        /// <param name="positionAndOrientation">The position and orientation.</param>
        /// <param name="rawPositionCalculator2">The raw position calculator2.</param>
        /// <returns></returns>
        private SensorRecording calculateSensorValues(PositionCalculator rawPositionCalculator, PositionCalculatorType positionCalculatorType, List<RawDataReader.UAVEvent> evts, SortedList<double, RawDataReader.UAVPosition> positions, SortedList<double, RawDataReader.UAVOrientation> orientations, MatchResult sensorMatchResult, ref List<TimeAndPositionContext> positionAndOrientation, PositionCalculator rawPositionCalculator2 = null)
        {
            // A missing match result, no events, no positions or an empty match all give null, and
            // no contexts are added.
            if (sensorMatchResult == null || evts.Count() == 0 || positions.Count() == 0 || !sensorMatchResult.Any())
            {
                return null;
            }
            UAVSensorRecording sensorRecording = new UAVSensorRecording();

            RawDataReader.UAVEvent evt = evts[0];
            System.Tuple<EVRILIX.UAV.RawDataReader.UAVPosition, EVRILIX.UAV.RawDataReader.UAVPosition> interpolationPoints = null;

            // The recording spans from the first to the last event in list order, and each end is
            // set only when the calculator can place that event.
            var getRawPositionResult = rawPositionCalculator?.GetEventPosition(evt, out interpolationPoints);
            if (getRawPositionResult != null)
            {
                TimeAndPosition evtTime = calculateTimeNode(evt, getRawPositionResult);
                sensorRecording.Start = evtTime;
            }

            getRawPositionResult = rawPositionCalculator?.GetEventPosition(evts.Last(), out interpolationPoints);
            if (getRawPositionResult != null)
            {
                TimeAndPosition evtTime = calculateTimeNode(evts.Last(), getRawPositionResult);
                sensorRecording.End = evtTime;
            }

            sensorRecording.Type = SensorDataType.RealData;
            // One sensor event is made per event, including invalid ones. Number and Name are the
            // index in the list.
            sensorRecording.UAVSensorEvent = new UAVSensorEvent[evts.Count()];

            for (int i = 0; i < evts.Count(); ++i)
            {
                UAVSensorEvent evtRecording = new UAVSensorEvent();
                evtRecording.Id = evts[i].Id;
                evtRecording.Number = i;
                evtRecording.Name = string.Format("{0}", i);
                System.Tuple<EVRILIX.UAV.RawDataReader.UAVPosition, EVRILIX.UAV.RawDataReader.UAVPosition> interpolationPoints2 = null;

                EVRILIX.UAV.RawDataReader.UAVPosition pos = null;
                EVRILIX.UAV.RawDataReader.UAVOrientation ori = null;
                // Invalid events get no position, so their frame has a null ExposurePulse.
                if (evts[i].IsValid)
                {
                    pos = rawPositionCalculator?.GetEventPosition(evts[i], out interpolationPoints2);

                    // When the calculator gives a position, its roll, pitch and heading become the
                    // attitude; otherwise the nearest following logged orientation is used.
                    if (pos != null)
                    {
                        ori = new RawDataReader.UAVOrientation();
                        ori.Roll = pos.Roll;
                        ori.Pitch = pos.Pitch;
                        ori.Heading = pos.Heading;
                    }
                    else
                    {
                        ori = calculateEvtOrientation(evts[i], orientations);
                    }
                }
                TimeAndPositionAndAttitude evtTime = null;
                TimeAndPositionAndAttitude evtTime2 = null;
                if (pos != null)
                {
                    evtTime = calculateEvtTime(evts[i], pos, ori);

                }
                UAVSensorFrame frame;

                string imgFile = string.Empty;
                if (sensorMatchResult != null)
                {
                    try
                    {
                        // A failed image lookup is logged and leaves the file name empty, so one
                        // bad event does not stop the recording.
                        imgFile = sensorMatchResult.GetImage(evts[i])?.Filename;
                        if (imgFile == null)
                        {
                            imgFile = string.Empty;
                        }
                    }
                    catch (Exception e)
                    {
                        logMessageToConsole(e.Message);
                    }
                }

                if (string.IsNullOrEmpty(imgFile))
                {
                    logMessageToConsole(String.Format("EVT[{0}] doesn't match any image - this EVT won't be processed", i));
                }

                // The frame is added even when no image matched, with an empty file name.
                frame = new UAVSensorFrame() { CameraSerialNo = "", FileName = imgFile, ExposurePulse = evtTime, Type = SensorDataType.RealData };

                evtRecording.UAVSensorFrame = new UAVSensorFrame[] { frame };
                sensorRecording.UAVSensorEvent[i] = evtRecording;

                if (positionCalculatorType == PositionCalculatorType.ApplyLeverArm)
                {
                    // The second calculator gives the second time node. The context also keeps the
                    // interpolation points from the first calculator's lookup of the same event.
                    var getRawPositionResult2 = rawPositionCalculator2?.GetEventPosition(evts[i], out interpolationPoints);

                    if (getRawPositionResult2 != null)
                    {
                        evtTime2 = calculateEvtTime(evts[i], getRawPositionResult2, ori);
                        // Contexts are added only for events where the second calculator gives a
                        // position, so the list can be shorter than the event list.
                        TimeAndPositionContext pa = new TimeAndPositionContext(frame.FileName, evtTime, evtTime2, interpolationPoints2);
                        positionAndOrientation.Add(pa);
                    }
                }
            }
            return sensorRecording;
        }

        /// <summary>
        /// Calculates a default installation description.
        /// </summary>
        /// <param name="serialNo">The sensor serial number.</param>
        /// <param name="name">The sensor name.</param>
        /// <param name="type">The sensor type.</param>
        /// <param name="calibrationFile">The calibration file.</param>
        /// <param name="calibrationType">The calibration type.</param>
        /// <returns></returns>
        private InstalledElements calculateDefaultInstallationDescription(string serialNo, string name, EnumSensorsType type, string calibrationFile, EnumCalibrationType calibrationType)
        {
            InstalledElements installedElements = new InstalledElements();
            Sensor sensor = new Sensor();
            sensor.Name = name;
            sensor.Type = type;
            sensor.TypeSpecified = true;
            sensor.SensorDescription = new SensorDescription[] { new GenericSensorDescription() { SerialNo = serialNo } };
            sensor.SensorCalibrationFiles = new CalibrationFiles() { CalibrationFile = calibrationFile, CalibrationType = calibrationType };
            installedElements.Sensors = new Sensor[] { sensor };

            installedElements.Gimbal = new Gimbal()
            {
                Id1 = "1",
                SerialNo = "000000",
                Manufacturer = "Generic",
                LeverArm = new LeverArm
                {
                    LeverX = new Lever()
                    {
                        Value = 0.1m,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    },
                    LeverY = new Lever()
                    {
                        Value = 0.01m,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    },
                    LeverZ = new Lever()
                    {
                        Value = 0.0123m,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    }
                }
            };
            installedElements.Platform = new Platform() { Type = EnumPlatformType.Drone, Name = "MT30", SerialNo = "", FimwareVersion = "" };
            return installedElements;
        }

        /// <summary>
        /// Calculates the installation description.
        /// </summary>
        /// <param name="flightPath">The flight path.</param>
        /// <param name="generationStatus">The generation status.</param>
        /// <returns></returns>
        InstalledElements CalculateInstallationDescription(string flightPath, out Status generationStatus)
        {
            // Reads the camera, gimbal, GNSS device, GNSS antenna and vehicle descriptions under
            // flightPath. Each missing or unreadable description adds its own flag instead of
            // stopping.
            generationStatus = Status.none;
            // Camera

            string jsonCameraDescriptionFile = getCameraDescriptionFile(flightPath);

            RawDataReader.CameraDescription camDes = default(RawDataReader.CameraDescription);
            bool descriptionFound = false;
            if (!String.IsNullOrWhiteSpace(jsonCameraDescriptionFile))
            {
                descriptionFound = RawDataReader.DescriptionFileReader.readCameraDescription(jsonCameraDescriptionFile, out camDes);
            }
            if (!descriptionFound)
            {
                generationStatus |= Status.noCameraDescriptionFileFound;
            }

            // Uses the first calibration suffix that matches, in list order, or an empty string
            // when none does.
            string calibrationFile = getFile(flightPath, ref calibrationFileNameList);

            InstalledElements installedElements = new InstalledElements();

            // The sensor is always present and typed as an image camera; name, serial number and
            // lever arm are filled only from a readable camera description.
            installedElements.Sensors = new Sensor[1];
            installedElements.Sensors[0] = new Sensor();
            installedElements.Sensors[0].SensorCalibrationFiles = new CalibrationFiles();
            installedElements.Sensors[0].SensorCalibrationFiles.CalibrationFile = calibrationFile;
            installedElements.Sensors[0].SensorCalibrationFiles.CalibrationType = EnumCalibrationType.geometric;

            installedElements.Sensors[0].Type = EnumSensorsType.ImageCamera;
            SensorDescription[] sd = new SensorDescription[1];
            sd[0] = new GenericSensorDescription();
            if (descriptionFound)
            {
                installedElements.Sensors[0].Name = camDes.model;
                sd[0].SerialNo = camDes.CameraSN;

                // The camera lever arm stores the gimbal axis distance in Y and the camera
                // distance in Z, with X zero. calculatePositionCalculators reads Y and Z back as
                // these two distances.
                installedElements.Sensors[0].LeverArm = new LeverArm
                {
                    LeverX = new Lever()
                    {
                        Value = 0.000m,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    },
                    LeverY = new Lever()
                    {
                        Value = (decimal)camDes.gimbalAxisDistance,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    },
                    LeverZ = new Lever()
                    {
                        Value = (decimal)camDes.gimbalCameraDistance,
                        uom = EnumLengthUnit.metre,
                        uomSpecified = true
                    }
                };
            }

            RawDataReader.GimbalDescription gimbalDes = default(RawDataReader.GimbalDescription);
            string jsonGimbalFile = getGimbalDescriptionFile(flightPath);

            bool gimbalDescriptionFound = false;
            if (!String.IsNullOrWhiteSpace(jsonGimbalFile))
            {
                gimbalDescriptionFound = RawDataReader.DescriptionFileReader.readGimbal(jsonGimbalFile, out gimbalDes);
                // A Gimbal object is created whenever a description file is found, even if reading
                // it fails; it is then left without a lever arm.
                installedElements.Gimbal = new Gimbal();
                if (gimbalDescriptionFound)
                {
                    installedElements.Gimbal.Id = gimbalDes.id;
                    installedElements.Gimbal.Model = gimbalDes.model;
                    installedElements.Gimbal.Manufacturer = gimbalDes.manufacturer;
                    installedElements.Gimbal.SerialNo = gimbalDes.serialNo;
                    installedElements.Gimbal.LeverArm = new LeverArm
                    {
                        LeverX = new Lever()
                        {
                            Value = (decimal)gimbalDes.leverArmX,
                            uom = EnumLengthUnit.metre,
                            uomSpecified = true
                        },
                        LeverY = new Lever()
                        {
                            Value = (decimal)gimbalDes.leverArmY,
                            uom = EnumLengthUnit.metre,
                            uomSpecified = true
                        },
                        LeverZ = new Lever()
                        {
                            Value = (decimal)gimbalDes.leverArmZ,
                            uom = EnumLengthUnit.metre,
                            uomSpecified = true
                        }
                    };
                }
            }

            if (String.IsNullOrWhiteSpace(jsonGimbalFile) || !gimbalDescriptionFound)
            {
                generationStatus |= Status.noGimbalDescriptionFileFound;
            }

            // The platform type and name are fixed values, not read from any file.
            installedElements.Platform = new Platform();
            installedElements.Platform.Type = EnumPlatformType.Drone;
            installedElements.Platform.Name = "MT30";

            // GNSS device
            RawDataReader.GnssDeviceDescription gnssDeviceDescription = default(RawDataReader.GnssDeviceDescription);
            bool descriptionGNSSFound = false;
            string jsonGNSSFile = getGnssDeviceFile(flightPath);
            if (!String.IsNullOrWhiteSpace(jsonGNSSFile))
            {
                descriptionGNSSFound = RawDataReader.DescriptionFileReader.readGnssDevice(jsonGNSSFile, out gnssDeviceDescription);
            }

            string gnssAntennaFile = getGnssAntennaFile(flightPath);
            RawDataReader.GnssAntennaDescription gnssAntennaDescription = default(RawDataReader.GnssAntennaDescription);
            bool descriptionGNSSAntennaFound = false;
            if (!String.IsNullOrWhiteSpace(gnssAntennaFile))
            {
                descriptionGNSSAntennaFound = RawDataReader.DescriptionFileReader.readGnssAntenna(gnssAntennaFile, out gnssAntennaDescription);
            }
            // The GNSS device node is added only when its description is read. An antenna is
            // attached only inside that case, so an antenna description without a device
            // description is not used.
            if (descriptionGNSSFound)
            {
                GNSSDevice gnss = new GNSSDevice();
                gnss.Id = gnssDeviceDescription.id;
                gnss.Model = gnssDeviceDescription.model;
                gnss.Manufacturer = gnssDeviceDescription.manufacturer;
                gnss.SerialNo = gnssDeviceDescription.serialNo;
                gnss.Name = gnssDeviceDescription.name;
                gnss.RealTimeSolutionFileName = gnssDeviceDescription.realTimeSolutionFileName;
                gnss.GNSSIMURawDataFileName = gnssDeviceDescription.gnssimuRawDataFileName;
                gnss.GPSToUTCOffsetSec = gnssDeviceDescription.GpsUtcOffset;
                if (descriptionGNSSAntennaFound)
                {
                    gnss.GNSSAntenna = new GNSSAntenna();
                    if (descriptionGNSSAntennaFound)
                    {
                        gnss.GNSSAntenna.Id = gnssAntennaDescription.id;
                        gnss.GNSSAntenna.Manufacturer = gnssAntennaDescription.manufacturer;
                        gnss.GNSSAntenna.Model = gnssAntennaDescription.model;
                        gnss.GNSSAntenna.Name = gnssAntennaDescription.name;
                        gnss.GNSSAntenna.SerialNo = gnssAntennaDescription.serialNo;
                        gnss.GNSSAntenna.LeverArm = new LeverArm
                        {
                            LeverX = new Lever()
                            {
                                Value = (decimal)gnssAntennaDescription.leverArmX,
                                uom = EnumLengthUnit.metre,
                                uomSpecified = true
                            },
                            LeverY = new Lever()
                            {
                                Value = (decimal)gnssAntennaDescription.leverArmY,
                                uom = EnumLengthUnit.metre,
                                uomSpecified = true
                            },
                            LeverZ = new Lever()
                            {
                                Value = (decimal)gnssAntennaDescription.leverArmZ,
                                uom = EnumLengthUnit.metre,
                                uomSpecified = true
                            }
                        };
                    }
                }

                installedElements.GNSS = new GNSSDevice[1];
                installedElements.GNSS[0] = gnss;
            }

            // The vehicle description is read here only to set its status flag;
            // calculatePositionCalculators reads it again for the lever arm.
            string jsonVehicleFile = getVehicleDescriptionFile(flightPath);
            RawDataReader.VehicleDescription vDescription = default(RawDataReader.VehicleDescription);
            bool descriptionVehicleFound = false;
            if (!String.IsNullOrWhiteSpace(jsonVehicleFile))
            {
                descriptionVehicleFound = RawDataReader.DescriptionFileReader.readVehicle(jsonVehicleFile, out vDescription);
            }

            // Flags are added whether or not other descriptions were found, so several can be set
            // in one result.
            if (!descriptionGNSSFound)
            {
                generationStatus |= Status.noGnssDeviceDescriptionFileFound;
            }
            if (!descriptionGNSSAntennaFound)
            {
                generationStatus |= Status.noGnssAntennaDescriptionFileFound;
            }

            if (String.IsNullOrWhiteSpace(jsonVehicleFile) || !descriptionVehicleFound)
            {
                generationStatus |= Status.noVehicleDescriptionFileFound;
            }

            return installedElements;
        }

        private Status validateEvents(ref List<RawDataReader.UAVEvent> evts)
        {
            // Checks each event against the one before it. For example, sequence numbers 5 then 7
            // add InvalidSequence, and a week number of 0 adds InvalidEventFound and marks the
            // event invalid.
            Status status = Status.none;
            for (int i = 0; i < evts.Count(); i++)
            {
                // Only a step of exactly +1 is accepted, so repeated or decreasing numbers also
                // set InvalidSequence. The event itself stays valid.
                if (i > 0 && (evts[i].SeqNumber - evts[i - 1].SeqNumber) != 1)
                {
                    status |= Status.InvalidSequence;
                }
                if (evts[i]?.WeekNumber == 0)
                {
                    status |= Status.InvalidEventFound;
                    evts[i].IsValid = false;
                }

                // The gap check runs only when both events are still valid. Two events 1 h 30 min
                // apart mark the later one invalid; such events keep no flag of their own.
                if ((i > 0 && evts[i].IsValid && evts[i - 1].IsValid) && ((evts[i].Time - evts[i - 1].Time) > MAX_MAIN_LOG_DURATION))
                {
                    evts[i].IsValid = false;
                }
            }
            return status;
        }

        public static string GetStatusMessage(Status status)
        {
            // Matches exact values only, so a combined value such as noImageFound | noEventsFound
            // (3) gives an empty string; a message is produced for a single flag.
            switch (status)
            {
                case Status.none:
                    return string.Empty;
                case Status.noImageFound:
                    return "no image folder found: *IMG* or *IMAGE*";
                case Status.noEventsFound:
                    return "no events files found";
                case Status.noDatFileFound:
                    return "no EVT?.dat or Position?.dat files found";
                case Status.noVehicleDescriptionFileFound:
                    return "no vehicle description file found: *_VehicleDescription.json";
                case Status.noGnssDeviceDescriptionFileFound:
                    return "no Gnss Device Description file found: *_VehicleDescription.json";
                case Status.noGimbalDescriptionFileFound:
                    return "no Gimbal Description file found: *_GimbalDescription.json";
                case Status.noGnssAntennaDescriptionFileFound:
                    return "no GNSS Antenna description file found: *_GnssAntennaDescription.json";
                case Status.noCameraDescriptionFileFound:
                    return "no camera description file found: *_CameraDescription.json";
                case Status.noGpsUtcOffsetFound:
                    return "gps to utc solution not found";
                case Status.noDateTimeInImages:
                    return "no image date time info";
                case Status.InvalidZipExtension:
                    return "archive extension is not valid";
                case Status.InvalidZipEntriesNumber:
                    return "the archive doesn't contain files";
                case Status.InvalidSessionFolder:
                    return "the output folder where the Json file t has to be written is not valid, maybe the photo doesn't correspond to evt0 file time";
                case Status.UnableToCreateTemporaryFolder:
                    return "temporary folder needed to extract archive data can't be created";
                case Status.InvalidEventPath:
                    return "event path is not valid";
                case Status.noImageFoundWithinTheEventPeriod:
                    return "no image found within the event period";
                case Status.GenerationFailed:
                    return "json generation failed (check verbose traces)";
                case Status.InvalidEventFound:
                    return "invalid event found";
                case Status.InvalidSequence:
                    return "invalid event sequence";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the images folder and all flight paths from an event folder.
        /// </summary>
        /// <param name="imagesFolder">The images folder path.</param>
        /// <param name="sessionFolder">The session folder path.</param>
        Tuple<string, List<string>> getAllflightPath(string imagesFolder, string sessionFolder)
        {
            // The images folder counts only if it holds at least one image. Flight folders are the
            // folders of event logs under sessionFolder whose names parse as mission names.
            List<string> flightPaths = new List<string>();
            var allFiles = Directory.EnumerateFiles(imagesFolder, "*.*", SearchOption.AllDirectories).Where(s => isImageFile(s));
            var foundPath = getEventLogFiles(sessionFolder);
            if (foundPath.Any())
            {
                // Keyed by parsed folder time, so the flight folders come out in time order, and a
                // second folder with the same time or name is dropped.
                SortedList<DateTime?, string> time = new SortedList<DateTime?, string>();
                List<string> sessionName = new List<string>();
                foreach (var str in foundPath)
                {
                    FileInfo file = new FileInfo(str);
                    DirectoryInfo dir = null;
                    string dirName = null;
                    if (file.Exists)
                    {
                        dir = new DirectoryInfo(file.DirectoryName);
                        dirName = new DirectoryInfo(file.DirectoryName).Name;
                    }
                    else
                    {
                        dir = new DirectoryInfo(str);
                        if (dir.Exists)
                        {
                            dirName = dir.Name;
                        }
                    }
                    // A path whose folder name cannot be found makes the whole result null instead
                    // of skipping that path.
                    if (dirName == null)
                    {
                        return null;
                    }
                    // Folders whose names do not follow the mission name format are silently left
                    // out.
                    DateTime? dtFromName = ParseMissionName(dirName);
                    if ((dtFromName != null) && (!time.ContainsKey(dtFromName)) && dir != null && !sessionName.Contains(dir.Name))
                    {
                        sessionName.Add(dir.Name);
                        time.Add(dtFromName, dir.FullName);
                    }
                }
                foreach (var t in time)
                {
                    flightPaths.Add(t.Value);
                }
            }

            // An images folder without images is returned as an empty string, which
            // calculateFlightStructure reports as noImageFound.
            return new Tuple<string, List<string>>(allFiles.Any() ? imagesFolder : string.Empty, flightPaths);
        }

        /// <summary>
        /// Gets the images folder and all flight paths from session path.
        /// </summary>
        /// <param name="sessionPath">The session path.</param>
        Tuple<string, List<string>> getAllflightPath(string sessionPath)
        {
            // The images folder is the directory of the first image found anywhere under
            // sessionPath; images elsewhere in the session are not used.
            string evtFilePath = (string.Empty);
            List<string> flightPaths = new List<string>();
            var allImageFiles = Directory.EnumerateFiles(sessionPath, "*.*", SearchOption.AllDirectories).Where(s => isImageFile(s));
            if (allImageFiles.Count() > 0)
            {
                evtFilePath = Path.GetDirectoryName(allImageFiles.First());
            }
            var foundPath = getEventLogFolders(sessionPath);
            // When no event log exists, files ending in the second raw data extension are used
            // instead, and the folder holding each one is taken.
            if (!foundPath.Any())
            {
                foundPath = getFile(sessionPath, rawDataFileExtensions[1]).Select(s => Path.GetDirectoryName(s)).Distinct();
            }
            if (foundPath.Any())
            {
                // Candidate folders are sorted by parsed name time, and those with unparsable
                // names or a repeated time are left out.
                SortedList<DateTime?, string> time = new SortedList<DateTime?, string>();
                foreach (var str in foundPath)
                {
                    DirectoryInfo dir = new DirectoryInfo(str);
                    DateTime? dtFromName = ParseMissionName(dir.Name);
                    if ((dtFromName != null) && (!time.ContainsKey(dtFromName)))
                    {
                        time.Add(dtFromName, str);
                    }
                }
                foreach (var t in time)
                {
                    flightPaths.Add(t.Value);
                }
            }

            // With no image, Item1 is an empty string; with no usable folder, Item2 is empty.
            return new Tuple<string, List<string>>(evtFilePath, flightPaths);
        }

        /// <summary>
        /// Determines whether the file is an image.
        /// </summary>
        /// <param name="s">The file path.</param>
        /// <returns></returns>
        static bool isImageFile(string s)
        {
            // Compares the lower-cased path with each lower-case suffix, so IMG.JPG matches but
            // IMG.JPEG does not.
            return s.ToLower().EndsWith(imageFileExtensions[0]) || s.ToLower().EndsWith(imageFileExtensions[1]) || s.ToLower().EndsWith(imageFileExtensions[2]);
        }

        /// <summary>
        /// Gets the images of a folder sorted by time.
        /// </summary>
        /// <param name="imageFolder">The images folder.</param>
        /// <returns></returns>
        private SortedList<DateTime, string> getImageInformation(string imageFolder)
        {
            var imgFiles = Directory.EnumerateFiles(imageFolder, "*.*", SearchOption.AllDirectories).Where(s => isImageFile(s));
            imgFiles = imgFiles.Select(s => Path.GetFullPath(s));
            imgFiles = imgFiles.OrderBy(filename => filename);

            SortedList<DateTime, string> images = null;
            getImageTime(imgFiles, out images);
            if (LogEventPosition && images.Any())
            {
                var im = images.First();
                System.IO.FileInfo fi = new System.IO.FileInfo(im.Value);
                var lp = Path.Combine(fi.Directory.Parent.FullName, imageLog);
                GenerateImageLogFile(images, lp);
            }
            return images;
        }

        /// <summary>
        /// Selects the images taken within the events period.
        /// </summary>
        /// <param name="allImages">All images.</param>
        /// <param name="flightEvents">The flight events.</param>
        /// <returns></returns>
        private SortedList<DateTime, string> getImagesWithinEvents(SortedList<DateTime, string> allImages, List<RawDataReader.UAVEvent> flightEvents)
        {
            RawDataReader.UAVEvent firstEvent;
            RawDataReader.UAVEvent lastEvent;
            firstEvent = flightEvents.First();
            lastEvent = flightEvents.Last();

            SortedList<DateTime, string> subImages = new SortedList<DateTime, string>(new GenericHelpers.DuplicateKeyComparer<DateTime>());
            TimeSpan clockDelay = new TimeSpan(settings.ClockDelay);


            var includedImages = allImages.Where(item => (item.Key >= firstEvent.Time - clockDelay) && (item.Key < lastEvent.Time));

            foreach (var img in includedImages)
            {
                subImages.Add(img.Key, img.Value);
            }
            return subImages;
        }

        /// <summary>
        /// Generates the image log file.
        /// </summary>
        /// <param name="imgs">The images.</param>
        /// <param name="filePath">The file path.</param>
        private void GenerateImageLogFile(SortedList<DateTime, string> imgs, string filePath)
        {
            using (StreamWriter sw = File.CreateText(filePath))
            {
                DateTime? prevTime = null;
                for (int i = 0; i < imgs.Count(); ++i)
                {
                    var im = imgs.ElementAt(i);
                    DateTime imgTime = im.Key;
                    double delayMs = 0.00;
                    if (prevTime != null)
                    {
                        delayMs = imgTime.Subtract(System.DateTime.MinValue).TotalMilliseconds - prevTime.Value.Subtract(System.DateTime.MinValue).TotalMilliseconds;
                    }
                    string msg = string.Format("{0,5} {1,20} {2} {3}", i + 1, new System.IO.FileInfo(im.Value).Name, imgTime.ToString("s"), delayMs);
                    sw.WriteLine(msg);
                    prevTime = imgTime;
                }
            }
        }
        /// <summary>
        /// Writes one line per image that has a UTC time: its 1-based list position padded to 5
        /// characters, its file name right-aligned in 20, the time in sortable ISO form, and the
        /// milliseconds since the previous logged image. Images at 10.000 s and 10.750 s give 0 and
        /// then 750.
        /// </summary>
        private void GenerateImageLogFile(List<ImageInformation> imgs, string filePath)
        {
            using (StreamWriter sw = File.CreateText(filePath))
            {
                DateTime? prevTime = null;
                for (int i = 0; i < imgs.Count(); ++i)
                {
                    var im = imgs.ElementAt(i);
                    DateTime? imgTime = im.ImageUtcTime;
                    if (imgTime == null)
                    {
                        continue;
                    }
                    double delayMs = 0.00;
                    if (prevTime != null)
                    {
                        // Every image reaching here has a UTC time, because images without one
                        // are skipped.
                        delayMs = imgTime.Value.Subtract(System.DateTime.MinValue).TotalMilliseconds - prevTime.Value.Subtract(System.DateTime.MinValue).TotalMilliseconds;
                    }
                    // The line number is the list position, so skipped images leave gaps in the
                    // numbering.
                    string msg = string.Format("{0,5} {1,20} {2} {3}", i + 1, new System.IO.FileInfo(im.Filename).Name, imgTime.Value.ToString("s"), delayMs);
                    sw.WriteLine(msg);
                    prevTime = imgTime;
                }
            }
        }

        /// <summary>
        /// Gets the image time.
        /// </summary>
        /// <param name="imgs">The images.</param>
        /// <param name="time">The time.</param>
        IEnumerable<string> getImageTime(IEnumerable<string> imgs, out SortedList<DateTime, string> time)
        {
            time = new SortedList<DateTime, string>(new GenericHelpers.DuplicateKeyComparer<DateTime>());

            foreach (string filename in imgs)
            {
                DateTime? imgTime = ExifDataReader.GetImageInformation(filename)?.ImageUtcTime;
                if (imgTime == null)
                {
                    return null;

                }
                DateTime imageTime = imgTime.Value;
                time.Add(imageTime, filename);
            }
            return time.Values;
        }

        /// <summary>
        /// Gets the GNSS raw log files.
        /// </summary>
        /// <param name="folder">The folder path.</param>
        /// <returns></returns>
        static IEnumerable<string> getGnssRawLogFiles(string folder)
        {
            // Returns full paths in sorted order, so the device log entries keep a stable order
            // between runs.
            return Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories).Where(s => gnssRawLogPattern.IsMatch(s)).Select(s => Path.GetFullPath(s)).OrderBy(s => s);
        }

        /// <summary>
        /// Gets the first file whose path ends with one of the specified extensions.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="containedString">The extensions.</param>
        /// <returns></returns>
        static string getFile(string folder, ref List<string> containedString)
        {
            // Extensions are tried in list order, and each one triggers a new recursive scan. The
            // first match for the earliest extension wins; otherwise the result is an empty
            // string.
            foreach (var ext in containedString)
            {
                var files = Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories).Where(s => s.ToLower().EndsWith(ext.ToLower()));
                if (files.Any())
                    return files.First();
            }
            return string.Empty;
        }


        /// <summary>
        /// Gets the fullname of the first file containing the specified string.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="containedString">The contained string.</param>
        /// <returns></returns>
        static string getFullName(string folder, string containedString)
        {

            // The case-sensitive substring match is tried first, anywhere in the path including
            // folder names, and returns a full path.
            var files = Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories).Where(s => s.Contains(containedString));
            files = files.Select(s => System.IO.Path.GetFullPath(s));
            if (files.Any())
                return files.First();

            // The case-insensitive retry runs only when the exact-case search finds nothing. An
            // empty string means no match, which the callers test with IsNullOrWhiteSpace or
            // IsNullOrEmpty.
            files = Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories).Where(s => s.ToLower().Contains(containedString.ToLower()));
            if (files.Any())
                return files.First();

            return string.Empty;
        }

        static string getGnssAntennaFile(string folder)
        {
            return getFullName(folder, descriptionGNSSAntennaFilename);
        }

        static string getGnssDeviceFile(string folder)
        {
            return getFullName(folder, descriptionGNSSDeviceFilename);
        }

        static string getGimbalDescriptionFile(string folder)
        {
            return getFullName(folder, descriptionGimbalFilename);
        }

        /// <summary>
        /// The same camera data log is also reported by calculateDeviseLogData as the session's
        /// gimbal device log.
        /// </summary>
        static string getCameraDataLogFile(string folder)
        {
            return getFullName(folder, sensORrawDataLogNameFragments[3]);
        }

        static string getStatusLogFile(string folder)
        {
            return getFullName(folder, sensORrawDataLogNameFragments[4]);
        }

        static string getRawGnssFile(string folder)
        {
            return getFullName(folder, sensORrawDataLogNameFragments[5]);
        }

        static string getCameraDescriptionFile(string folder)
        {
            return getFullName(folder, descriptionSensorFilename);
        }

        static string getVehicleDescriptionFile(string folder)
        {
            return getFullName(folder, descriptionVehicleFilename);
        }

        /// <summary>
        /// Gets the main log file.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <returns></returns>
        static string getMainLogFile(string folder)
        {
            // Reads the static property, so it uses whatever main log name is current at call
            // time.
            return getFullName(folder, ExpectedMainLogFile);
        }

        /// <summary>
        /// Creates the position calculators of each flight.
        /// </summary>
        /// <param name="positionCalculatorType">Type of the position calculator.</param>
        /// <param name="sessionFolder">The session folder.</param>
        /// <param name="session">The session.</param>
        /// <param name="flightContents">The flight contents.</param>
        private void calculatePositionCalculators(PositionCalculatorType positionCalculatorType, string sessionFolder, Session session, SortedList<DateTime, UAVFlightContent> flightContents)
        {
            // In the lever arm mode, calculators are created only when antenna, vehicle and gimbal
            // offsets are all known; otherwise both dictionaries stay empty. In the raw mode each
            // flight gets a plain calculator, and any other type gets none.
            RawDataReader.VehicleDescription vehicleDescription = default(RawDataReader.VehicleDescription);
            if (positionCalculatorType == PositionCalculatorType.ApplyLeverArm)
            {
                string jsonVehicleFile = getVehicleDescriptionFile(sessionFolder);
                EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset antennaOffset = null;
                EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset vehicleOffset = null;
                EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset gimbalOffset = null;
                double cameraGimbalAxisDistance = 0.0;
                double cameraGimbalDistance = 0.0;
                // The vehicle offset comes straight from the vehicle description file. The other
                // offsets come from the installation description already stored on the session.
                if (!string.IsNullOrWhiteSpace(jsonVehicleFile) && RawDataReader.DescriptionFileReader.readVehicle(jsonVehicleFile, out vehicleDescription))
                {
                    vehicleOffset = new EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset((double)vehicleDescription.leverArmX, (double)vehicleDescription.leverArmY, (double)vehicleDescription.leverArmZ);
                }
                InstalledElements installedElements = session.InstallationDescription;
                // Only the first GNSS device is used, and only if it has an antenna with a lever
                // arm.
                if (installedElements != null && installedElements.GNSS != null && installedElements.GNSS.Length != 0)
                {
                    GNSSDevice gnss = installedElements.GNSS[0];
                    if (gnss.GNSSAntenna != null && gnss.GNSSAntenna.LeverArm != null)
                    {
                        antennaOffset = new EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset((double)gnss.GNSSAntenna.LeverArm.LeverX.Value, (double)gnss.GNSSAntenna.LeverArm.LeverY.Value, (double)gnss.GNSSAntenna.LeverArm.LeverZ.Value);
                    }
                }
                if (installedElements.Gimbal != null && installedElements.Gimbal.LeverArm != null)
                {
                    gimbalOffset = new EVRILIX.UAV.LeverArmCli.ManagedLeverArmOffset((double)installedElements.Gimbal.LeverArm.LeverX.Value, (double)installedElements.Gimbal.LeverArm.LeverY.Value, (double)installedElements.Gimbal.LeverArm.LeverZ.Value);
                }
                // The camera distances stay 0.0 when the sensor has no lever arm, meaning no
                // readable camera description was found.
                if (installedElements.Sensors.Any() && installedElements.Sensors[0] != null && installedElements.Sensors[0].LeverArm != null)
                {
                    cameraGimbalAxisDistance = (double)installedElements.Sensors[0].LeverArm.LeverY.Value;
                    cameraGimbalDistance = (double)installedElements.Sensors[0].LeverArm.LeverZ.Value;
                }
                if (antennaOffset != null && vehicleOffset != null && gimbalOffset != null)
                {
                    foreach (KeyValuePair<DateTime, UAVFlightContent> fc in flightContents)
                    {
                        SortedList<double, RawDataReader.UAVPosition> positions = fc.Value.Positions;
                        SortedList<double, RawDataReader.UAVOrientation> orientations = fc.Value.Orientations;
                        SortedList<double, RawDataReader.UAVOrientation> gimbalOrientations = fc.Value.GimbalOrientations;
                        SortedList<DateTime, RawDataReader.UAVEvent> timeReferences = fc.Value.TimeReferences;
                        // Each flight gets a lever arm calculator built from its own positions,
                        // orientations, gimbal orientations and time references, plus a plain
                        // calculator over the same positions for the second position in each
                        // context.
                        PositionCalculator calculator = new LeverArmPositionCalculator(antennaOffset, vehicleOffset, gimbalOffset, cameraGimbalAxisDistance, cameraGimbalDistance, positions, orientations, gimbalOrientations, timeReferences, InterpolateEventPosition, verbose, settings.GimbalUAVImuLatencyMilliseconds);
                        positionCalculators[fc.Value.FlightFolderName] = calculator;
                        rawPositionCalculators[fc.Value.FlightFolderName] = new RawPositionCalculator(positions, InterpolateEventPosition);
                    }
                }
            }
            else if (positionCalculatorType == PositionCalculatorType.RawPositionCalculator)
            {
                foreach (KeyValuePair<DateTime, UAVFlightContent> fc in flightContents)
                {
                    PositionCalculator calculator = new RawPositionCalculator(fc.Value.Positions, InterpolateEventPosition);
                    positionCalculators[fc.Value.FlightFolderName] = calculator;
                }
            }
        }

        /// <summary>
        /// Reads the date time information of the images of a folder.
        /// </summary>
        /// <param name="imageFolder">The images folder.</param>
        /// <returns></returns>
        private List<ImageInformation> GetImageInformationList(string imageFolder)
        {
            // Paths are made full and sorted, so the image order is stable. A file for which no
            // information can be read is left out of the list.
            var imgFiles = Directory.EnumerateFiles(imageFolder, "*.*", SearchOption.AllDirectories).Where(s => isImageFile(s)).Select(s => Path.GetFullPath(s)).OrderBy(s => s);
            List<ImageInformation> images = new List<ImageInformation>();
            foreach (string filename in imgFiles)
            {
                ImageInformation info = ExifDataReader.GetImageInformation(filename);
                if (info != null)
                {
                    images.Add(info);
                }
            }
            return images;
        }

        /// <summary>
        /// Gets the camera and lens models of the images.
        /// </summary>
        /// <param name="images">The images.</param>
        /// <param name="cameraModels">The camera models.</param>
        /// <param name="lensModels">The lens models.</param>
        private void getCameraAndLensModels(List<ImageInformation> images, out HashSet<string> cameraModels, out HashSet<string> lensModels)
        {
            // Collects the distinct non-empty camera and lens models of all images; empty values
            // are ignored.
            cameraModels = new HashSet<string>();
            lensModels = new HashSet<string>();
            foreach (ImageInformation image in images)
            {
                if (!string.IsNullOrEmpty(image.CameraModel))
                {
                    cameraModels.Add(image.CameraModel);
                }
                if (!string.IsNullOrEmpty(image.LensModel))
                {
                    lensModels.Add(image.LensModel);
                }
            }
        }

        /// <summary>
        /// Groups the images by camera and lens model.
        /// </summary>
        /// <param name="images">The images.</param>
        /// <returns></returns>
        private List<ImageGroup> getImageGroups(List<ImageInformation> images)
        {
            HashSet<string> cameraModels = null;
            HashSet<string> lensModels = null;
            List<ImageGroup> groups = new List<ImageGroup>();
            getCameraAndLensModels(images, out cameraModels, out lensModels);
            // Groups are the cross product of camera and lens models. Images with no lens model
            // are grouped by camera model alone, and pairs with no image give empty groups.
            foreach (string camModel in cameraModels)
            {
                // For camera A with lens models L1 and L2, images A/none and A/L1 give three
                // groups: [A/none], [A/L1] and an empty [A/L2]. A lens set shared across cameras
                // can thus create empty groups.
                List<ImageInformation> cameraImages = images.Where(x => x.CameraModel == camModel).ToList();
                List<ImageInformation> noLensImages = cameraImages.Where(x => string.IsNullOrEmpty(x.LensModel)).ToList();
                if (noLensImages.Any())
                {
                    groups.Add(new ImageGroup(noLensImages));
                }
                foreach (string lensModel in lensModels)
                {
                    IEnumerable<ImageInformation> lensImages = cameraImages.Where(x => x.LensModel == lensModel);
                    groups.Add(new ImageGroup(lensImages.ToList()));
                }
            }
            return groups;
        }

        /// <summary>
        /// Concatenates the events of flights contained in flightsContents.
        /// </summary>
        /// <param name="flightsContents">The flights contents.</param>
        /// <returns></returns>
        private Flight<EventGroup, RawDataReader.UAVEvent> concatenateEvents(SortedList<DateTime, UAVFlightContent> flightsContents)
        {
            // Joins the events of all flights in time order. Between each pair of flights, main
            // log events that fall between the last event of one flight and the first event of the
            // next are inserted.
            List<RawDataReader.UAVEvent> evts = new List<RawDataReader.UAVEvent>();
            foreach (var fc in flightsContents)
            {
                evts.AddRange(fc.Value.Evts);
                RawDataReader.UAVEvent lastEvtFlightMainLog = null;
                RawDataReader.UAVEvent firstEvtNextFlightMainLog = null;
                List<RawDataReader.UAVEvent> mainLog = null;
                List<RawDataReader.UAVEvent> mainLogNextFlight = null;
                if (fc.Value.Evts.Any())
                {
                    RawDataReader.UAVEvent lastEvt = fc.Value.Evts.Last();
                    mainLog = fc.Value.MainLogEvts;
                    if (mainLog.Any())
                    {
                        // The flight's last event is found in its own main log by matching both
                        // sequence number and time.
                        var mainEvt = mainLog.Where(evt => evt.SeqNumber == lastEvt.SeqNumber && evt.Time == lastEvt.Time).ToList();
                        if (mainEvt.Any())
                        {
                            lastEvtFlightMainLog = mainEvt.First();
                        }
                    }
                }
                // The position is found by value in time order, so the next flight is the one with
                // the following first event time.
                var flightIndex = flightsContents.IndexOfValue(fc.Value);
                if (flightIndex < flightsContents.Count - 1)
                {
                    var nextFlight = flightsContents.ElementAt(flightIndex + 1);
                    if (nextFlight.Value.Evts.Any())
                    {
                        var nextEvt = nextFlight.Value.Evts.First();
                        mainLogNextFlight = nextFlight.Value.MainLogEvts.ToList();
                        if (mainLogNextFlight.Any())
                        {
                            var mainEvt = mainLogNextFlight.Where(evt => evt.SeqNumber == nextEvt.SeqNumber && evt.Time == nextEvt.Time).ToList();
                            if (mainEvt.Any())
                            {
                                firstEvtNextFlightMainLog = mainEvt.First();
                            }
                        }
                    }
                }
                // The gap is filled only when both boundary events are found in the main logs.
                // This takes the main log events after the first flight's last event and those
                // before the next flight's first event.
                if ((lastEvtFlightMainLog != null) && (firstEvtNextFlightMainLog != null))
                {
                    var tmp1 = mainLog.Where(evt => evt.SeqNumber > lastEvtFlightMainLog.SeqNumber).ToList();

                    var tmp2 = mainLogNextFlight.Where(evt => evt.SeqNumber < firstEvtNextFlightMainLog.SeqNumber).ToList();

                    if (tmp1.Any())
                    {
                        foreach (var evt in tmp1)
                        {
                            // An event whose time is already in the list is skipped, so a time
                            // present in both main logs is added once.
                            if (!evts.Exists(x => evt.Time == x.Time))
                            {
                                evts.Add(evt);
                            }
                        }
                    }
                    if (tmp2.Any())
                    {
                        foreach (var evt in tmp2)
                        {
                            if (!evts.Exists(x => evt.Time == x.Time))
                            {
                                evts.Add(evt);
                            }
                        }
                    }
                }
            }
            if (LogEventPosition)
            {
                // A reader with empty paths is created only to write the joined events to the
                // output folder under the name evtCat.
                RawDataReader.BagGpsDataReader b = new RawDataReader.BagGpsDataReader("", "", "", "", "", "", "");
                b.setOutputFolder(OutFolder);
                b.logEvents("evtCat", evts);
            }
            return new Flight<EventGroup, RawDataReader.UAVEvent>(new EventGroup(evts));
        }

        /// <summary>
        /// Determines whether the specified flights contents is concatenable.
        /// </summary>
        /// <param name="flightsContents">The flights contents.</param>
        /// <returns>
        ///   <c>true</c> if the specified flights contents is concatenable; otherwise, <c>false</c>.
        /// </returns>
        private bool isConcatenable(SortedList<DateTime, UAVFlightContent> flightsContents)
        {
            // True as soon as one pair of consecutive flights shows falling numbering. A flight
            // ending at sequence 120 followed by one starting at 1 qualifies; one starting at 121
            // does not.
            bool isConcatenable = false;
            foreach (var fc in flightsContents)
            {
                var flightIndex = flightsContents.IndexOfValue(fc.Value);
                if (flightIndex < flightsContents.Count - 1)
                {
                    var nextFlight = flightsContents.ElementAt(flightIndex + 1);
                    if (nextFlight.Value.Evts.Any() && fc.Value.Evts.Any())
                    {
                        if ((nextFlight.Value.Evts.First().SeqNumber < fc.Value.Evts.Last().SeqNumber))
                        {
                            isConcatenable = true;
                            break;
                        }
                    }
                }
            }
            return isConcatenable;
        }

        /// <summary>
        /// Performs flight and event matching.
        /// </summary>
        /// <param name="eventFlight">The event flight.</param>
        /// <param name="images">The images.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        private MatchResult flightEventMatching(Flight<EventGroup, RawDataReader.UAVEvent> eventFlight, List<Flight<ImageGroup, ImageInformation>> images, ref Configuration settings)
        {
            // The settings choose the matching method: version 0 uses the fixed parameters below,
            // and any other version gets the whole settings object by reference.
            EventMatching eventSensor = new EventMatching();

            MatchResult matchResult = null;
            if (settings.MatchingVersion == 0)
            {
                // MatchingEpsilon and ClockDelay are passed to TimeSpan(long), so they are read as
                // ticks of 100 ns.
                matchResult = eventSensor.FlightShapeMatching(eventFlight, images, new TimeSpan(settings.MatchingEpsilon), settings.MatchingNumberOfPeaks, settings.ScoreThreshold, settings.UseClockDelay);
            }
            else
            {
                matchResult = eventSensor.FlightShapeMatchingV1(eventFlight, images, ref settings);
            }
            return matchResult;
        }

        /// <summary>
        /// Performs flight and event matching.
        /// </summary>
        /// <param name="c">The flight content.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        private MatchResult flightEventMatching(UAVFlightContent c, ref Configuration settings)
        {
            // Matches one flight's own events against its image flights.
            return flightEventMatching(c.EventFlight, c.Imageflights, ref settings);
        }

        /// <summary>
        /// Reads the parameters.
        /// </summary>
        private void readParameters()
        {
            try
            {
                // Starts from the built-in defaults. If the settings file exists and is older
                // (CompareVersion gives -1), it is overwritten with the defaults.
                settings = new Configuration();

                string currentVersion = settings.Version;
                if (Configuration.Exist(Configuration.Filename))
                {
                    Configuration fileVersion = new Configuration();
                    if (Configuration.Read(out fileVersion))
                    {
                        int result = -1;
                        if (fileVersion.CompareVersion(currentVersion, out result) && result == -1)
                        {
                            settings.Write();
                        }
                    }
                }
                // Writes the defaults only when no file exists yet, then loads the file into
                // settings, so values edited in the file win over the defaults.
                settings.WriteIfNotExist();
                Configuration.Read(out settings);
            }
            catch (Exception e)
            {
                // A failure is only logged; settings keeps whatever had been assigned before the
                // exception.
                string msg = String.Format("Error while reading generationSettings.json: {0}", e.Message);
                traceSource.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, msg);
            }
        }

        #endregion

        /// <summary>
        /// Only RawPositionCalculator and ApplyLeverArm are handled by
        /// calculatePositionCalculators; any other value leaves the calculator dictionary empty.
        /// </summary>
        public enum PositionCalculatorType
        {
            RawPositionCalculator = 0,
            ApplyLeverArm = 1,
            // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
            AibotDll = 2
        }

        /// <summary>
        /// Each value is a separate power of two, so problems are gathered with |. GetStatusMessage
        /// still gives a message only for single values.
        /// </summary>
        [Flags]
        public enum Status
        {
            none = 0,
            noImageFound = 1,
            noEventsFound = 2,
            noDatFileFound = 4,
            noVehicleDescriptionFileFound = 8,
            noGnssDeviceDescriptionFileFound = 16,
            noGimbalDescriptionFileFound = 32,
            noGnssAntennaDescriptionFileFound = 64,
            noCameraDescriptionFileFound = 128,
            noGpsUtcOffsetFound = 256,
            noDateTimeInImages = 512,
            InvalidZipExtension = 1024,
            InvalidZipEntriesNumber = 2048,
            InvalidSessionFolder = 4096,
            UnableToCreateTemporaryFolder = 8192,
            InvalidEventPath = 16384,
            noImageFoundWithinTheEventPeriod = 32768,
            GenerationFailed = 65536,
            InvalidEventFound = 131072,
            InvalidSequence = 262144,
            // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
            SessionInconsistence = 524288,
            FramesInconsistence = 1048576
        }

    }
}
