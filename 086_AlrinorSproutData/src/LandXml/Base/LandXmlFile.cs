namespace Alrinor.Sprout.Data.LandXml.Base
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.Export;
    using Alrinor.Sprout.Data.LandXml.HeXml;
    using Alrinor.Sprout.Data.LandXml.Import;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence;

    /// <summary>
    /// Base class with functions loading LandXML files
    /// and creating LandXML files.
    /// </summary>
    [CLSCompliant(false)]
    public class LandXmlFile : ILandXmlFile, IDisposable
    {
        private static object TempPath;

        private static string TempString;

        #region Static members

        /// <summary>
        /// Load a base land xml file.
        /// </summary>
        /// <param name="s"> The stream to file.</param>
        /// <returns>The loaded land xml file instance</returns>
        public static object Load(Stream s)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            // Determine the version and type of XML file.
            var version = LandXmlFileImport.GetVersion(s);
            // An unrecognized file is not an error here: null is returned and Open passes that on.
            if (version == LandXmlVersion.Unknown)
            {
                return null;
            }

            // Each detected version maps to its own generated root type, and the serializer needs
            // the exact type to deserialize.
            Type rootType = LandXmlFileImport.SelectLandXmlRootType(version);
            XmlSerializer ser = new XmlSerializer(rootType);

            // The reader works on the same stream that GetVersion has already inspected.
            XmlReader xr = XmlReader.Create(s);
            object landXml = ser.Deserialize(xr);
            return landXml;
        }

        /// <summary>
        /// Load a base land xml file.
        /// </summary>
        /// <param name="fileName"> File name to read from</param>
        /// <returns>
        /// The loaded land xml file instance
        /// </returns>
        public static object Load(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // The stream is closed when this method returns, so the returned object must not
            // depend on the stream after loading.
            using (FileStream fs = File.OpenRead(fileName))
            {
                return LandXmlFile.Load(fs);
            }
        }

        /// <summary>
        /// Creates a LandXML file.
        /// The <paramref name="path"/> is either the output directory or a file inside the output directory.
        /// </summary>
        /// <param name="fileName">A name of output file. (mandatory)</param>
        /// <param name="path">A path to output directory or to a file in it. (mandatory)</param>
        /// <param name="hexagonXmlVersion">A Hexagon LandXML version type which should be created.</param>
        /// <returns>
        /// The created LandXML file.
        /// If <paramref name="path"/> is neither a directory nor an existing file, this function returns null.
        /// </returns>
        public static LandXmlFile New(string fileName, string path, HeXmlVersion hexagonXmlVersion)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            // GetAttributes is checked for the Directory flag because a directory path can be used
            // as it is.
            FileAttributes attributes = File.GetAttributes(path);
            if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                return LandXmlFile.New(fileName, new DirectoryInfo(path), hexagonXmlVersion);
            }

            // For an existing file path, the file's containing directory becomes the output
            // directory.
            if (File.Exists(path))
            {
                string directoryName = Path.GetDirectoryName(path);
                return LandXmlFile.New(fileName, new DirectoryInfo(directoryName), hexagonXmlVersion); 
            }

            // A path that is neither a directory nor an existing file gives no LandXmlFile.
            return null;
        }

        /// <summary>
        /// Creates a LandXML file.
        /// The output file is placed inside <paramref name="outputDirectory"/>.
        /// </summary>
        /// <param name="fileName">A name of output file. (mandatory)</param>
        /// <param name="outputDirectory">The output directory. (mandatory)</param>
        /// <param name="hexagonXmlVersion">A Hexagon LandXML version type which should be created.</param>
        /// <returns>
        /// The created LandXML file.
        /// If <paramref name="outputDirectory"/> does not exist, this function returns null.
        /// </returns>
        public static LandXmlFile New(string fileName, FileSystemInfo outputDirectory, HeXmlVersion hexagonXmlVersion)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (outputDirectory == null)
            {
                throw new ArgumentNullException("outputDirectory");
            }

            // A directory that does not exist yields null instead of creating one.
            if (!outputDirectory.Exists)
            {
                return null;
            }

            string dir = outputDirectory.FullName;

            // Only the part before the first backslash is kept, so "survey\a.xml" becomes
            // "survey". A name that starts with a backslash gives index 0 and is kept whole.
            int index = fileName.IndexOf(@"\", StringComparison.OrdinalIgnoreCase);
            if (index > 0)
            {
                fileName = fileName.Substring(0, index);
            }

            // The output path is kept in a static field, so every LandXmlFile instance shares it.
            // A later call to New replaces the path that an earlier exporter will save to.
            TempString = Path.Combine(dir, fileName);

            switch (hexagonXmlVersion)
            {
                case HeXmlVersion.V15:
                    // TempPath is passed by reference so the exporter can set the shared object
                    // that Export later writes out through SaveToFile.
                    return new LandXmlV15Export.Exporter(ref TempPath); 
                case HeXmlVersion.V13:
                    return new LandXmlV13Export.Exporter(ref TempPath);
                // Any version other than V15 or V13 gets the V11 exporter.
                default:
                    return new LandXmlV11Export.Exporter(ref TempPath);
            }
        }
        #endregion

        /// <summary>
        /// Gets the Data source.
        /// </summary>
        public DataSource DataSource { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]protected set; }

        /// <summary>
        /// Gets the full path of the output file.
        /// </summary>
        /// <returns>The output file path.</returns>
        internal static string GetOutputPath()
        {
            return TempString;
        }

        /// <summary>
        /// Open Land XML file.
        /// </summary>
        /// <param name="inputFile">Full path to Land XML file.</param>
        /// <returns>Land XML file object if file is loaded correctly.</returns>
        public static LandXmlFile Open(string inputFile)
        {
            if (inputFile == null)
            {
                throw new ArgumentNullException("inputFile");
            }

            // The file name is passed along with the stream so the importer knows the source name.
            using (FileStream fs = File.OpenRead(inputFile))
            {
                // The stream is closed when this using block ends, after the importer has been
                // constructed.
                return (LandXmlFile)Open(fs, inputFile);
            }
        }

        /// <summary>
        /// Open Land XML file.
        /// </summary>
        /// <param name="inputStream">Input stream to Land XML file.</param>
        /// <param name="inputFile">file name</param>
        /// <returns>Land XML file object if file is loaded correctly.</returns>
        public static LandXmlFile Open(Stream inputStream, string inputFile)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }

            object landXml = LandXmlFile.Load(inputStream);
            var landXml10 = landXml as V10.LandXML;
            if (landXml10 != null)
            {
                return new LandXmlV10Import.Importer(landXml10, inputStream, inputFile);
            }

            var landXml11 = landXml as V11.LandXML;
            if (landXml11 != null)
            {
                return new LandXmlV11Import.Importer(landXml11, inputStream, inputFile);
            }

            var landXml12 = landXml as V12.LandXML;
            if (landXml12 != null)
            {
                // The Hexagon flag and version are static values on LandXmlFileImport. They are
                // read after Load has run on this stream, so Load must come first.
                if (LandXmlFileImport.IsHexagonXml)
                {
                    HeXmlVersion version = LandXmlFileImport.HexagonXmlVersion;
                    switch (version)
                    {
                        case HeXmlVersion.V11:
                            return new CoordinateSystemAccessors.Importer(landXml12, inputStream, inputFile);
                        case HeXmlVersion.V12:
                            return new HeXmlV12Import.BaselineAccessors(landXml12, inputStream, inputFile);
                        case HeXmlVersion.V13:
                            return new HeXmlV13Import.Importer(landXml12, inputStream, inputFile);
                        case HeXmlVersion.V15:
                            return new HeXmlV15Import.Importer(landXml12, inputStream, inputFile);
                    }
                }

                // Plain LandXML 1.2 files, and Hexagon versions that no case above matches, use
                // the generic accessor.
                return new ImportBase.AccessorBase(landXml12, inputStream, inputFile);
            }

            // A file whose version is unknown makes Load return null, so Open returns null as
            // well.
            return null;
        }

        /// <summary>
        /// Releases the unmanaged and managed resources used by the <see cref="T:Alrinor.Sprout.Data.LandXml.Base.LandXmlFile"/> object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released everything.
            GC.SuppressFinalize(this);
        }

        #region Virtual Functions
        /// <summary>
        /// Export the persistence catalog to this land xml file and save it to the output file.
        /// </summary>
        /// <param name="catalog">persistence catalog.</param>
        /// <param name="exportOptions">The Export options.</param>
        public virtual void Export(IPersistenceCatalog catalog, IMetadataProvider exportOptions)
        {
            // If the options are not LandXmlExportOptions, null is passed on to the exporter.
            var landXmlExportOptions = exportOptions as LandXmlExportOptions;

            // The type checks run in order and the first match wins. Each branch returns, so a
            // file is exported and saved at most once.
            var file15 = this as LandXmlV15Export.Exporter;
            if (file15 != null)
            {
                file15.Export(catalog, landXmlExportOptions);
                // The file is saved only after the exporter has filled TempPath. It goes to the
                // path that the last call to New stored.
                SaveToFile(TempPath, GetOutputPath());
                return;
            }

            var file13 = this as LandXmlV13Export.Exporter;
            if (file13 != null)
            {
                file13.Export(catalog, landXmlExportOptions);
                SaveToFile(TempPath, GetOutputPath());
                return;
            }

            // If this instance is none of the exporter types, nothing is exported or written.
            var file11 = this as LandXmlV11Export.Exporter;
            if (file11 != null)
            {
                file11.Export(catalog, landXmlExportOptions);
                SaveToFile(TempPath, GetOutputPath());
            }
        }

        /// <summary>
        /// Import this entire land xml file to the persistence catalog.
        /// </summary>
        /// <param name="catalog">Persistence catalog.</param>
        /// <param name="options">Parameter for import.</param>
        public virtual void Import(IPersistenceCatalog catalog, IMetadataProvider options)
        {
            // If the options are not LandXmlImportOptions, null is passed on to the importer.
            var landXmlImportOptions = options as LandXmlImportOptions;

            // The checks run in order and the first matching importer type handles the call. If no
            // type matches, the call does nothing.
            var file10 = this as LandXmlV10Import.Importer;
            if (file10 != null)
            {
                file10.Import(catalog, landXmlImportOptions);
                return;
            }

            var file11 = this as LandXmlV11Import.Importer;
            if (file11 != null)
            {
                file11.Import(catalog, landXmlImportOptions);
                return;
            }

            var hexagon11 = this as CoordinateSystemAccessors.Importer;
            if (hexagon11 != null)
            {
                hexagon11.Import(catalog, landXmlImportOptions);
                return;
            }

            var hexagon12 = this as HeXmlV12Import.BaselineAccessors;
            if (hexagon12 != null)
            {
                hexagon12.Import(catalog, landXmlImportOptions);
                return;
            }

            var hexagon13 = this as HeXmlV13Import.Importer;
            if (hexagon13 != null)
            {
                hexagon13.Import(catalog, landXmlImportOptions);
                return;
            }

            // The generic accessor is checked last, after every version-specific importer.
            var file12 = this as ImportBase.AccessorBase;
            if (file12 != null)
            {
                file12.Import(catalog, landXmlImportOptions);
            }
        }

        /// <summary>
        /// Imports a list of transformation set.
        /// </summary>
        /// <param name="transformationSets">Transformation Set Catalog</param>
        /// <param name="catalog">persistence catalog</param>
        public virtual void ImportTransformationSet(IList<ITransformationSet> transformationSets, IPersistenceCatalog catalog)
        {
            // The checks run in order and the first match handles the call. If no type matches, no
            // transformation sets are imported.
            var file10 = this as LandXmlV10Import.Importer;
            if (file10 != null)
            {
                file10.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var file11 = this as LandXmlV11Import.Importer;
            if (file11 != null)
            {
                file11.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var hexagon11 = this as CoordinateSystemAccessors.Importer;
            if (hexagon11 != null)
            {
                hexagon11.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var hexagon12 = this as HeXmlV12Import.BaselineAccessors;
            if (hexagon12 != null)
            {
                hexagon12.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var hexagon13 = this as HeXmlV13Import.Importer;
            if (hexagon13 != null)
            {
                hexagon13.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var hexagon15 = this as HeXmlV15Import.Importer;
            if (hexagon15 != null)
            {
                hexagon15.ImportTransformationSets(transformationSets, catalog);
                return;
            }

            var file12 = this as ImportBase.AccessorBase;
            if (file12 != null)
            {
                file12.ImportTransformationSets(transformationSets, catalog);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The shared static state is cleared, so disposing any instance also clears the
                // pending output object and path for all instances.
                TempPath = null;
                // The path is reset only when it is set, so an unset path stays as it is.
                if (!String.IsNullOrEmpty(GetOutputPath()))
                {
                    TempString = string.Empty;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes the land xml object to the given file.
        /// </summary>
        /// <param name="landXml">The land xml object.</param>
        /// <param name="outputPath">The full path of the output file.</param>
        private static void SaveToFile(object landXml, string outputPath)
        {
            // Both arguments are checked before the file is opened, so a null argument never
            // truncates an existing output file.
            if (landXml == null)
            {
                throw new ArgumentNullException("landXml");
            }

            if (outputPath == null)
            {
                throw new ArgumentNullException("outputPath");
            }

            // FileMode.Create overwrites an existing file. FileShare.Read lets other readers open
            // the file while it is being written.
            using (FileStream fs = File.Open(outputPath, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                SerializeToStream(landXml, fs);
            }
        }

        /// <summary>
        /// Serializes the land xml object to the given stream.
        /// </summary>
        /// <param name="landXml">The land xml object.</param>
        /// <param name="stream">The target stream.</param>
        private static void SerializeToStream(object landXml, Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (landXml == null)
            {
                throw new ArgumentNullException("landXml");
            }

            // The serializer is built from the runtime type, so the root element matches the
            // version-specific object that the exporter produced.
            XmlSerializer ser = new XmlSerializer(landXml.GetType());
            ser.Serialize(stream, landXml);
        }
    }
}
