namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Gnss.Xml;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using GNSSAntenna = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntenna;

    /// <summary>
    /// Class PredefinedGNSSAntennaExporter.
    /// </summary>
    internal class PredefinedGNSSAntennaExporter : IDataExport, IDataConnector, IGNSSAntennaExport
    {
        #region Fields
        /// <summary>
        /// The export able types
        /// </summary>
        protected static readonly List<Type> ExportableTypes = new List<Type>(new[]
        {
            typeof(IGNSSAntenna), 
        });

        /// <summary>
        /// The data format
        /// </summary>
        private const string DataFormat = "PredefinedGNSSAntenna";

        /// <summary>
        /// The export description
        /// </summary>
        private readonly string exportDescription;

        /// <summary>
        /// The export name
        /// </summary>
        private readonly string exportName;

        /// <summary>
        /// The predef filename
        /// </summary>
        private string predefFilename;

        /// <summary>
        /// The supported file types
        /// </summary>
        private readonly SupportedFileType[] supportedFileTypes;

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedGNSSAntennaExporter" /> class.
        /// </summary>
        public PredefinedGNSSAntennaExporter()
        {
            this.exportDescription = Resources.GNSSAntenaManager_PredefinedData_Name;
            this.supportedFileTypes = new[] { new SupportedFileType(Resources.GNSSAntenaManager_PredefinedData_Filter, Resources.GNSSAntenaManager_PredefinedData_Extension) };
            this.exportName = Resources.GNSSAntenaManager_PredefinedData_Name;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether the export this instance supports multithreading.
        /// </summary>
        /// <value><c>true</c> if this instance supports multithreading; otherwise, <c>false</c>.</value>
        public bool SupportsMultithreading
        {
            get
            {
                // Each call builds its own serializer and list, so instances hold no per-export
                // state.
                return true;
            }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return this.supportedFileTypes;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is fix filename.
        /// </summary>
        /// <value><c>true</c> if this instance is fix filename; otherwise, <c>false</c>.</value>
        public bool IsFixFilename
        {
            get
            {
                // The user chooses the file name.
                return false;
            }
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName
        {
            get
            {
                return this.exportDescription;
            }
        }

        ///<summary>
        /// Gets the name.
        ///</summary>
        ///<value>The name.</value>
        public string Name
        {
            get
            {
                return this.exportName;
            }
        }

        /// <summary>
        ///     Gets the dependent file extensions.
        /// </summary>
        public string[] DependentFileExtensions
        {
            get
            {
                // No companion files are written beside the exported file.
                return null;
            }
        }

        /// <summary>
        /// Gets the order index.
        /// </summary>
        /// <value>The order index.</value>
        public int OrderIndex
        {
            get
            {
                // Position of this export in the export list.
                return 46;
            }
        }

        /// <summary>
        /// Gets the overwriting descriptor.
        /// </summary>
        /// <value>The overwriting descriptor.</value>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get { return DataExportFileOverwritingDescriptor.Complex; }
        }

        /// <summary>
        /// Gets the predefined filename to be saved and to be used for exporting.
        /// </summary>
        /// <value>The predefined filename.</value>
        public string PredefinedFilename
        {
            get
            {
                return this.predefFilename; 
            }

            private set
            {
                this.predefFilename = value;
            }
        }
        #endregion

        #region Public Methods

        #region CheckFile
        /// <summary>
        /// Checks the file.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>CheckFileResult.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // File checks are not supported by this exporter.
            throw new NotSupportedException();
        }
        #endregion //#region CheckFile

        #region ExportCatalog
        /// <summary>
        /// Exports the catalog.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The context.</param>
        /// <returns>ExportResult.</returns>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // Catalog export is not supported; only ExportGNSSAntenna writes data.
            throw new NotSupportedException();
        }
        #endregion // #region ExportCatalog 

        #region ExportGNSSAntenna
        /// <summary>
        /// Exports the GNSS antenna.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="path">The path.</param>
        /// <param name="context">The context.</param>
        /// <param name="gnssAntennas">The GNSS antennas.</param>
        /// <returns>ExportResult.</returns>
        public ExportResult ExportGNSSAntenna(string fileName, string path, DataContext context, IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            // The result carries the file name with the primary extension added when needed, and
            // the file is opened under that same name.
            ExportResult exportResult = new ExportResult(path, FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension)))
            {
                DataFormat = DataFormat
            };

            try
            {
                // A null sequence returns before any file is touched, with HasDataExported left at
                // its default.
                if (gnssAntennas == null)
                {
                    return exportResult;
                }

                var antennaXml = new GNSSAntennaXml();
                var sproutGNSSAntenna = new List<GNSSAntenna>();

                foreach (var antenna in gnssAntennas)
                {
                    // Every item is cast to the concrete Dom GNSSAntenna; an antenna of any other
                    // IGNSSAntenna type throws InvalidCastException, which the catch below stores
                    // and no file is written.
                    var gnssAntenna = GNSSAntennaFactory.CreateGNSSAntenna((Alrinor.Sprout.Dom.Gnss.GNSSAntenna)antenna);

                    // Antennas the factory cannot convert are skipped, so the file may hold fewer
                    // entries than were passed in.
                    if (gnssAntenna != null)
                    {
                        sproutGNSSAntenna.Add(gnssAntenna);
                    }
                }

                // With no convertible antennas the array is empty and the file is still created
                // with an empty antenna list.
                antennaXml.GNSSAntennas = new GNSSAntennas()
                {
                    GNSSAntenna = sproutGNSSAntenna.ToArray(),
                };
                // Set before the file is written, so a later I/O or serialization failure leaves
                // this true alongside Exception; check Exception first.
                exportResult.HasDataExported = sproutGNSSAntenna.Count > 0;
                var serializer = new XmlSerializer(typeof(GNSSAntennaXml));
                // FileMode.Create truncates an existing file, and FileShare.Read lets readers open
                // it while it is being written.
                using (FileStream fs = File.Open(Path.Combine(path, FileUtils.TryAddFileExtension(fileName, this.SupportedFileTypes.Select(e => e.PrimaryFileExtension))), FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    var xmlSerializerSettings = new XmlWriterSettings { Indent = true };
                    // Disposing the writer flushes it before the stream is closed by the outer
                    // using.
                    using (XmlWriter writer = XmlWriter.Create(fs, xmlSerializerSettings))
                    {
                        serializer.Serialize(writer, antennaXml);
                    }
                }
            }
            catch (Exception e)
            {
                exportResult.Exception = e;
            }

            return exportResult;
        }
        #endregion // #region ExportGNSSAntenna 
        #endregion //#region Public Methods
    }
}
