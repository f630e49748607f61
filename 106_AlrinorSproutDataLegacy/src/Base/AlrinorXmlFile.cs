namespace Alrinor.Sprout.Data.Legacy.Base
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.Legacy.Import;
    using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;

    /// <summary>
    ///   Base class for AlrinorXml V.1.0 files and its derivatives.
    /// </summary>
    internal class AlrinorXmlFile : ILegacyFile, IDisposable
    {
        #region Constants

        /// <summary>
        ///   The exporter version.
        /// </summary>
        internal const int ExporterVersion = 1;

        /// <summary>
        ///   The importer version.
        /// </summary>
        internal const int ImporterVersion = 1;

        /// <summary>
        ///   The ".lev" extension for AlrinorXml V.1.0 files.
        /// </summary>
        internal const string LevelXmlFileExtension = ".lev";

        /// <summary>
        ///   The format name.
        /// </summary>
        internal const string NameInternal = "AlrinorXml";
        #endregion

        /// <summary>
        ///   Version identifier for this format.
        /// </summary>
        internal static readonly VersionInfo Version10;

        /// <summary>
        /// The Alrinor Xml 1.0 type.
        /// </summary>
        private static readonly Type AlrinorXml10Type;

        /// <summary>
        /// The raw alrinor XML.
        /// </summary>
        private static object rawAlrinorXml;

        #region Fields

        /// <summary>
        ///   The reference to data source.
        /// </summary>
        private IDataSource dataSource;
        #endregion

        /// <summary>
        ///   Initializes static members of the <see cref="AlrinorXmlFile"/> class.
        /// </summary>
        static AlrinorXmlFile()
        {
            // VersionInfo is a value type, so fields are set on a local copy and then stored once
            // into the readonly field.
            VersionInfo version = default(VersionInfo);
            version.Major = 1;
            version.Minor = 0;
            Version10 = version;
            // The root type is cached once so each Load builds its serializer against the same
            // type.
            AlrinorXml10Type = typeof(AlrinorXml);
        }

        #region Properties

        /// <summary>
        ///   Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        public IDataSource DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                this.dataSource = value;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        ///   Static factory method that loads a AlrinorXml V.1.0 file from the supplied stream.
        /// </summary>
        /// <param name="stream">The input stream.</param>
        /// <returns> Returns the serialized object</returns>
        /// <exception cref="ArgumentNullException">
        ///   If stream is null.
        /// </exception>
        public static object Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // The serializer is built for the version 1.0 root type only, so documents of other
            // roots or versions fail to deserialize.
            XmlSerializer xmlSerializer = new XmlSerializer(AlrinorXml10Type);
            // The reader is not disposed here; the caller keeps ownership of the stream and closes
            // it.
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream);
            // Malformed XML or content that does not match the AlrinorXml model makes the
            // serializer throw InvalidOperationException.
            return xmlSerializer.Deserialize(reader);
        }

        /// <summary>
        /// Static factory method that loads a AlrinorXml V.1.0 file from the supplied file name.
        /// </summary>
        /// <param name="fileName">The input file name.</param>
        /// <returns> Returns the serialized object</returns>
        /// <exception cref="ArgumentNullException">
        ///   If fileName is null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///   if File doesn't exist.
        /// </exception>
        public static object Load(string fileName)
        {
            // An empty name is reported with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // The existence check comes before opening so a missing path reports an
            // ArgumentException rather than a FileNotFoundException; the file can still vanish
            // before OpenRead.
            if (!File.Exists(fileName))
            {
                throw new ArgumentException("File doesn't exist", "fileName");
            }

            object newLoad = null;
            using (FileStream inputStream = File.OpenRead(fileName))
            {
                newLoad = Load(inputStream);
            }

            return newLoad;
        }

        /// <summary>
        ///   Static factory method that opens a AlrinorXml V.1.0 file from the supplied file name.
        /// </summary>
        /// <param name="fileName">The input file name.</param>
        /// <returns> Returns a new instance of a AlrinorXml V.1.0 file</returns>
        /// <exception cref="ArgumentNullException">
        ///   If fileName is null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///   if File doesn't exist.
        /// </exception>
        public static AlrinorXmlFile Open(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new ArgumentException("File doesn't exist", "fileName");
            }

            AlrinorXmlFile newFile = null;
            // The stream is closed once the file is parsed; the returned instance holds the
            // deserialized model, not the open file.
            using (FileStream inputStream = File.OpenRead(fileName))
            {
                // The cast is redundant since Open already returns AlrinorXmlFile; a null result
                // passes through unchanged.
                newFile = (AlrinorXmlFile)Open(inputStream, fileName);
            }

            return newFile;
        }

        /// <summary>
        ///   Static factory method that opens a AlrinorXml V.1.0 file from inputStream.
        /// </summary>
        /// <param name="inputStream">The input stream.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <returns>
        ///   Returns a new instance of a AlrinorXml V.1.0 file or derivative.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   If inputStream is null.
        /// </exception>
        public static AlrinorXmlFile Open(Stream inputStream, string fileName)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }

            // A file name is required even though only the stream is read; it is handed to the
            // importer.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // The parsed object is kept in a static field, so every open replaces the one held by
            // any other instance, and disposing any instance clears it for all.
            rawAlrinorXml = Load(inputStream);

            AlrinorXml alrinorXml = rawAlrinorXml as AlrinorXml;

            if (alrinorXml != null)
            {
                // Only this path yields an importer; the file name is passed along for the
                // importer's use, while the stream is owned by the caller and is not closed here.
                return new AlrinorXmlFileImport(alrinorXml, fileName);
            }

            // Null is returned when the deserialized root is not a AlrinorXml object, so callers
            // must check the result before importing.
            return null;
        }

        #region Implementing IDisposable

        /// <summary>
        ///   Disposes all resources associated with this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // There is no finalizer here; suppressing finalization only matters for derived types
            // that add one.
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        /// <summary>
        ///   Performs file specific export tasks.
        /// </summary>
        /// <param name="dataContext">
        ///   Resulting data context.
        /// </param>
        /// <returns>
        ///  The export result.
        /// </returns>
        /// <remarks>
        ///   Derived classes have to implement this method.
        /// </remarks>
        /// <exception cref="NotSupportedException">
        ///   Thrown always.
        /// </exception>
        public virtual ExportResult Export(DataContext dataContext)
        {
            // Exporting is not supported for this legacy format, whatever the data context.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Exports the transformation sets.
        /// </summary>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>The export result.</returns>
        /// <exception cref="NotSupportedException">
        ///  Not supported anymore.
        /// </exception>
        public ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///   Performs file specific import tasks.
        /// </summary>
        /// <param name="dataContext">
        ///   The data context that will be populated.
        /// </param>
        /// <param name="dataSource">The data source.</param>
        /// <returns>
        ///   The import result.
        /// </returns>
        public virtual ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
        {
            // A null data context yields a null result instead of an exception.
            if (dataContext != null)
            {
                AlrinorXmlFileImport lxfImport = this as AlrinorXmlFileImport;
                // Only importer instances can import; a plain base instance returns null.
                if (this is AlrinorXmlFileImport)
                {
                    // The data source argument is dropped and null is passed, so the supplied
                    // source never reaches the importer, and the stored DataSource property is not
                    // used either.
                    return lxfImport.Import(dataContext, null);
                }
            }

            return null;
        }

        /// <summary>
        /// Imports the transformation set.
        /// </summary>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>The import result.</returns>
        /// <exception cref="NotImplementedException">
        ///   Thrown, because method is not implemented anymore.
        /// </exception>
        public ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
        {
            // This throws NotImplementedException, unlike the export counterpart, which throws
            // NotSupportedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // The only resource released is the shared static model; there is no unmanaged state,
            // so a false call does nothing.
            if (disposing)
            {
                rawAlrinorXml = null;
            }
        }
    }
}
