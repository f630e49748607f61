/*
 * Holds the matching and timing settings and loads and saves them as XML at one path under the
 * user's application data folder. Time values are kept as TimeSpan but given to XmlSerializer as
 * long tick counts, so the XML stores 100-nanosecond ticks. Eight of the settings live in static
 * storage that every instance shares, with defaults set once by the static constructor. The rest
 * belong to each instance and get their defaults in the instance constructor. Read builds a
 * default instance and replaces it with the deserialized one when that succeeds. Write and
 * WriteIfNotExist serialize the current instance and log failures to the console rather than
 * throwing.
 */
using System;
using System.IO;

using System.Xml.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// Configuration as read/written in the configuration file.
    /// </summary>
    [XmlRootAttribute("Configuration", Namespace = "http://xml.example/schema/Mapping/", IsNullable = false)]
    [XmlTypeAttribute(Namespace = "http://xml.example/schema/Mapping/")]
    public class Configuration
    {

        /// <summary>
        /// Holds the version string written into the XML. The constructor fills it with the
        /// executing assembly's version, and deserialization then overwrites it with the version
        /// stored in the file.
        /// </summary>
        private string m_version;

        /// <summary>
        /// Serialized as the ticks of the per-instance ClockDelayTS, so the default of 60 seconds
        /// appears in the XML as 600000000. Assigning a tick count rebuilds the TimeSpan.
        /// </summary>
        [XmlElementAttribute("ClockDelay")]
        public long ClockDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ClockDelayTS.Ticks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ClockDelayTS = new TimeSpan(value);
            }
        }

        /// <summary>
        /// Per-instance tolerance expressed in ticks; the default of 3000 ms is written as
        /// 30000000.
        /// </summary>
        [XmlElementAttribute("MatchingEpsilon")]
        public long MatchingEpsilon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return MatchingEpsilonTS.Ticks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                MatchingEpsilonTS = new TimeSpan(value);
            }
        }

        /// <summary>
        /// Reads and writes the static MaxFlightDurationTS, so setting it on any instance,
        /// deserialization included, changes it for all instances. The default of 25 minutes is
        /// 15000000000 ticks.
        /// </summary>
        [XmlElementAttribute("MaxFlightDuration")]
        public long MaxFlightDuration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return MaxFlightDurationTS.Ticks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                MaxFlightDurationTS = new TimeSpan(value);
            }
        }

        /// <summary>
        /// This flag, the other Use... flags that end in S-backed storage and ConcatenateFlights
        /// all go through static properties. The last value assigned, or read from a file,
        /// therefore wins for every instance in the process.
        /// </summary>
        [XmlElementAttribute("UseMaxFlightDuration")]
        public bool UseMaxFlightDuration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseMaxFlightDurationS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseMaxFlightDurationS = value;
            }
        }

        [XmlElementAttribute("UseAllEvents")]
        public bool UseAllEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseAllEventsS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseAllEventsS = value;
            }
        }

        [XmlElementAttribute("UseClockDelay")]
        public bool UseClockDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseClockDelayS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseClockDelayS = value;
            }
        }

        [XmlElementAttribute("MatchingNumberOfPeaks")]
        public int MatchingNumberOfPeaks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        [XmlElementAttribute("ScoreThreshold")]
        public double ScoreThreshold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        [XmlElementAttribute("ScoreThresholdAbsolute")]
        public double ScoreThresholdAbsolute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        [XmlElementAttribute("CorrelationThreshold")]
        public double CorrelationThreshold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [XmlElementAttribute("UseNonLinearMatch")]
        public bool UseNonLinearMatch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        [XmlElementAttribute("MatchingVersion")]
        public int MatchingVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        [XmlElementAttribute("UseThreshold")]
        public bool UseThreshold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseThresholdS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseThresholdS = value;
            }
        }

        [XmlElementAttribute("UseAbsoluteValue")]
        public bool UseAbsoluteValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseAbsoluteValueS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseAbsoluteValueS = value;
            }
        }

        [XmlElementAttribute("UseCorrelationNormalized")]
        public bool UseCorrelationNormalized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return UseCorrelationNormalizedS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                UseCorrelationNormalizedS = value;
            }
        }

        [XmlElementAttribute("ConcatenateFlights")]
        public bool ConcatenateFlights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ConcatenateFlightsS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ConcatenateFlightsS = value;
            }
        }

        [XmlElementAttribute("MaxEventMissed")]
        public int MaxEventMissed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Has no XmlElement attribute, but as a public read/write property it is still written by
        /// XmlSerializer under its property name. The same holds for
        /// GimbalUAVImuLatencyMilliseconds below; the defaults are 100 and 10.
        /// </summary>
        public double TimeReferenceLatencyMilliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_TimeReferenceLatencyMilliseconds;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_TimeReferenceLatencyMilliseconds = value;
            }
        }

        public double GimbalUAVImuLatencyMilliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_GimbalUAVImuLatencyMilliseconds;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_GimbalUAVImuLatencyMilliseconds = value;
            }
        }

        /// <summary>
        /// Being static, it is skipped by XmlSerializer. Building any instance resets it to
        /// Configuration.xml under the application data folder, and that includes the builds inside
        /// Read and during deserialization, so a custom path must be assigned after construction.
        /// </summary>
        public static string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_version = value; }
        }


        /// <summary>
        /// Runs once per process before first use. Later constructions do not restore these shared
        /// defaults, so a value set earlier or read from a file persists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Configuration()
        {
            MaxFlightDurationTS = new TimeSpan(0, 25, 0);
            UseMaxFlightDurationS = false;
            UseAllEventsS = true;
            UseClockDelayS = false;
            UseThresholdS = true;
            UseAbsoluteValueS = true;
            UseCorrelationNormalizedS = false;
            ConcatenateFlightsS = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Configuration()
        {
            m_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            ClockDelayTS = new TimeSpan(0, 0, 60);
            m_TimeReferenceLatencyMilliseconds = 100;
            m_GimbalUAVImuLatencyMilliseconds = 10;
            MatchingEpsilonTS = new TimeSpan(0, 0, 0, 0, 3000);


            MatchingNumberOfPeaks = 3;
            ScoreThreshold = 60;
            ScoreThresholdAbsolute = 1200;

            CorrelationThreshold = 5000;

            UseNonLinearMatch = true;
            MatchingVersion = 1;

            MaxEventMissed = 5;

            Filename = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Configuration.xml");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CompareVersion(string otherVersion, out int versionCompare)
        {
            versionCompare = -1;
            Version v1, v2;
            try
            {
                v1 = new Version(Version);
                v2 = new Version(otherVersion);
                versionCompare = v1.CompareTo(v2);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// A null, empty or malformed path makes FileInfo throw, and that ends in false rather than
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Exist(string fname)
        {
            try
            {
                FileInfo fi = new FileInfo(fname);
                return fi.Exists;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Writes this instance to Filename only when no file is there yet, so existing settings on
        /// disk are kept. Missing folders are created before the file is opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteIfNotExist()
        {
            // The FileInfo constructor and the existence check sit outside the try, so an unusable
            // Filename throws to the caller instead of being logged.
            FileInfo ini = new FileInfo(Filename);
            TextWriter textWriter = null;
            if (ini.Exists)
                return;

            try
            {
                ///create the object
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                ///create the folders
                Directory.CreateDirectory(ini.DirectoryName);
                ///create the text writer
                textWriter = new StreamWriter(ini.FullName);
                ///and serialize
                serializer.Serialize(textWriter, this);
            }
            catch (Exception ex)
            {
                // IO and serialization errors are printed and swallowed, so the caller gets no
                // signal that nothing was written.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Closing in finally releases the file handle even when serialization stops
                // partway; whatever was already written stays in the file.
                if (textWriter != null)
                    textWriter.Close();
            }
        }

        /// <summary>
        /// Overwrites Filename with this instance unconditionally. Unlike WriteIfNotExist it does
        /// not create the folder, so a missing directory ends in the logged error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write()
        {
            TextWriter textWriter = null;
            try
            {
                ///get the file info for the configuration
                FileInfo cInfo = new FileInfo(Filename);
                ///create the object
                XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
                ///create the text writter
                textWriter = new StreamWriter(cInfo.FullName);
                ///and serialize
                serializer.Serialize(textWriter, this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (textWriter != null)
                    textWriter.Close();
            }
        }

        /// <summary>
        /// Returns true only when the file opened and deserialized. On any failure, configuration
        /// still holds a freshly built default instance, so callers can use it either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Read(out Configuration configuration)
        {
            // Captured before the constructor call below, because that call resets the static
            // Filename to the default path. The file opened is therefore the one set before Read,
            // and Filename afterwards is the default again. If it was null, the fallback uses the
            // freshly reset default.
            string fname = Filename;
            configuration = new Configuration();
            FileStream fs = null;
            bool isValid = false;
            try
            {
                ///create the serializer object
                XmlSerializer Serializer = new XmlSerializer(typeof(Configuration));
                ///create the file handler
                fs = new FileStream(fname ?? Filename, FileMode.Open);
                ///get the metters back
                configuration = (Configuration)Serializer.Deserialize(fs);
                // Reached only after Deserialize returns. The deserializer builds its own instance
                // through the constructor and then applies the XML values, including the shared
                // static flags.
                isValid = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return isValid;
        }

        #region Private members
        /// <summary>
        /// Per-instance backing store for the tick-based ClockDelay XML property; MatchingEpsilonTS
        /// below works the same way.
        /// </summary>
        private TimeSpan ClockDelayTS { get; set; }

        private TimeSpan MatchingEpsilonTS { get; set; }


        /// <summary>
        /// These static backing stores share their values across all Configuration instances and
        /// are initialized only by the static constructor.
        /// </summary>
        static private TimeSpan MaxFlightDurationTS { get; set; }

        static private bool UseMaxFlightDurationS { get; set; }

        static private bool UseAllEventsS { get; set; }


        static private bool UseClockDelayS { get; set; }


        static private bool UseThresholdS { get; set; }
        static private bool UseAbsoluteValueS { get; set; }

        static private bool UseCorrelationNormalizedS { get; set; }



        static private bool ConcatenateFlightsS { get; set; }

        private double m_TimeReferenceLatencyMilliseconds;

        private double m_GimbalUAVImuLatencyMilliseconds;

        #endregion
    }
}
