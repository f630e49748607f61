/*
 * Reads GPS time references, positions, attitude quaternions, gimbal angles and camera-trigger
 * events from recorded ROS-style logs through the static DataReader functions, turning each record
 * into a UAV model object. Each Read method passes a file path and a topic to DataReader. It
 * converts the header stamps (seconds plus nanoseconds) into DateTime values and stores the
 * results in a list or a SortedList keyed by DateTime or by seconds since DateTime.MinValue. Most
 * readers report errors through the shared static TraceSource, return null or an empty collection
 * when the whole read fails, and skip a single record that fails. When logging is enabled, the
 * instance readers also write a fixed-width text dump, so setOutputFolder and setDoLogging must be
 * called before the read to take effect.
 */
namespace EVRILIX.UAV.RawDataReader
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using EVRILIX.GenericToolsCs.GenericToolsCs.Gps;
    using EVRILIX.UAV.CliDataReader;
    using EVRILIX.UAV.GenericHelpers;
    using EVRILIX.UAV.GenericToolsCs;

    /// <summary>
    ///     Specific reader for UAV tools (uses dotenet library CliDataReader).
    /// </summary>
    public class BagGpsDataReader : IGpsDataReader
    {
        /// <summary>
        /// Timestamp format used in every text dump, e.g. "2023-05-04 10:20:30.123"; it keeps
        /// milliseconds and drops any finer part of the time.
        /// </summary>
        private const string consoleDateTimeFormatTillMilliSec = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Tick count of 1970-01-01. Adding it to a ROS stamp converted into 100 ns ticks turns
        /// that stamp into a .NET DateTime.
        /// </summary>
        private static readonly long ticksOffsetRos = new DateTime(1970, 1, 1, 0, 0, 0).Ticks;

        /// <summary>
        /// Lowest GPS week accepted by ReadGpsTimeReference. Events with a week outside 1982..3000
        /// are still returned, but with IsValid set to false.
        /// </summary>
        private static readonly int MinGpsTimeReferenceWeekNum = 1982;

        /// <summary>
        /// Highest GPS week accepted by ReadGpsTimeReference; it is the upper bound of the same
        /// inclusive range.
        /// </summary>
        private static readonly int MaxGpsTimeReferenceWeekNum = 3000;

        /// <summary>
        /// Single static trace source shared by the instance and static readers. Every caught
        /// exception and the invalid-week warning are reported here as Error events.
        /// </summary>
        private static TraceSource TraceSource = new TraceSource("BagGpsDataReader");

        /// <summary>
        /// Switches on the text dumps written after each instance read. It defaults to false and is
        /// changed only through setDoLogging.
        /// </summary>
        private bool _doLogging;

        /// <summary>
        /// Folder for the text dumps. When it is null or empty, logFilename places each dump beside
        /// its input file.
        /// </summary>
        private string outputFolder;

        /// <summary>
        /// Only stores the paths. No file is opened until one of the Read methods runs, and any
        /// path may be null until the matching reader is used.
        /// </summary>
        public BagGpsDataReader(string evtFile, string lb2, string attitudeFile, string gimbalFl, string timeRefFile,
            string cameraTriggerFl, string mainLog)
        {
            this.EventFile = evtFile;
            this.Lb2File = lb2;
            this.OrientationFile = attitudeFile;
            this.GimbalFile = gimbalFl;
            this.TimeReferenceFile = timeRefFile;
            this.CameraTriggerFile = cameraTriggerFl;
            this.MainLogFile = mainLog;
        }

        /// <summary>
        /// Log read by ReadEvents, which tries two GPS time-reference topics in turn.
        /// </summary>
        public string EventFile { get; set; }

        /// <summary>
        ///     Gets or sets the filename of the UaPT output file (lb2 Files).
        /// </summary>
        public string Lb2File { get; set; }

        /// <summary>
        /// Source for the parameterless ReadOrientations. It also gives the dump file name when
        /// logging is on.
        /// </summary>
        public string OrientationFile { get; set; }

        public bool SkipWrongRecords { get; set; }

        /// <summary>
        ///     Gets or sets the filename of the gimbal data file.
        /// </summary>
        public string GimbalFile { get; set; }

        /// <summary>
        ///     Gets or sets the filename of the time reference data file.
        /// </summary>
        public string TimeReferenceFile { get; set; }

        /// <summary>
        ///     Gets or sets the filename of the camera trigger data file.
        /// </summary>
        public string CameraTriggerFile { get; set; }

        /// <summary>
        ///     Gets or sets the filename of the log file.
        /// </summary>
        public string MainLogFile { get; set; }

        /// <summary>
        /// Tested by every instance reader after it has filled its result, to decide whether to
        /// write a dump.
        /// </summary>
        public bool doLogging()
        {
            return this._doLogging;
        }

        /// <summary>
        /// Takes effect only for dumps written after this call, because logFilename reads the field
        /// each time it builds a name.
        /// </summary>
        public void setOutputFolder(string folder)
        {
            this.outputFolder = folder;
        }

        public void setDoLogging(bool val)
        {
            this._doLogging = val;
        }

        /// <summary>
        ///     Reads all events (time reference)
        /// </summary>
        /// <param name="filename">The absolute path from where the events are going to be read.</param>
        /// <param name="topic">
        ///     The topic to look for events.
        /// </param>
        /// <param name="gpsUTCOffset">The offset hours between the GPS Time and UTC.</param>
        /// <param name="latencyMilliSeconds">The aquisition latency for the system triggering this event (in ms).</param>
        /// <returns>
        ///     The list of all events
        /// </returns>
        public List<UAVEvent> ReadGpsTimeReference(string filename, string topic, int gpsUTCOffset,
            double latencyMilliSeconds)
        {
            List<UAVEvent> evts = new List<UAVEvent>();
            // Counts the events appended so far. The week warning uses it as an index, so it can
            // lag behind i after skipped records.
            int dummy = 0;

            // Stays null if readEvents throws; the null check after the catch then turns that
            // failure into a null result.
            GpsTimeReference[] evtsRos = null;
            try
            {
                evtsRos = DataReader.readEvents(filename, topic);
                if (evtsRos == null)
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
            }

            if (evtsRos == null)
            {
                return null;
            }

            // One DateTime is reused for all records and filled by reference on each conversion.
            DateTime timestamp = new DateTime();
            for (int i = 0; i < evtsRos.Length; i++)
            {
                try
                {
                    // WeekSecond combines milliseconds of week and extra microseconds: 345600123
                    // ms and 456 us give (345600123 + 0.456) / 1000 = 345600.123456 s. Seconds is
                    // the header stamp minus the latency, so 20 ms subtracts 0.02 s; Nanoseconds
                    // is left unchanged.
                    UAVEvent evt = new UAVEvent()
                    {
                        GpsTimeMsec = evtsRos[i].gpsTimeMsec(),
                        GpsTimeUsec = evtsRos[i].gpsTimeUsec(),
                        WeekNumber = evtsRos[i].gpsWeek(),
                        WeekSecond = (evtsRos[i].gpsTimeMsec() + evtsRos[i].gpsTimeUsec() / 1000.0) / 1000.0,
                        SeqNumber = (int)evtsRos[i].getHeader().seq(),
                        Seconds = evtsRos[i].getHeader().secStamp() - (latencyMilliSeconds * 0.001),
                        Nanoseconds = evtsRos[i].getHeader().nsecStamp(),
                    };

                    if (evtsRos[i].getHeader() != null)
                    {
                        // The frame id is split on whitespace and its second token becomes the
                        // event Id, so "cam 3" yields "3". A single-token id leaves Id unset.
                        string[] tmp = evtsRos[i].getHeader().frameId().Split();
                        if (tmp.Length > 1)
                        {
                            evt.Id = tmp[1];
                        }
                    }

                    // Out-of-range weeks are logged and flagged invalid, but the event is still
                    // converted and added to the list.
                    if (evt.WeekNumber < MinGpsTimeReferenceWeekNum || evt.WeekNumber > MaxGpsTimeReferenceWeekNum)
                    {
                        string s = string.Format("Warning: Invalid GPS time reference week. Index = {0}, Week = {1}",
                            dummy, evt.WeekNumber);
                        TraceSource.TraceEvent(TraceEventType.Error, 0, s);
                        evt.IsValid = false;
                    }

                    // Builds the GPS-time DateTime from week and seconds of week. If this throws,
                    // the catch below logs the error and the record is dropped without
                    // incrementing dummy.
                    GpsTimeConversion.ConvertEpochWeekSecondsToDateTime(0, (uint)evt.WeekNumber, evt.WeekSecond,
                        ref timestamp);
                    // A positive offset is negated before it is added, so 18 becomes -18 and moves
                    // the time 18 seconds earlier. A zero or negative value is added as given.
                    // After the first record the parameter stays negative, so the flip happens
                    // only once.
                    if (gpsUTCOffset > 0)
                    {
                        gpsUTCOffset = -gpsUTCOffset;
                    }

                    // AddSeconds treats the offset as seconds.
                    timestamp = timestamp.AddSeconds(gpsUTCOffset);
                    // Marks the result as UTC without shifting the clock value.
                    evt.Time = DateTime.SpecifyKind(timestamp, DateTimeKind.Utc);
                    evts.Add(evt);
                    dummy++;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            // The dump is written once, after every record has been processed, and its name comes
            // from the input file name.
            if (this.doLogging())
            {
                this.logEvents(filename, evts);
            }

            return evts;
        }

        /// <summary>
        /// Tries the Dronecore time-reference topic first. It falls back to the low-cost topic when
        /// the first read returns null or no events, and it uses zero latency both times.
        /// </summary>
        public List<UAVEvent> ReadEvents(int gpsUTCOffset)
        {
            List<UAVEvent> evts = this.ReadGpsTimeReference(this.EventFile, UavRosTopics.DronecoreGpsTimeRef,
                gpsUTCOffset, 0);

            if (evts == null || evts.Count == 0)
            {
                evts = this.ReadGpsTimeReference(this.EventFile, UavRosTopics.LowCostGpsTimeRef, gpsUTCOffset, 0);
            }

            return evts;
        }

        /// <summary>
        /// Same two-topic fallback as ReadEvents, applied to the main log file.
        /// </summary>
        public List<UAVEvent> ReadMainLogEvents(int gpsUTCOffset)
        {
            List<UAVEvent> evts = this.ReadGpsTimeReference(this.MainLogFile, UavRosTopics.DronecoreGpsTimeRef,
                gpsUTCOffset, 0);

            if (evts == null || evts.Count == 0)
            {
                evts = this.ReadGpsTimeReference(this.MainLogFile, UavRosTopics.LowCostGpsTimeRef, gpsUTCOffset, 0);
            }

            return evts;
        }

        /// <summary>
        ///     Reads the time reference file and builds an events list.
        /// </summary>
        /// <param name="gpsUTCOffset">The offset hours between the GPS Time and UTC.</param>
        /// <param name="latency">The aquisition latency for the system triggering this event (in ms).</param>
        /// <returns></returns>
        public SortedList<DateTime, UAVEvent> ReadTimeReference(int gpsUTCOffset, double latency)
        {
            // Reads the gimbal time-reference topic and passes the latency in milliseconds through
            // to the header-second correction.
            List<UAVEvent> uavEvts = this.ReadGpsTimeReference(this.TimeReferenceFile, UavRosTopics.GimbalTimeRef,
                gpsUTCOffset, latency);
            SortedList<DateTime, UAVEvent> logTimeReference = new SortedList<DateTime, UAVEvent>();
            // A failed read gives an empty list here instead of null.
            if (uavEvts == null)
            {
                return logTimeReference;
            }

            foreach (var timeSample in uavEvts)
            {
                try
                {
                    // The indexer overwrites on an equal Time, so when two events share a
                    // timestamp the later one in file order wins.
                    logTimeReference[timeSample.Time] = timeSample;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            return logTimeReference;
        }

        /// <summary>
        /// Reads the Dronecore quaternion topic and, when logging is on, dumps the angles under a
        /// name derived from OrientationFile.
        /// </summary>
        public SortedList<double, UAVOrientation> ReadOrientations()
        {
            SortedList<double, UAVOrientation> uavAtt =
                ReadOrientations(this.OrientationFile, UavRosTopics.DronecoreDataQuaternion);

            if (this.doLogging())
            {
                string ouputFile = this.logFilename(this.OrientationFile);
                logOrientation(uavAtt, ouputFile);
            }

            return uavAtt;
        }

        /// <summary>
        /// Static, so it never writes a dump. A read failure returns an empty list, and a record
        /// that throws is skipped.
        /// </summary>
        public static SortedList<double, UAVOrientation> ReadOrientations(string filename, string topic)
        {
            SortedList<double, UAVOrientation> logVehicleData = new SortedList<double, UAVOrientation>();
            QuaternionStamped[] logQuaternion = null;
            try
            {
                logQuaternion = DataReader.readAttitudes(filename, topic);
            }
            catch (Exception e)
            {
                TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
            }

            if (logQuaternion == null)
            {
                return logVehicleData;
            }

            foreach (QuaternionStamped attSample in logQuaternion)
            {
                try
                {
                    UAVOrientation orientation = new UAVOrientation();

                    // Header seconds and nanoseconds become 100 ns ticks. For example, 1 s and
                    // 500000000 ns give 1.5e9 ns times 0.01 = 15,000,000 ticks, that is 1.5 s
                    // after the Unix epoch once ticksOffsetRos is added.
                    long cenicas = (long)(((attSample.getHeader().secStamp() * 1E+09) +
                                           attSample.getHeader().nsecStamp()) * 0.01);
                    DateTime actTime = new DateTime(
                        cenicas + ticksOffsetRos,
                        DateTimeKind.Utc);

                    // Tuple order as consumed here: Item1 becomes Heading, Item2 Pitch and Item3
                    // Roll. logOrientation multiplies each value by 180/π, so these values are
                    // expected in radians.
                    Tuple<double, double, double> attitudeAngles =
                        Converters.quatToEuler(attSample.w(), attSample.x(), attSample.y(), attSample.z());
                    orientation.SeqNumber = (int)attSample.getHeader().seq();
                    orientation.Roll = attitudeAngles.Item3;
                    orientation.Pitch = attitudeAngles.Item2;
                    orientation.Heading = attitudeAngles.Item1;
                    // The key is seconds since DateTime.MinValue, and an equal key overwrites. Two
                    // samples within the same 100 ns tick therefore keep only the later one.
                    logVehicleData[actTime.Subtract(DateTime.MinValue).TotalSeconds] = orientation;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            return logVehicleData;
        }

        /// <summary>
        /// Same flow as ReadOrientations, but the source already holds roll, pitch and yaw angles.
        /// Each angle passes through DegToRad, so the stored values share the unit of the
        /// quaternion path.
        /// </summary>
        public static SortedList<double, UAVOrientation> ReadOrientationsAngles(string filename, string topic)
        {
            SortedList<double, UAVOrientation> logVehicleData = new SortedList<double, UAVOrientation>();
            AttitudeAngles[] logAngles = null;
            try
            {
                logAngles = DataReader.readAttitudesAngles(filename, topic);
            }
            catch (Exception e)
            {
                TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
            }

            if (logAngles == null)
            {
                return logVehicleData;
            }

            foreach (AttitudeAngles attSample in logAngles)
            {
                try
                {
                    UAVOrientation orientation = new UAVOrientation();

                    // Same stamp-to-ticks conversion as in ReadOrientations.
                    long cenicas = (long)(((attSample.getHeader().secStamp() * 1E+09) +
                                           attSample.getHeader().nsecStamp()) * 0.01);
                    DateTime actTime = new DateTime(
                        cenicas + ticksOffsetRos,
                        DateTimeKind.Utc);

                    orientation.SeqNumber = (int)attSample.getHeader().seq();
                    orientation.Roll = Converters.DegToRad(attSample.roll());
                    orientation.Pitch = Converters.DegToRad(attSample.pitch());
                    orientation.Heading = Converters.DegToRad(attSample.yaw());
                    logVehicleData[actTime.Subtract(DateTime.MinValue).TotalSeconds] = orientation;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            return logVehicleData;
        }

        /// <summary>
        /// Reads LB2Fix records from Lb2File with no topic argument. It returns an empty list on
        /// read failure, and ReadPositions then falls back to the NavSatFix reader.
        /// </summary>
        private SortedList<double, UAVPosition> readLB2GpsFix()
        {
            SortedList<double, UAVPosition> logVehicleData = new SortedList<double, UAVPosition>();
            LB2Fix[] logPostProcessedPosition = null;
            try
            {
                logPostProcessedPosition = DataReader.readLB2Fix(this.Lb2File);
            }
            catch (Exception e)
            {
                TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
            }

            if (logPostProcessedPosition == null)
            {
                return logVehicleData;
            }

            foreach (LB2Fix postProcessedPositionSample in logPostProcessedPosition)
            {
                try
                {
                    // The year field is offset by 2000 (23 becomes 2023), and centiseconds are
                    // scaled to milliseconds (45 becomes 450 ms). The ROS header stamp is kept
                    // separately in RosSeconds and RosNanoseconds.
                    UAVPosition position = new UAVPosition()
                    {
                        Year = 2000 + postProcessedPositionSample.year(),
                        Month = postProcessedPositionSample.month(),
                        Day = postProcessedPositionSample.day(),
                        Hour = postProcessedPositionSample.hours(),
                        Minute = postProcessedPositionSample.minutes(),
                        Second = postProcessedPositionSample.seconds(),
                        Millisecond = postProcessedPositionSample.centiseconds() * 10,
                        RosSeconds = postProcessedPositionSample.getHeader().secStamp(),
                        RosNanoseconds = postProcessedPositionSample.getHeader().nsecStamp(),
                        Longitude = postProcessedPositionSample.longitude(),
                        Latitude = postProcessedPositionSample.latitude(),
                        EllipsoidHeight = postProcessedPositionSample.altitude(),
                        SeqNumber = (int)postProcessedPositionSample.getHeader().seq(),
                        LatencyMs = postProcessedPositionSample.latencyMs(),
                        ConfidenceIndicator = postProcessedPositionSample.confidenceIndicator(),
                        DatumId = postProcessedPositionSample.datumId(),
                        Dynamics = postProcessedPositionSample.dynamics(),
                        ExternalAiding = postProcessedPositionSample.externalAiding(),
                        FailureFlag = postProcessedPositionSample.failureFlag(),
                        NumSearchesConducted = postProcessedPositionSample.numSearchesConducted(),
                        QualityHeightMeters = postProcessedPositionSample.qualityHeightMeters(),
                        QualityLatOrNorthingMeters = postProcessedPositionSample.qualityLatOrNorthingMeters(),
                        QualityLonOrEastingMeters = postProcessedPositionSample.qualityLonOrEastingMeters(),
                        Status = postProcessedPositionSample.status(),
                        Service = postProcessedPositionSample.service(),
                        MeanError = postProcessedPositionSample.meanError(),
                    };
                    // Copies the covariance element by element into a new array. A null or empty
                    // covariance leaves position.Covariance unset.
                    double[] cov = postProcessedPositionSample.covariance();
                    if (cov != null && cov.Length > 0)
                    {
                        position.Covariance = new double[cov.Length];
                        for (int s = 0; s < cov.Length; s++)
                        {
                            position.Covariance[s] = cov[s];
                        }
                    }

                    // Time is built from the receiver date fields, not from the ROS header. An
                    // invalid combination such as month 0 throws, and the catch below then skips
                    // the record.
                    position.Time = new DateTime(position.Year, position.Month, position.Day, position.Hour,
                        position.Minute, position.Second, position.Millisecond, DateTimeKind.Utc);

                    // The key is seconds since DateTime.MinValue, and an equal key overwrites the
                    // earlier fix.
                    logVehicleData[position.Time.Subtract(DateTime.MinValue).TotalSeconds] = position;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            return logVehicleData;
        }

        /// <summary>
        ///     Reads the log vehicle NavSatFix in ROS messages.
        /// </summary>
        /// <returns></returns>
        private SortedList<double, UAVPosition> readLB2GpsFixRos()
        {
            SortedList<double, UAVPosition> logVehicleData = new SortedList<double, UAVPosition>();
            NavSatFix[] logNavSatFix = null;
            try
            {
                logNavSatFix = DataReader.readNavSatFix(this.Lb2File);
            }
            catch (Exception e)
            {
                TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
            }

            if (logNavSatFix == null)
            {
                return logVehicleData;
            }

            foreach (NavSatFix gpsFixRosSample in logNavSatFix)
            {
                try
                {
                    // Unlike readLB2GpsFix, Time here comes from the ROS header stamp, converted
                    // to ticks as in ReadOrientations.
                    long cenicas = (long)(((gpsFixRosSample.getHeader().secStamp() * 1E+09) +
                                           gpsFixRosSample.getHeader().nsecStamp()) * 0.01);
                    UAVPosition position = new UAVPosition()
                    {
                        Time = new DateTime(cenicas + ticksOffsetRos, DateTimeKind.Utc),
                        Longitude = gpsFixRosSample.longitude(),
                        Latitude = gpsFixRosSample.latitude(),
                        EllipsoidHeight = gpsFixRosSample.altitude(),
                        SeqNumber = (int)gpsFixRosSample.getHeader().seq(),
                    };

                    logVehicleData[position.Time.Subtract(DateTime.MinValue).TotalSeconds] = position;
                }
                catch (Exception e)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, e.Message);
                }
            }

            return logVehicleData;
        }

        /// <summary>
        ///     Reads the vehicle positions from the LB2 file.
        /// </summary>
        /// <returns></returns>
        public SortedList<double, UAVPosition> ReadPositions()
        {
            SortedList<double, UAVPosition> logVehicleData = this.readLB2GpsFix();

            // The NavSatFix reader is tried only when the LB2Fix read produced no positions,
            // either because it failed or because the file held no such records.
            if (logVehicleData == null || logVehicleData.Count == 0)
            {
                logVehicleData = this.readLB2GpsFixRos();
            }

            // The dump covers whichever source filled the list and is named after Lb2File.
            if (this.doLogging())
            {
                this.logPositions(logVehicleData);
            }

            return logVehicleData;
        }

        public SortedList<double, UAVOrientation> ReadGimbalData()
        {
            // Gimbal data is read as ready-made angles, not quaternions, from the short
            // gimbal-angles topic.
            SortedList<double, UAVOrientation> gimbalData =
                ReadOrientationsAngles(this.GimbalFile, UavRosTopics.GimbalAnglesShort);
            if (this.doLogging())
            {
                string ouputFile = this.logFilename(this.GimbalFile);
                logOrientation(gimbalData, ouputFile);
            }

            return gimbalData;
        }

        /// <summary>
        ///     Reads the camera trigger data.
        /// </summary>
        /// <returns></returns>
        public SortedList<DateTime, UAVCameraTrigger> ReadCameraTrigger()
        {
            SortedList<DateTime, UAVCameraTrigger> camTrigger = new SortedList<DateTime, UAVCameraTrigger>();
            // A null or empty path returns an empty list without calling DataReader and without
            // writing a dump.
            if (string.IsNullOrEmpty(this.CameraTriggerFile))
            {
                return camTrigger;
            }

            // This read is not wrapped in a try block, so an exception from DataReader propagates
            // to the caller, and a null result would fail in the foreach.
            CameraTriggerEvent[] triggerEvts =
                DataReader.readCameraTriggerEvent(this.CameraTriggerFile, UavRosTopics.CamTriggerDebugShort);

            foreach (var evtsSample in triggerEvts)
            {
                UAVCameraTrigger uavSample = new UAVCameraTrigger()
                {
                    Index = evtsSample.index(),
                    SeqNumber = (int)evtsSample.getHeader().seq(),
                    Seconds = evtsSample.getHeader().secStamp(),
                    Nanoseconds = evtsSample.getHeader().nsecStamp(),
                };
                try
                {
                    // The raw status is cast straight to the enum. The catch handles only
                    // InvalidCastException and leaves Status at its default.
                    uavSample.Status = (UAVCameraTrigger.TriggerStatus)evtsSample.status();
                }
                catch (InvalidCastException ex)
                {
                    TraceSource.TraceEvent(TraceEventType.Error, 0, ex.Message);
                }

                // The key comes from the ROS header stamp via rosTimeToDateTime.
                DateTime timestamp = Converters.rosTimeToDateTime(uavSample.Seconds, uavSample.Nanoseconds);

                // Add throws ArgumentException on a duplicate timestamp. With no catch here, two
                // triggers with the same stamp abort the whole read.
                camTrigger.Add(timestamp, uavSample);
            }

            if (this.doLogging())
            {
                string ouputFile = this.logFilename(this.CameraTriggerFile);
                logCameraTrigger(camTrigger, ouputFile);
            }

            return camTrigger;
        }

        /// <summary>
        /// Derives the dump path by swapping the extension for .txt. With no output folder,
        /// "/data/run.bag" becomes "/data/run.txt"; with folder "/out" it becomes "/out/run.txt".
        /// File.CreateText in the log methods overwrites any existing file.
        /// </summary>
        private string logFilename(string o)
        {
            FileInfo inFile = new FileInfo(o);
            if (!string.IsNullOrEmpty(this.outputFolder))
            {
                return Path.Combine(this.outputFolder, Path.ChangeExtension(inFile.Name, ".txt"));
            }

            return Path.ChangeExtension(inFile.FullName, ".txt");
        }

        /// <summary>
        ///     Logs the events.
        /// </summary>
        /// <param name="evts">The event list .</param>
        /// <param name="filename">
        ///     Full path of the file the events were read from; the logging file name is derived from it.
        /// </param>
        public void logEvents(string filename, List<UAVEvent> evts)
        {
            // The dump name follows the source file, so reading another topic from the same file
            // overwrites the earlier dump.
            string ouputFile = this.logFilename(filename);
            using (var sr = File.CreateText(ouputFile))
            {
                string header = string.Format("{0:45S} {1:15S} {2:25S} {3:5S} {4:25S} {5:10S} {6:10S} {7:10S} {8:10S} {9:25S} {10:15S}",
                    "Seq Number",
                    "Seconds",
                    "Event Time (DateTime)",
                    "GPS Week",
                    "GPS Time (in week)",
                    "GpsTimeMsec",
                    "GpsTimeUsec",
                    "Util::Stamp.sec",
                    "Util::Stamp.nsec",
                    "Epoch Seconds (util)",
                    "Delta t sys (milli-secs)");

                sr.WriteLine(header);
                sr.WriteLine();

                // lastTime holds the previous event Time in milliseconds since MinValue, and
                // lastSecond holds the previous ROS header time in seconds. Both start at 0 so
                // that the first row shows zero deltas.
                double lastTime = 0;
                double jitter = 0;
                double lastSecond = 0;
                foreach (var evt in evts)
                {
                    // Rebuilds the ROS header time, after the latency correction, so each row can
                    // be compared with the GPS-derived Time.
                    DateTime timeFromRos = Converters.rosTimeToDateTime(evt.Seconds, evt.Nanoseconds);
                    double secondsFromRos = timeFromRos.Subtract(DateTime.MinValue).TotalSeconds;
                    string seconds = evt.Time.Subtract(DateTime.MinValue).TotalSeconds.ToString();
                    // The jitter is computed only from the second event on. It is the GPS-time gap
                    // between consecutive events in milliseconds, e.g. 1000.5 for events about a
                    // second apart.
                    if (lastTime > 0)
                    {
                        jitter = evt.Time.Subtract(DateTime.MinValue).TotalMilliseconds - lastTime;
                    }

                    // The last two columns compare the two clocks: jitter is the step in
                    // GPS-derived time, and the final value is the step in ROS header time, both
                    // in milliseconds.
                    sr.WriteLine(string.Format(
                        "{0, 45:d} {1, 15:S} {2, 25:S} {3, 5:D} {4, 25:F20} {5, 5:d} {6, 10:d} {7, 10} {8, 10:d} {9, 25:f20} {10, 15:f20} {11, 15:f10}",
                        evt.SeqNumber,
                        seconds,
                        evt.Time.ToString(consoleDateTimeFormatTillMilliSec),
                        evt.WeekNumber,
                        evt.WeekSecond,
                        evt.GpsTimeMsec,
                        evt.GpsTimeUsec,
                        evt.Seconds,
                        evt.Nanoseconds,
                        secondsFromRos,
                        jitter,
                        lastSecond == 0 ? 0 : (secondsFromRos - lastSecond) * 1000));
                    // Updated after writing, so each row's deltas are measured against the row
                    // just before it in list order.
                    lastTime = evt.Time.Subtract(DateTime.MinValue).TotalMilliseconds;
                    lastSecond = secondsFromRos;
                }
            }
        }

        /// <summary>
        ///     Logs the GPS positions
        /// </summary>
        /// <param name="positions">The vehicle position list.</param>
        public void logPositions(SortedList<double, UAVPosition> positions)
        {
            // Always named after Lb2File, whichever of the two position readers filled the list.
            string ouputFile = this.logFilename(this.Lb2File);
            using (var sr = File.CreateText(ouputFile))
            {
                string header = string.Format(
                    "{0, 45:S} {1, 25:S} {2, 25:S} {3, 10:S} {4, 25:S} {5, 10:d} {6, 10:d} {7, 10:d} {8, 10:d} {9, 10:d} {10, 10:d} {11, 10:d} {12, 10:f20} {13, 15:f10} {14, 15:f10} {15, 15:f10} {16, 10:f20}",
                    "Seq Number",
                    "RosTimeFromBag",
                    "Date",
                    "Date",
                    "Longitude",
                    "Latitude",
                    "Ellipsoidal Height",
                    "Latency",
                    "Dynamics",
                    "ConfidenceIndicator",
                    "ExternalAiding",
                    "FailureFlag",
                    "Quality Lon or Easting",
                    "Quality Lat or Northing",
                    "Quality Height",
                    "Status",
                    "Service"
                    );

                sr.WriteLine(header);
                sr.WriteLine();

                foreach (var pos in positions)
                {
                    // Rebuilds the receiver date from the stored Year to Millisecond fields, so it
                    // can be set beside the Time column. Positions from the NavSatFix fallback
                    // carry default date fields here.
                    string positionTime = string.Format("{0:d}/{1:d2}/{2:d2} {3:d2}:{4:d2}:{5:d2}.{6:d3}", pos.Value.Year,
                        pos.Value.Month, pos.Value.Day,
                        pos.Value.Hour, pos.Value.Minute, pos.Value.Second, pos.Value.Millisecond);

                    sr.WriteLine(string.Format("{0, 45:d} {1, 25} {2, 25:S} {3, 10:S} {4, 25:F20} {5, 25:F20} {6, 25:F20} {7, 10:d} {8, 10:d} {9, 10:d} {10, 10:d} {11, 10:d} {12, 10:f20} {13, 15:f10} {14, 15:f10} {15, 15:f10} {16, 10:f20}",
                        pos.Value.SeqNumber,
                        pos.Key,  // time reference from the rosbag file
                        pos.Value.Time.ToString(consoleDateTimeFormatTillMilliSec),
                        positionTime,
                        pos.Value.Longitude,
                        pos.Value.Latitude,
                        pos.Value.EllipsoidHeight,
                        pos.Value.LatencyMs,
                        pos.Value.Dynamics,
                        pos.Value.ConfidenceIndicator,
                        pos.Value.ExternalAiding,
                        pos.Value.FailureFlag,
                        pos.Value.QualityLonOrEastingMeters,
                        pos.Value.QualityLatOrNorthingMeters,
                        pos.Value.QualityHeightMeters,
                        pos.Value.Status,
                        pos.Value.Service
                    ));
                }
            }
        }

        /// <summary>
        ///     Logs the orientation.
        /// </summary>
        /// <param name="orientation">The vehicle orientation.</param>
        /// <param name="filename">Full path of logging file. </param>
        public static void logOrientation(SortedList<double, UAVOrientation> orientation, string filename)
        {
            // The caller supplies the full path, because this static method cannot reach
            // outputFolder.
            using (var sw = File.CreateText(filename))
            {
                string format = "{0, 45:d} {1, 25} {2, 25:S} {3, 10:f20} {4, 10:f20} {5, 15:f20}";
                string header = string.Format(format,
                    "Seq Number",
                    "RosTimeFromRosBag",
                    "Date",
                    "Roll (Deg)",
                    "Pitch (Deg)",
                    "Yaw(Deg)"
                );

                sw.WriteLine(header);
                sw.WriteLine();

                foreach (var attitude in orientation)
                {
                    // Turns the seconds-since-MinValue key back into a DateTime for the readable
                    // date column.
                    DateTime value = DateTime.MinValue;
                    value = value.AddSeconds(attitude.Key);
                    // Angles are stored in radians and converted to degrees only for this dump.
                    sw.WriteLine(string.Format(format,
                        attitude.Value.SeqNumber,
                        attitude.Key,  // time reference from the rosbag file
                        value.ToString(consoleDateTimeFormatTillMilliSec),
                        attitude.Value.Roll * 180 / Math.PI,
                        attitude.Value.Pitch * 180 / Math.PI,
                        attitude.Value.Heading * 180 / Math.PI));
                }
            }
        }

        /// <summary>
        ///     Logs the camera trigger.
        /// </summary>
        /// <param name="camTrg">The cam trigger.</param>
        /// <param name="filename">Full path of logging file.</param>
        public static void logCameraTrigger(SortedList<DateTime, UAVCameraTrigger> camTrg, string filename)
        {
            // The rows follow SortedList key order, so triggers appear sorted by ROS timestamp and
            // not by file order.
            using (var sw = File.CreateText(filename))
            {
                string format = "{0, 45:d} {1, 25:d} {2, 30} {3, 25:S} {4, 15:d} {5, 15:D}";
                string header = string.Format(format,
                    "Seq Number",
                    "Trigger Index",
                    "Trigger Status (enum as string)",
                    "Time",
                    "Ros Seconds",
                    "Ros Nanoseconds"
                );

                sw.WriteLine(header);
                sw.WriteLine();

                foreach (var trigger in camTrg)
                {
                    sw.WriteLine(string.Format(format,
                        trigger.Value.SeqNumber,
                        trigger.Value.Index,
                        trigger.Value.Status,
                        trigger.Key.ToString(consoleDateTimeFormatTillMilliSec),
                        trigger.Value.Seconds,
                        trigger.Value.Nanoseconds));
                }
            }
        }
    }
}
