namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data.ShapeFile.Base;
    using Alrinor.Sprout.Data.ShapeFile.DBase;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;

    using NLog;

    using Properties;

    /// <summary>
    /// The Shape File data export class.
    /// </summary>
    [SproutDataExport("ShapeFile", 1)]
    public class ShapeFileDataExport : IDataExport, IDataConnector, IDataPrerequisiteContainer
    {
        #region Static Fields

        /// <summary>
        /// The exportable types
        /// </summary>
        protected static readonly List<Type> ExportableTypes;

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the dependent file extensions.
        /// </summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions => null;

        /// <summary>
        /// Gets the the display name of the IDataConnector instance.
        /// </summary>
        /// <value>The the display name of the IDataConnector instance.</value>
        public virtual string DisplayName => Resources.SupportedFileTypeShp;

        /// <summary>
        /// Gets a value indicating whether this instance is fix filename.
        /// </summary>
        /// <value><c>true</c> if this instance is fix filename; otherwise, <c>false</c>.</value>
        public bool IsFixFilename => false;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name => "ShapeFile";

        /// <summary>
        /// Gets the order index. This is used to define the ordering of dependent data exporters.
        /// </summary>
        /// <value>The order index used to determine the ordering of data exporters.</value>
        public virtual int OrderIndex => 14;

        /// <summary>
        /// Gets the overwriting descriptor defining the behavior to use when a file with the resulting name 
        /// already exists when invoking the IDataExport.Export-methods.
        /// </summary>
        /// <value>The overwriting descriptor for the export.</value>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

        /// <summary>
        /// Gets the predefined filename for this export instance. 
        /// The filename is a file name without specified directory name that is different from the data file name. 
        /// If the predefined filename is an empty string then no predefined filename is available and 
        /// the file name can be provided in the context of the export provider instance usage by calling IDataExport.Export-methods.
        /// </summary>
        /// <value>The predefined filename for the export.</value>
        public string PredefinedFilename => string.Empty;

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType(Resources.FormatName_ShapeFile, ".shp") };

        /// <summary>
        /// Gets a value indicating whether multithreading is supported.
        /// </summary>
        /// <value><c>true</c> if supporting multithreading; otherwise, <c>false</c>.</value>
        public bool SupportsMultithreading => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Exports the catalog.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The data connector context.</param>
        /// <returns>The data connector status.</returns>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // Started before the catalog check, so the first logged time covers the type check and
            // the ShapeFile construction, not the export itself.
            var benchmark = Stopwatch.StartNew();
            // Created up front so the early return and the catch block always have a result to
            // hand back. It keeps the folder, file name and the "shp" format.
            ExportResult exportResult = new ExportResult(folder, fileName) { DataFormat = "shp" };

            // Failures are recorded on the result rather than rethrown. The finally block clears
            // the catalog's Gatherer on every path, including the early return when no exportable
            // types exist.
            try
            {
                // This read unit is only used to check whether any TechnicalPoint, Area, Line or
                // SpatialPointSampleIndex objects exist. It is disposed before the ShapeFile is
                // created. If none exist, the untouched initial result is returned and no audit
                // entry is written.
                using (ICatalogOperationUnit catalogOperationUnit = ((ICatalogOperationUnitProvider)context.Catalog).BeginRead())
                {
                    // ----------------------------
                    // -- Check required dom-types
                    //
                    if (!catalogOperationUnit.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray())) return exportResult;
                }

                // The ShapeFile is disposed at the end of this block, before the result is
                // inspected for the audit entry.
                using (var shapeFile = new Base.ShapeFile(context, fileName, folder))
                {
                    benchmark.Stop();
                    Logger.Info("Exported ShapeFile {0} in '{1}'ms", Path.GetFileName(fileName), benchmark.ElapsedMilliseconds);
                    // The stopwatch is reset so the second log line reports only the time spent in
                    // Export.
                    benchmark.Restart();

                    // This replaces the initial result. If Export throws, the initial result stays
                    // in place and receives the exception.
                    exportResult = shapeFile.Export();
                    benchmark.Stop();

                    // The invariant culture keeps the logged number format independent of the
                    // server's regional settings.
                    Logger.Info(CultureInfo.InvariantCulture, "Exported ShapeFile Export in '{0}'ms", benchmark.ElapsedMilliseconds);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the check, the construction, the export or disposal all end up
                // here. Callers must inspect Exception, because nothing propagates.
                exportResult.Exception = e;
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            if (exportResult.Exception == null)
            {
                // The audit entry is written only when there was no exception and the export
                // reports data. A successful run that exported nothing returns without an audit
                // entry.
                if (!exportResult.HasDataExported) return exportResult;
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }

            return exportResult;
        }

        /// <summary>
        /// Gets the data prerequisites.
        /// </summary>
        /// <param name="context">The data connector context.</param>
        /// <returns>The data prerequisites.</returns>
        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            // Each call returns a new list, so callers may modify it without affecting other
            // calls.
            return new List<DataPrerequisite> { new MasterTransformationSetDataPrerequisite() };
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the <see cref="ShapeFileDataExport" /> class.
        /// </summary>
        static ShapeFileDataExport()
        {
            // Initialize logger.
            Logger = LogManager.GetCurrentClassLogger();

            // The presence of any one of these types enables the export. SpatialPointSampleIndex
            // is written with the line field layout (see GetFieldDescriptors).
#if OTHER_DOMAIN_VERSION
            ExportableTypes = new List<Type> { typeof(TechnicalPoint), typeof(Area), typeof(Line), typeof(SpatialPointSampleIndex) };
#else
            ExportableTypes = new List<Type> { typeof(TechnicalPoint), typeof(Area), typeof(Line) };
#endif
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeFileDataExport" /> class.
        /// </summary>
        public ShapeFileDataExport()
        {
        }

        #endregion
    }

    internal partial class ShapeFileExport
    {
        /// <summary>
        /// Selects the Dbase field descriptors for a type and code.
        /// </summary>
        private sealed class FieldDescriptorSelector
        {
            #region Fields

            /// <summary>
            /// The code id.
            /// </summary>
            public string codeId;

            /// <summary>
            /// The code kind.
            /// </summary>
            public CodeKind codeKind;

            /// <summary>
            /// The type.
            /// </summary>
            public Type type;

            /// <summary>
            /// The parent.
            /// </summary>
            public ShapeFileExport exporter;

            #endregion

            #region Public Methods and Operators

            /// <summary>
            /// The get fields.
            /// </summary>
            /// <param name="_">The _.</param>
            /// <returns>Returns a collection of ICollection{DbaseFieldDescriptor}</returns>
            internal IEnumerable<DbaseFieldDescriptor> GetFieldDescriptors(Tuple<Type, string, CodeKind> _)
            {
                // The tuple argument is ignored, and the fields set on this instance decide the
                // result. Line and SpatialPointSampleIndex share the line descriptors, and any
                // other type yields no fields rather than an error.
                return this.type == typeof(TechnicalPoint)
                           ? this.exporter.GetTechnicalPointFieldDescriptors(this.codeId, this.codeKind)
#if OTHER_DOMAIN_VERSION
                           : this.type == typeof(Line) || this.type == typeof(SpatialPointSampleIndex)
#else
                           : this.type == typeof(Line)
#endif
                           ? this.exporter.GetLineFieldDescriptors(this.codeId, this.codeKind)
                           : this.type == typeof(Area)
                           ? this.exporter.GetAreaFieldDescriptors(this.codeId, this.codeKind)
                           : Enumerable.Empty<DbaseFieldDescriptor>();
            }
            #endregion
        }

        /// <summary>
        /// Exports a group of technical points within a catalog operation unit.
        /// </summary>
        private sealed class CatalogGroupExporter
        {
            #region Fields

            /// <summary>
            /// The catalog.
            /// </summary>
            public ICatalogOperationUnit catalogOperationUnit;

            /// <summary>
            /// The parent.
            /// </summary>
            public ShapeFileExport exporter;

            #endregion

            #region Public Methods and Operators

            /// <summary>
            /// The export.
            /// </summary>
            /// <param name="kv">The key-value-pair.</param>
            /// <returns>The export result.</returns>
            internal ExportResult ExportGroup(KeyValuePair<string, IList<TechnicalPoint>> kv)
            {
                // The pair's key is passed as the group name and its value as the points of that
                // group.
                return this.exporter.Export(this.catalogOperationUnit, kv.Key, kv.Value);
            }
            #endregion
        }
    }
}
