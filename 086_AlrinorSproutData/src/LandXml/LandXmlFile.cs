namespace Alrinor.Sprout.Data.LandXml
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.Export;
    using Alrinor.Sprout.Data.LandXml.Import;
    using Alrinor.Sprout.Data.LandXml.Models;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Workspace;
    using LandXML10 = Alrinor.Sprout.Data.LandXml.V10.LandXML;
    using LandXML11 = Alrinor.Sprout.Data.LandXml.V11.LandXML;
    using LandXML12 = Alrinor.Sprout.Data.LandXml.V12.LandXML;

    /// <content>
    ///   <para>
    /// Represents a LandXml File.
    ///   </para>
    /// </content>
    internal class LandXmlFile : ILandXmlFile, IDisposable
    {
        /// <summary>
        /// <para>
        /// Default image directory for data export.
        /// </para>
        /// </summary>
        internal const string DefaultImageDirectory = "Images";

        /// <summary>
        /// <para>
        /// Default image file format for data export.
        /// </para>
        /// </summary>
        internal const string DefaultImageFileFormat = "jpg";

        /// <summary>
        /// <para>
        /// Default point cloud file format for data export.
        /// </para>
        /// </summary>
        internal const string DefaultPointCloudFileFormat = "sdb";

        /// <summary>
        /// <para>
        /// Default scan directory for data export.
        /// </para>
        /// </summary>
        internal const string DefaultScanDirectory = "Scans";

        /// <summary>
        /// <para>
        /// Exporter version of standard point DTO.
        /// </para>
        /// </summary>
        internal const int ExporterVersion = 1;

        /// <summary>
        /// <para>
        /// Importer version of standard point DTO.
        /// </para>
        /// </summary>
        internal const int ImporterVersion = 1;

        /// <summary>
        /// <para>
        /// Importer name of standard point DTO.
        /// </para>
        /// </summary>
        internal const string NameInternal = "LandXml";

        /// <summary>
        /// <para>
        /// Represents a root element for raw LandXML export.
        /// </para>
        /// </summary>
        private static object landXml;

        /// <summary>
        /// <para>
        /// Represents a file name of LanndXml.
        /// </para>
        /// </summary>
        private static string landXmlFileName;

        /// <summary>
        /// <para>
        /// Backing member for the <see cref="DataSource"/> property.
        /// </para>
        /// </summary>
        private Alrinor.Sprout.Dom.DataSource dataSource;

        /// <summary>
        /// <para>
        /// Gets the general information for the LandXML exporter/importer.
        /// </para>
        /// </summary>
        /// <returns>
        /// Returns the generic LandXML application information.
        /// </returns>
        public static ApplicationInformation GetGenericApplicationInformation()
        {
            // The version string comes from ExporterVersion, formatted with the invariant culture
            // so it does not depend on the locale, for example "1".
            return new ApplicationInformation("LandXML", ExporterVersion.ToString(CultureInfo.InvariantCulture), "Extensible markup language (XML) based format for the exchange file data between civil-engineering design, survey and Geographic Information Systems (GIS).", null);
        }

        /// <summary>
        /// <para>
        /// LandXML Schema Reader (for generic access).
        /// </para>
        /// </summary>
        /// <param name="s">
        /// Stream of a LandXML file.
        /// </param>
        /// <returns>
        /// The deserialized instance as <see cref="object"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The s parameter is validated already.")]
        public static object Load(Stream s)
        {
            // This is checked before reading the version, so a null stream fails here and not
            // inside the reader.
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            LandXmlVersion version = LandXmlFileImport.GetVersion(s);
            if (version == LandXmlVersion.Unknown)
            {
                // An unrecognised version is not an error. Callers receive null and must handle
                // it.
                return null;
            }
            else
            {
                string namespaceName;
                // The namespace pair is rewritten only when both names are non-empty. Otherwise
                // the stream is read as it stands.
                Type rootType = LandXmlFileImport.SelectLandXmlRootType(version, out namespaceName, out string hexagonNamespaceName);
                XmlReader reader;
                if (!string.IsNullOrEmpty(namespaceName) && !string.IsNullOrEmpty(hexagonNamespaceName))
                {
                    // The whole document is loaded into memory so its namespace can be swapped
                    // before the serializer sees it. The serializer for rootType matches elements
                    // by namespace.
                    reader = ReplaceNamespace(XElement.Load(s), (XNamespace)namespaceName, (XNamespace)hexagonNamespaceName).CreateReader();
                }
                else
                {
                    reader = XmlReader.Create(s);
                }

                // A new serializer is created on each call for the type picked by version.
                var xmlSerializer = new XmlSerializer(rootType);
                return xmlSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// <para>
        /// LandXML Schema Reader (for generic access).
        /// </para>
        /// </summary>
        /// <param name="fileName">
        /// LandXML file name.
        /// </param>
        /// <returns>
        /// The deserialized instance as <see cref="object"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The fileName parameter is validated already.")]
        public static object Load(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // The file is opened read-only and closed once deserialization finishes. The returned
            // object holds no reference to the stream.
            using (FileStream stream = File.OpenRead(fileName))
            {
                object instance = Load(stream);
                return instance;
            }
        }

        /// <summary>
        /// <para>
        /// Generate a new instance.
        /// </para>
        /// </summary>
        /// <param name="fileName">
        /// File name of Landxml file.
        /// </param>
        /// <param name="path">
        /// Output path
        /// </param>
        /// <param name="hexagonXmlVersion">
        /// HeXML version
        /// </param>
        /// <returns>
        /// The new instance as <see cref="LandXmlFile"/>.
        /// </returns>
        public static LandXmlFile New(string fileName, string path, HeXmlVersion hexagonXmlVersion)
        {
            // An empty name is rejected too, not only null, because an empty name would produce a
            // bare ".xml" file.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            // File.GetAttributes throws when the path does not exist. A directory is used as the
            // output folder, and an existing file contributes its parent folder.
            if ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                return New(fileName, new DirectoryInfo(path), hexagonXmlVersion);
            }
            else if (File.Exists(path))
            {
                // The export is written next to the given file, never over it, unless the names
                // match.
                return New(fileName, new DirectoryInfo(Path.GetDirectoryName(path)), hexagonXmlVersion);
            }
            return null;
        }

        /// <summary>
        /// <para>
        /// Generate a new instance.
        /// </para>
        /// </summary>
        /// <param name="fileName">
        /// LandXml file name.
        /// </param>
        /// <param name="outputDirectory">
        /// Output directory.
        /// </param>
        /// <param name="hexagonXmlVersion">
        /// HeXML version
        /// </param>
        /// <returns>
        /// The new instance as <see cref="LandXmlFile"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The outputDirectory parameter is validated already.")]
        public static LandXmlFile New(string fileName, FileSystemInfo outputDirectory, HeXmlVersion hexagonXmlVersion)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (outputDirectory == null)
            {
                throw new ArgumentNullException("outputDirectory");
            }

            // A missing output folder returns null. The folder is never created here.
            if (!outputDirectory.Exists)
            {
                return null;
            }

            // Everything from the first ".xml", matched without regard to case, is cut off and
            // ".xml" is then appended again. For example, "Survey.XML" becomes "Survey.xml", and
            // "a.xml.bak" becomes "a.xml".
            const string ExtensionLandXml = ".xml";
            int index = fileName.IndexOf(ExtensionLandXml, StringComparison.OrdinalIgnoreCase);
            // index > 0 leaves a name that starts with ".xml" untouched, so it never becomes
            // empty.
            if (index > 0)
            {
                fileName = fileName.Substring(0, index);
            }

            // Written to the shared static, so the most recent call to New decides where every
            // pending export is saved.
            landXmlFileName = Path.Combine(outputDirectory.FullName, fileName + ".xml");
            switch (hexagonXmlVersion)
            {
                case HeXmlVersion.V15:
                    return new HeXml15FileExport(ref landXml);
                case HeXmlVersion.V16:
                    return new HeXml16FileExport(ref landXml);
                case HeXmlVersion.V17:
                    return new HeXml17FileExport(ref landXml);
                case HeXmlVersion.V18:
                    return new HeXml18FileExport(ref landXml);
                case HeXmlVersion.V19:
                    return new HeXml19FileExport(ref landXml);
                // Any version not listed, including older vendor versions, exports as plain
                // LandXML 1.2.
                default:
                    return new LandXml12FileExport(ref landXml);
            }
        }

        /// <summary>
        /// <para>
        /// Open a LandXML file.
        /// </para>
        /// </summary>
        /// <param name="inputFile">
        /// File name of LandXML file to open.
        /// </param>
        /// <returns>
        /// The new instance as <see cref="LandXmlFile"/>.
        /// </returns>
        public static LandXmlFile Open(string inputFile)
        {
            if (inputFile == null)
            {
                throw new ArgumentNullException("inputFile");
            }

            // The stream is disposed when this method returns, even though it was passed to the
            // import object.
            using (FileStream stream = File.OpenRead(inputFile))
            {
                // The import object is returned after the stream has been closed.
                LandXmlFile file = (LandXmlFile)Open(stream, inputFile);
                return file;
            }
        }

        /// <summary>
        /// <para>
        /// Open a LandXML file.
        /// </para>
        /// </summary>
        /// <param name="inputStream">
        /// Stream of LandXML file to open.
        /// </param>
        /// <param name="inputFile">
        /// File name of LandXML file to open.
        /// </param>
        /// <returns>
        /// The new instance as <see cref="LandXmlFile"/>.
        /// </returns>
        public static LandXmlFile Open(Stream inputStream, string inputFile)
        {
            // A null file name is allowed here. Only the stream is required.
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }

            // Load returns null when the version is unknown. A null fails every type test below,
            // so Open then returns null rather than throwing.
            object landXml = Load(inputStream);
            // Vendor roots are turned into a plain LandXML object first, so the 1.0, 1.1 and 1.2
            // type tests below can recognise them.
            if (landXml is ILandXmlConvertible landXmlConvertible)
            {
                landXml = landXmlConvertible.ToLandXml();
            }

            // Tested in order 1.0, 1.1, 1.2. The deserialized root matches at most one of these
            // types.
            var landXML10 = landXml as LandXML10;
            if (landXML10 != null)
            {
                return new LandXml10FileImport(landXML10, inputStream, inputFile);
            }

            var landXML11 = landXml as LandXML11;
            if (landXML11 != null)
            {
                return new LandXml11FileImport(landXML11, inputStream, inputFile);
            }

            var landXML12 = landXml as LandXML12;
            if (landXML12 != null)
            {
                // Vendor files share the 1.2 root type, so the vendor flag and version held by
                // LandXmlFileImport pick the reader. Any vendor version not listed here, and any
                // non-vendor file, falls back to the plain 1.2 import.
                if (LandXmlFileImport.IsHexagonXml)
                {
                    switch (LandXmlFileImport.HexagonXmlVersion)
                    {
                        case HeXmlVersion.V11:
                            return new HeXml11FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V12:
                            return new HeXml12FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V13:
                            return new HeXml13FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V15:
                            return new HeXml15FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V16:
                            return new HeXml16FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V17:
                            return new HeXml17FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V18:
                            return new HeXml18FileImport(landXML12, inputStream, inputFile);
                        case HeXmlVersion.V19:
                            return new HeXml19FileImport(landXML12, inputStream, inputFile);
                        default:
                            return new LandXml12FileImport(landXML12, inputStream, inputFile);
                    }
                }
                else
                {
                    return new LandXml12FileImport(landXML12, inputStream, inputFile);
                }
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Data source.
        /// </para>
        /// </summary>
        public Alrinor.Sprout.Dom.DataSource DataSource
        {
            get
            {
                return this.dataSource;
            }

            // Only derived import and export types set the data source.
            protected set
            {
                this.dataSource = value;
            }
        }

        /// <summary>
        /// <para>
        /// File name of LandXml.
        /// </para>
        /// </summary>
        internal static string LandXmlFileName
        {
            get
            {
                return landXmlFileName;
            }
        }

        /// <summary>
        /// <para>
        /// Releases all resources used by this instance.
        /// </para>
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// <para>
        /// Export.
        /// </para>
        /// </summary>
        /// <param name="context">
        /// Data context.
        /// </param>
        /// <returns>
        /// The indication of success as <see cref="bool"/>.
        /// </returns>
        public virtual bool Export(DataContext context)
        {
            // Each branch exports into the shared root and then saves it, whatever the result. A
            // false result still writes the file.
            if (this is HeXml15FileExport hexml15FileExport)
            {
                bool result = hexml15FileExport.Export(context);
                // Saves to the path last set by New. If Dispose has run since, the path is empty
                // and the root is null, and Save throws.
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml16FileExport hexml16FileExport)
            {
                bool result = hexml16FileExport.Export(context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml17FileExport hexml17FileExport)
            {
                bool result = hexml17FileExport.Export(context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml18FileExport hexml18FileExport)
            {
                bool result = hexml18FileExport.Export(context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml19FileExport hexml19FileExport)
            {
                bool result = hexml19FileExport.Export(context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is LandXml12FileExport landXml12FileExport)
            {
                bool result = landXml12FileExport.Export(context);
                Save(landXml, LandXmlFileName);
                return result;
            }

            return false;
        }

        /// <summary>
        /// <para>
        /// Export with <see cref="ICodeTable"/> instance.
        /// </para>
        /// </summary>
        /// <param name="codeTable">
        /// Code Table Instance for transform make up names to real feature names.
        /// </param>
        /// <param name="context">
        /// Data context.
        /// </param>
        /// <returns>
        /// The indication of success as <see cref="bool"/>.
        /// </returns>
        public virtual bool Export(ICodeTable codeTable, DataContext context)
        {
            // Only vendor exporters from 1.5 upward can write a code table. A plain 1.2 exporter
            // returns false and writes nothing.
            if (this is HeXml15FileExport hexml15FileExport)
            {
                bool result = hexml15FileExport.ExportCodeTable(codeTable, context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml16FileExport hexml16FileExport)
            {
                bool result = hexml16FileExport.ExportCodeTable(codeTable, context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml17FileExport hexml17FileExport)
            {
                bool result = hexml17FileExport.ExportCodeTable(codeTable, context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml18FileExport hexml18FileExport)
            {
                bool result = hexml18FileExport.ExportCodeTable(codeTable, context);
                Save(landXml, LandXmlFileName);
                return result;
            }
            else if (this is HeXml19FileExport hexml19FileExport)
            {
                bool result = hexml19FileExport.ExportCodeTable(codeTable, context);
                Save(landXml, LandXmlFileName);
                return result;
            }

            return false;
        }

        /// <summary>
        /// <para>
        /// Import a LandXML File.
        /// </para>
        /// </summary>
        /// <param name="context">
        /// Context for importing.
        /// </param>
        public virtual void Import(DataContext context)
        {
            // Type tests run in order and stop at the first match. If any import type derives from
            // another, the derived type must be tested before its base. The plain 1.2 type comes
            // last as the catch-all.
            if (this is LandXml10FileImport fileImport_10)
            {
                fileImport_10.Import(context);
            }
            else if (this is LandXml11FileImport fileImport_11)
            {
                fileImport_11.Import(context);
            }
            else if (this is HeXml11FileImport hexml11FileImport)
            {
                hexml11FileImport.Import(context);
            }
            else if (this is HeXml12FileImport hexml12FileImport)
            {
                hexml12FileImport.Import(context);
            }
            else if (this is HeXml13FileImport hexml13FileImport)
            {
                hexml13FileImport.Import(context);
            }
            else if (this is LandXml12FileImport landXml12FileImport)
            {
                landXml12FileImport.Import(context);
            }
        }

        /// <summary>
        /// <para>
        /// Import code table from HeXML file.
        /// </para>
        /// </summary>
        /// <param name="codeTable">
        /// <see cref="ICodeTable"/> instance.
        /// </param>
        /// <param name="context">
        /// <see cref="DataContext"/> instance.
        /// </param>
        /// <returns>
        ///  returns <see cref="ImportResult"/> with a success and error messages
        /// </returns>
        public virtual ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
        {
            // Only vendor imports from 1.5 upward carry a code table. For any other import this
            // returns null, not a failed ImportResult.
            if (this is HeXml15FileImport hexml15FileImport)
            {
                return hexml15FileImport.ImportCodeTable(codeTable, context);
            }
            else if (this is HeXml16FileImport hexml16FileImport)
            {
                return hexml16FileImport.ImportCodeTable(codeTable, context);
            }
            else if (this is HeXml17FileImport hexml17FileImport)
            {
                return hexml17FileImport.ImportCodeTable(codeTable, context);
            }
            else if (this is HeXml18FileImport hexml18FileImport)
            {
                return hexml18FileImport.ImportCodeTable(codeTable, context);
            }
            else if (this is HeXml19FileImport hexml19FileImport)
            {
                return hexml19FileImport.ImportCodeTable(codeTable, context);
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Import transformation set.
        /// </para>
        /// </summary>
        /// <param name="transformationSets">
        /// Transformation sets.
        /// </param>
        /// <param name="catalog">
        /// Persistence to read from and write to.
        /// </param>
        public virtual void ImportTransformationSet(IList<ITransformationSet> transformationSets, IPersistenceCatalog catalog)
        {
            // Every import type is listed here, vendor versions 1.5 to 1.9 included, unlike
            // Import. The plain 1.2 type stays last so that any derived type is matched first.
            if (this is LandXml10FileImport fileImport_10)
            {
                fileImport_10.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is LandXml11FileImport fileImport_11)
            {
                fileImport_11.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml11FileImport hexml11FileImport)
            {
                hexml11FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml12FileImport hexml12FileImport)
            {
                hexml12FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml13FileImport hexml13FileImport)
            {
                hexml13FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml15FileImport hexml15FileImport)
            {
                hexml15FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml16FileImport hexml16FileImport)
            {
                hexml16FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml17FileImport hexml17FileImport)
            {
                hexml17FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml18FileImport hexml18FileImport)
            {
                hexml18FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is HeXml19FileImport hexml19FileImport)
            {
                hexml19FileImport.ImportTransformationSet(transformationSets, catalog);
            }
            else if (this is LandXml12FileImport landXml12FileImport)
            {
                landXml12FileImport.ImportTransformationSet(transformationSets, catalog);
            }
        }

        /// <summary>
        /// <para>
        /// Releases unmanaged and - optionally - managed resources
        /// </para>
        /// </summary>
        /// <param name="disposing">
        /// A value indicating whether to dispose managed resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This clears the shared static root and file name, not per-instance state.
                // Disposing any instance therefore resets them for all instances.
                landXml = null;

                // The file name is only reset when it holds a value, so an empty name stays empty.
                if (string.IsNullOrEmpty(landXmlFileName))
                {
                    return;
                }

                landXmlFileName = string.Empty;
            }
        }

        /// <summary>
        /// Replaces the XML namespace with specified one.
        /// </summary>
        /// <param name="source">The source element.</param>
        /// <param name="sourceNamespace">The source namespace.</param>
        /// <param name="targetNamespace">The target namespace.</param>
        /// <returns>The XML element with replaced namespace.</returns>
        private static XElement ReplaceNamespace(object source, object sourceNamespace, object targetNamespace)
        {
            var sourceElement = (XElement)source;
            var sourceNs = (XNamespace)sourceNamespace;
            var targetNs = (XNamespace)targetNamespace;

            // DescendantsAndSelf includes the root itself, so the root is renamed as well. Both
            // the xmlns declaration and each element name are rewritten. An element name carries
            // its namespace on its own, so changing only the declaration would leave the names in
            // the old namespace.
            foreach (var element in sourceElement.DescendantsAndSelf())
            {
                if (element.HasAttributes)
                {
                    var attr = element.Attribute(XName.Get("xmlns"));

                    if (attr != null && string.Equals(attr.Value, sourceNs.NamespaceName))
                    {
                        attr.Value = targetNs.NamespaceName;
                    }
                }

                // Only elements in exactly the source namespace are renamed. Attributes that carry
                // a prefix keep their namespace.
                if (string.Equals(element.Name.NamespaceName, sourceNs.NamespaceName))
                {
                    // Replace the entire tag:
                    element.Name = targetNs + element.Name.LocalName;
                }
            }

            return sourceElement;
        }

        /// <summary>
        /// <para>
        /// LandXML Schema Saver (for generic access).
        /// </para>
        /// </summary>
        /// <param name="rawLandXml">
        /// LandXml raw object.
        /// </param>
        /// <param name="targetFileName">
        /// LandXML file name.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The rawLandXml parameter is validated already.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The targetFileName parameter is validated already.")]
        private static void Save(object rawLandXml, string targetFileName)
        {
            if (rawLandXml == null)
            {
                throw new ArgumentNullException("rawLandXml");
            }

            // An empty name passes this check and fails when the file is opened.
            if (targetFileName == null)
            {
                throw new ArgumentNullException("targetFileName");
            }

            // FileMode.Create truncates an existing file. FileShare.Read lets other readers open
            // the file while it is written.
            using (FileStream stream = File.Open(targetFileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                Save(rawLandXml, stream);
            }
        }

        /// <summary>
        /// <para>
        /// LandXML Schema Saver (for generic access).
        /// </para>
        /// </summary>
        /// <param name="rawLandXml">
        /// LandXml raw object.
        /// </param>
        /// <param name="targetStream">
        /// LandXML stream.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The targetStream parameter is validated already.")]
        private static void Save(object rawLandXml, Stream targetStream)
        {
            // Both arguments are checked before any serializer is built, so nothing is written for
            // null input.
            if (targetStream == null)
            {
                throw new ArgumentNullException("targetStream");
            }

            if (rawLandXml == null)
            {
                throw new ArgumentNullException("rawLandXml");
            }

            // The serializer is built from the runtime type of the root, so each LandXML or vendor
            // root serializes with its own schema mapping.
            var serializer = new XmlSerializer(rawLandXml.GetType());
            using (XmlWriter txtWriter = XmlWriter.Create(targetStream, new XmlWriterSettings() { Indent = true }))
            {
                // Serialization passes through LandXmlWriter, which wraps the indented XmlWriter.
                // The outer using flushes and closes the writer after the inner one is done.
                using (var writer = new LandXmlWriter(txtWriter))
                {
                    serializer.Serialize(writer, rawLandXml);
                }
            }
        }
    }
}
