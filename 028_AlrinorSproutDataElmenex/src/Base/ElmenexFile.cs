namespace Alrinor.Sprout.Data.Elmenex.Base
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    using EVRILIX.UAV.MetaData;

    using Import;

    using Alrinor.Sprout.Dom.Data;

    using NLog;

    /// <summary>
    /// ElmenexFile.
    /// </summary>
    internal class ElmenexFile : IElmenexFile
    {
        #region Constants

        /// <summary>
        /// Gets the exporter version.
        /// </summary>
        internal const int ExporterVersion = 1;

        /// <summary>
        /// Gets the importer version.
        /// </summary>
        internal const int ImporterVersion = 1;

        /// <summary>
        /// Gets Name.
        /// </summary>
        internal const string NameInternal = "Aibot";

        #endregion

        #region Static ReadOnly Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Generates and opens.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <param name="aibotImportOptions">The aibot import options.</param>
        /// <returns>
        /// The Elmenex file.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// Could not generate flight structure
        /// </exception>
        public static ElmenexFile GenerateAndOpen(string fileName, IAibotImportOptions aibotImportOptions)
        {
            // Returns null rather than throwing when no usable path is given. The caller treats
            // null as nothing to import.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            var filePath = Path.GetDirectoryName(fileName);

            if (string.IsNullOrWhiteSpace(filePath))
            {
                return null;
            }

            // Event positions are interpolated and malformed log records are skipped instead of
            // failing the whole generation.
            var flightStructureGenerator = new FlightStructureGenerator
                                               {
                                                   VerboseMode = false,
                                                   InterpolateEventPosition =
                                                       true,
                                                   SkipWrongRecords = true
                                               };

            var dataContext = new DataGenerationContext(
                fileName,
                aibotImportOptions != null ? aibotImportOptions.ImageDataDirectoryName : null,
                FlightStructureGenerator.PositionCalculatorType.AibotDll);
            var sessions = flightStructureGenerator.Generate(dataContext);

            // A non-success status is only logged here; generation still continues as long as some
            // sessions were produced.
            if (dataContext.GenerationStatus != FlightStructureGenerator.Status.none)
            {
                Logger.Info("Inconsistent UAV data {0}", dataContext.GenerationStatus);
            }

            if (sessions == null)
            {
                // The status is read before the context is disposed, and the context is disposed
                // before throwing, so it is not left open when generation fails.
                var status = dataContext.GenerationStatus;
                dataContext.Dispose();
                // Session, frame and missing-image problems all produce the no-image message
                // together with the configured image directory, which points users to the folder
                // to check.
                if (status.HasFlag(FlightStructureGenerator.Status.SessionInconsistence)
                    || status.HasFlag(FlightStructureGenerator.Status.FramesInconsistence)
                    || status.HasFlag(FlightStructureGenerator.Status.noImageFound))
                {
                    throw new NotSupportedException(
                        Properties.Resources.Aibot_FlightStructureGenerator_NoImageFound + "\n"
                        + (aibotImportOptions != null ? aibotImportOptions.ImageDataDirectoryName : null) + " ");
                }

                throw new NotSupportedException(
                    Properties.Resources.Aibot_FlightStructureGenerator_FlightGenerationFailed);
            }

            // Ownership of the generation context passes to the extended sessions from here on.
            var extendedSessions = new ExtendedSessions(sessions, dataContext);
            return new ElmenexFileImport(extendedSessions, fileName, filePath);
        }

        /// <summary>
        /// Loads the specified stream.
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The object.
        /// </returns>
        public static object Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            var serializer = new XmlSerializer(typeof(Sessions));
            var reader = XmlReader.Create(stream);
            return serializer.Deserialize(reader);
        }

        /// <summary>
        /// Loads the specified file name.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <returns>
        /// The object.
        /// </returns>
        public static object Load(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new ArgumentException("Could not find the specified file", "fileName");
            }

            using (var fs = File.OpenRead(fileName))
            {
                return Load(fs);
            }
        }

        /// <summary>
        /// Opens the specified file.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <returns>
        /// The Elmenex file.
        /// </returns>
        public static ElmenexFile Open(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new ArgumentException("Could not find the specified file", "fileName");
            }

            using (var fs = File.OpenRead(fileName))
            {
                return Open(fs, fileName);
            }
        }

        /// <summary>
        /// Opens the specified input stream.
        /// </summary>
        /// <param name="inputStream">
        /// The input stream.
        /// </param>
        /// <param name="fileName">
        /// Name of the file.
        /// </param>
        /// <returns>
        /// The Elmenex file.
        /// </returns>
        public static ElmenexFile Open(Stream inputStream, string fileName)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // A stream that deserializes to something other than Sessions yields null instead of
            // an exception.
            var obj = Load(inputStream) as Sessions;
            if (obj == null)
            {
                return null;
            }

            var extendedSessions = new ExtendedSessions(obj);
            var filePath = Path.GetDirectoryName(fileName);
            return new ElmenexFileImport(extendedSessions, fileName, filePath);
        }

        #endregion

        #region Implemented Interfaces

        #region IElmenexFile

        /// <summary>
        /// Imports the specified data context.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <returns>The import result.</returns>
        public virtual ImportResult Import(DataContext dataContext)
        {
            // The base class imports nothing on its own and returns null unless the instance is a
            // ElmenexFileImport.
            return (this as ElmenexFileImport)?.Import(dataContext);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Performs the dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        public virtual void Dispose(bool disposing)
        {
        }

        #endregion
        #endregion
    }
}
