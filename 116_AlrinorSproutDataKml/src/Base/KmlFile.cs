namespace Alrinor.Sprout.Data.Kml.Base
{
    using System;
    using System.IO;
    using System.Text;
    using Alrinor.Sprout.Data.Kml.Export;
    using SharpKml.Base;

    /// <summary>
    /// Class that represents the KMZ file structure.
    /// </summary>
    internal class KmlFile : IDisposable
    {
        // Attributes
        /// <summary>
        /// Contains the kml structure.
        /// </summary>
        private SharpKml.Dom.Kml kml;

        /// <summary>
        /// Contains the kml structure file name.
        /// </summary>
        private string kmlFileName;

        #region Properties
        /// <summary>
        /// Gets or sets the kml structure.
        /// </summary>
        /// <value>The kml structure.</value>
        protected internal SharpKml.Dom.Kml Kml
        {
            get { return this.kml; }
            set { this.kml = value; }
        }

        /// <summary>
        /// Gets or sets the kml structure file name.
        /// </summary>
        /// <value>The kml structure file name.</value>
        protected internal string KmlFileName
        {
            get { return this.kmlFileName; }
            set { this.kmlFileName = value; }
        }
        #endregion Properties

        /// <summary>
        /// Create a new instance of Kml file export.
        /// </summary>
        /// <param name="fileName">File name of the kml file.</param>
        /// <param name="path">Output path.</param>
        /// <returns>A file structure</returns>
        public static KmlFile New(object fileName, object path)
        {
            // The name is cast to string, so a non-string argument throws InvalidCastException
            // before the empty check runs.
            if (string.IsNullOrEmpty((string)fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            else
            {
                DirectoryInfo outputDirectory;

                // File.GetAttributes throws for a path that does not exist, so only an existing
                // folder or file gets past this point.
                if (string.IsNullOrEmpty((string)path))
                {
                    throw new ArgumentNullException("path");
                }
                else if ((File.GetAttributes((string)path) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    outputDirectory = new DirectoryInfo((string)path);
                    return NewInDirectory(fileName, outputDirectory);
                }
                else if (File.Exists((string)path))
                {
                    // A file path resolves to its containing folder; the file itself is only used
                    // to locate that folder.
                    outputDirectory = new DirectoryInfo(Path.GetDirectoryName((string)path));
                    return NewInDirectory(fileName, outputDirectory);
                }
            }

            return null;
        }

        /// <summary>
        /// Create a new instance of Kml file.
        /// </summary>
        /// <param name="fileName">File name of the kml file.</param>
        /// <param name="outputDirectory">Output directory.</param>
        /// <returns>A file structure</returns>
        public static KmlFile NewInDirectory(object fileName, object outputDirectory)
        {
            int fileExtensionIndex;

            // Check if the file name is filled.
            if (string.IsNullOrEmpty((string)fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            else
            {
                // Check if the output directory has been specified.
                if (outputDirectory == null)
                {
                    throw new ArgumentNullException("outputDirectory");
                }
                else
                {
                    // Check if the output directory exists.
                    if (((DirectoryInfo)outputDirectory).Exists)
                    {
                        // Finds the first occurrence of the extension text, ignoring case, and
                        // drops it and everything after it. A name that starts with it (index 0)
                        // or does not contain it stays whole.
                        fileExtensionIndex = ((string)fileName).IndexOf("<file extension>", StringComparison.OrdinalIgnoreCase);

                        // Has the file name an extension?
                        if (fileExtensionIndex > 0)
                        {
                            // Cut the file extension.
                            fileName = ((string)fileName).Substring(0, fileExtensionIndex);
                        }

                        // The returned KmlFile is a KmlFileExport; its file name becomes a full
                        // path under the directory's full name.
                        KmlFileExport kmlExport = new KmlFileExport(((DirectoryInfo)outputDirectory).FullName);
                        kmlExport.KmlFileName = Path.Combine(((DirectoryInfo)outputDirectory).FullName, (string)fileName);
                        return kmlExport;
                    }
                }
            }

            // A directory that does not exist yields null rather than an exception, so callers
            // must check the result.
            return null;
        }

        /// <summary>
        /// Creates the syncronization KMZ file.
        /// </summary>
        /// <param name="syncronizationCameraExportFile">Syncronization KMZ file name to be generated.</param>
        public void CreateSyncronizationFile(string syncronizationCameraExportFile)
        {
            // Obtain kml file export
            KmlFileExport kmlExport = this as KmlFileExport;

            // If this is a kml file export, create the syncronization file.
            if (kmlExport == null)
            {
                // Only a KmlFileExport carries export logic; on any other instance this call does
                // nothing and writes no file.
                return;
            }

            // Content must be built before saving, because Save writes whatever Kml holds at that
            // moment and throws if it is still null.
            kmlExport.CreateSyncronizationFile(syncronizationCameraExportFile);

            // Save kml file
            Save(this.Kml, this.KmlFileName);
        }

        /// <summary>
        /// Performs default finalization of the KML file.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exports the KMZ file.
        /// </summary>
        /// <param name="context">Data context to obtain the stacks and markers.</param>
        /// <param name="exportResult">Result of the exported data with the count of stacks, markers and amount of items per element type.</param>
        public void Export(DataContext context, ref ExportResult exportResult)
        {
            // Generates the File for the KmlFile instance.
            KmlFileExport kmlExport = this as KmlFileExport;
            // A plain KmlFile skips both the export and the save.
            if (kmlExport != null)
            {
                // Calls generate file.
                kmlExport.Export(context, ref exportResult);

                // Saves the kml archive file.
                Save(this.Kml, this.KmlFileName);
            }
        }

        /// <summary>
        /// Exports the virtual camera.
        /// </summary>
        /// <param name="cameraModel">The virtual camera model.</param>
        /// <param name="dataContext">The data context</param>
        public void ExportVirtualCamera(DataCameraModel cameraModel, DataContext dataContext)
        {
            // Exports the virtual camera to kmz
            KmlFileExport kmlExport = this as KmlFileExport;
            if (kmlExport == null)
            {
                return;
            }

            kmlExport.ExportVirtualCamera(cameraModel, dataContext);

            // Saves the kmz file
            Save(this.Kml, this.KmlFileName);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">Indicates if components should be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After disposal Kml is null, so any later export call throws
                // ArgumentNullException from Save.
                this.Kml = null;

                if (!string.IsNullOrEmpty(this.KmlFileName))
                {
                    this.KmlFileName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Saves the KMZ.
        /// </summary>
        /// <param name="rawKml">Kml file.</param>
        /// <param name="targetFileName">File name for the file.</param>
        private static void Save(object rawKml, object targetFileName)
        {
            if (rawKml == null)
            {
                throw new ArgumentNullException("rawKml");
            }
            else if (targetFileName == null)
            {
                throw new ArgumentNullException("targetFileName");
            }
            else
            {
                // FileShare.Read lets other readers open the file while it is being written.
                using (FileStream targetStream = File.Open((string)targetFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                {
                    // OpenOrCreate keeps the old bytes of an existing file, so without truncation
                    // a shorter document would leave a tail of the previous one.
                    targetStream.SetLength(0);
                    {
                        SerializeKml(rawKml, targetStream);
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the KML.
        /// </summary>
        /// <param name="rawKml">Raw KML.</param>
        /// <param name="targetStream">Target stream.</param>
        private static void SerializeKml(object rawKml, object targetStream)
        {
            if (targetStream == null)
            {
                throw new ArgumentNullException("targetStream");
            }
            else if (rawKml == null)
            {
                throw new ArgumentNullException("rawKml");
            }
            else
            {
                Serializer serializer = new Serializer();

                // Add elements to serializer
                serializer.Serialize((SharpKml.Dom.Element)rawKml);

                // Serialize KML to stream
                byte[] contentTextStream;
                {
                    // Convert KML to text
                    UTF8Encoding encoding = new UTF8Encoding();
                    // GetBytes never emits a byte order mark, so the file is UTF-8 without a
                    // preamble. The count passed to Write equals this array's length.
                    contentTextStream = encoding.GetBytes(serializer.Xml);

                    // Save text to stream
                    ((Stream)targetStream).Write(contentTextStream, 0, encoding.GetByteCount(serializer.Xml));
                }
            }
        }
    }
}
