using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using Alrinor.Sprout.Licensing;
namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PclFile : IDisposable
    {
        public IDataSource DataSource
        {
            get { return dataSource; }
        }
        /// <summary>
        /// Opens the specified PCL file.
        /// </summary>
        public static PclFile Open(FileInfo fileInfo)
        {
            // Open with a FileInfo, like Open with a path, goes through the constructor that
            // throws if the file does not exist.
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            return new PclFile(fileInfo);
        }
        /// <summary>
        /// Opens the specified PCL file.
        /// </summary>
        public static PclFile Open(string filename)
        {
            // A null or empty name is rejected up front. FileInfo itself would throw other
            // exception types for these.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            FileInfo fileInfo = new FileInfo(filename);
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            return new PclFile(fileInfo);
        }
        /// <summary>
        /// Creates a new (add empty?) for export purposes.
        /// </summary>
        /// <param name="fileName">filename.</param>
        /// <param name="outputDirectory">directory.</param>
        /// <param name="extension">extension.</param>
        /// <returns></returns>
        public static PclFile New(string fileName, DirectoryInfo outputDirectory, string extension)
        {
            // Returns null rather than throwing when the output directory does not exist, so
            // callers must check the result.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (outputDirectory == null)
            {
                // The name reported here is "inputDirectory", which differs from this parameter's
                // name.
                throw new ArgumentNullException("inputDirectory");
            }
            return outputDirectory.Exists ? new PclFile(fileName, outputDirectory, extension) : null;
        }
        /// <summary>
        /// Creates the name of the new.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="path">The path.</param>
        /// <param name="extension">The extension.</param>
        /// <returns></returns>
        public static PclFile New(string fileName, string path, string extension)
        {
            // Only the path is checked here; a null fileName is rejected by the overload called
            // next.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            // A directory path is used as it is; a file path is reduced to its parent directory.
            // File.GetAttributes throws if the path does not exist.
            DirectoryInfo directoryInfo = (File.GetAttributes(path) & FileAttributes.Directory) != 0 ? new DirectoryInfo(path) : new DirectoryInfo(Path.GetDirectoryName(path));
            return New(fileName, directoryInfo, extension);
        }
        /// <summary>
        /// Creates a new instance without a file.
        /// </summary>
        /// <returns></returns>
        public static PclFile New()
        {
            // This instance has no fileInfo. Export methods dereference fileInfo.FullName and
            // would fail on it.
            return new PclFile();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclFile"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="directoryInfo">The directory info.</param>
        /// <param name="extension">The extension.</param>
        protected PclFile(string fileName, DirectoryInfo directoryInfo, string extension)
        {
            this.disposed = false;
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (directoryInfo == null)
            {
                throw new ArgumentNullException("directoryInfo");
            }
            if (!directoryInfo.Exists)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Directory {0} does not exist", new object[]
				{
					directoryInfo.FullName
				}), "directoryInfo");
            }
            // The extension is added only when it is missing, compared without regard to case. So
            // "scan.PTS" with ".pts" stays "scan.PTS", and "scan" becomes "scan.pts".
            string text = fileName.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase) ? fileName : fileName + extension;
            string path = Path.Combine(directoryInfo.FullName, text);
            // If the FileInfo cannot be built, the exception is swallowed and fileInfo stays null.
            // Later exports then fail with a null reference.
            try
            {
                this.fileInfo = new FileInfo(path);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclFile"/> class.
        /// </summary>
        /// <param name="fileInfo">The file info.</param>
        protected PclFile(FileInfo fileInfo)
        {
            // fileInfo is assigned before the null check. An existing file is required, which
            // makes this the path used for opening.
            this.fileInfo = fileInfo;
            this.disposed = false;
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            if (!fileInfo.Exists)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "File {0} does not exist", new object[]
				{
					fileInfo.FullName
				}), "fileInfo");
            }
        }
        /// <summary>
        /// Exports this object in ptg format.
        /// </summary>
        public void ExportPtg(DataContext context)
        {
            // Each export builds a one-off writer and disposes it in finally, so the native file
            // is closed even if Export throws.
            PclExport pclExport = null;
            try
            {
                pclExport = new PtgExport(fileInfo.FullName);
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports the object in pts format.
        /// </summary>
        public void ExportPts(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                // PTS, LAS and LAZ take a linear scale from the options, and LAS and LAZ also take
                // a unit code. The other formats write without a scale.
                pclExport = new PtsExport(fileInfo.FullName, GetScale(context.Options));
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports the object in ptx format.
        /// </summary>
        public void ExportPtx(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new PtxExport(fileInfo.FullName);
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports the specified scan in SDB format.
        /// </summary>
        /// <param name="workUnit"></param>
        /// <param name="scan"></param>
        public void ExportSdb(ICatalogOperationUnit workUnit, IScan scan)
        {
            SdbExport sdbExport = null;
            try
            {
                // Exports one given scan directly, without Export's catalog filtering and read
                // unit. The caller owns workUnit.
                sdbExport = new SdbExport(fileInfo.FullName);
                sdbExport.ExportScan(workUnit, scan);
            }
            finally
            {
                if (sdbExport != null)
                {
                    sdbExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports the specified object in SDB format.
        /// </summary>
        /// <param name="context"></param>
        public void ExportSdb(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new SdbExport(fileInfo.FullName);
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports this file to LAS format. Lidar
        /// </summary>
        /// <param name="context">The export context.</param>
        public void ExportLas(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new LidarExport(fileInfo.FullName, false, GetScale(context.Options), GetUnitEPSG(context.Options));
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports this file to LAZ format - Lastools. Lidar
        /// </summary>
        /// <param name="context">The export context.</param>
        public void ExportLaz(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new LidarExport(fileInfo.FullName, true, GetScale(context.Options), GetUnitEPSG(context.Options));
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports this file to PLY format.
        /// </summary>
        /// <param name="context">The export context.</param>
        public void ExportPly(DataContext context)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new PlyExport(fileInfo.FullName);
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports this file to .stream (jetstream) format.
        /// </summary>
        /// <param name="context">The export context.</param>
        /// <param name="hostname">The stream server IP.</param>
        /// <param name="port">The stream server port.</param>
        /// <param name="storage">The stream server storage folder</param>
        /// <param name="project">The stream server project folder</param>
        /// <param name="projectId">The stream server projectId</param>
        public void ExportJetStream(DataContext context, string hostname, int port, string storage, string project, string projectId)
        {
            JetStreamExport jetStreamExport = null;
            try
            {
                // Unlike the file formats, this export does not use fileInfo. It targets the
                // stream server at hostname and port.
                jetStreamExport = new JetStreamExport(LicenseManager.Instance.LicenseServerHosts, hostname, port);
                jetStreamExport.Export(context, storage, project, projectId);
            }
            finally
            {
                if (jetStreamExport != null)
                {
                    jetStreamExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Exports this file to the alrinor format (.bririvo).
        /// </summary>
        /// <param name="context">The export context.</param>
        /// <param name="project">The pointcloud project folder</param>
        /// <param name="projectId">The pointcloud projectId</param>
        public void ExportBririvo(DataContext context, string project, string projectId)
        {
            PclExport pclExport = null;
            try
            {
                pclExport = new BririvoExport(LicenseManager.Instance.LicenseServerHosts, fileInfo.FullName, project, projectId);
                pclExport.Export(context);
            }
            finally
            {
                if (pclExport != null)
                {
                    pclExport.Dispose();
                }
            }
        }
        /// <summary>
        /// Attaches the point cloud.
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <param name="workUnit">The work unit.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The code has been reviewed.")]
        public bool AttachPointCloud(Scan scan, ICatalogOperationUnit workUnit)
        {
            // Only this overload checks for disposal before delegating.
            ThrowIfDisposed();
            return AttachPointCloud(scan, workUnit, null, string.Empty);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclFile"/> class.
        /// </summary>
        private PclFile()
        {
            fileInfo = null;
            disposed = false;
        }
        /// <summary>
        /// Begins the import.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <returns></returns>
        protected ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            // Opens a read-write unit, unlike BeginExport's read-only one. The caller must dispose
            // it.
            return catalog.BeginReadWrite();
        }
        /// <summary>
        /// Throws if disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
        /// <summary>
        /// Creates the source of the data.
        /// </summary>
        private void CreateDataSource()
        {
            // The name, the original path and the format all come from fileInfo, so this needs a
            // file-backed instance.
            this.dataSource = new DataSource();
            this.dataSource.Name = this.fileInfo.Name;
            this.dataSource.OriginalFilename = this.fileInfo.FullName;
            this.dataSource.DataFormat = DataSourceMetadata.DataFormatFromFileInfo(this.fileInfo);
            // When the format cannot be determined from the file, it falls back to "XYZ".
            if (this.dataSource.DataFormat == "")
            {
                this.dataSource.DataFormat = "XYZ";
            }
        }
        /// <summary>
        /// Logs the point cloud information.
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <param name="pointCloud">The point cloud.</param>
        private static void LogPointCloudInfo(Scan scan, IPointCloudRevision pointCloud)
        {
            Logger.Info(string.Format(CultureInfo.InvariantCulture, "Scan {0}, {1} points in {2} slices, ({3} bytes)", new object[]
			{
				scan.FeatureId,
				pointCloud.PointCount,
				pointCloud.SliceCount,
				pointCloud.TotalMemory
			}));
            AxisAlignedBox boundingBox = pointCloud.BoundingBox;
            Logger.Info(string.Format(CultureInfo.InvariantCulture, "MBR     {0}", new object[]
			{
				boundingBox
			}));
            AxisAlignedBox rawBoundingBox = pointCloud.RawBoundingBox;
            Logger.Info(string.Format(CultureInfo.InvariantCulture, "MBR raw {0}", new object[]
			{
				rawBoundingBox
			}));
            if (pointCloud.HasIntensity)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Scan {0}, min/max intensity {1}/{2} ", new object[]
				{
					scan.FeatureId,
					pointCloud.MinIntensity,
					pointCloud.MaxIntensity
				}));
            }
            if (pointCloud.HasSnr)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Scan {0}, min/max snr {1}/{2}", new object[]
				{
					scan.FeatureId,
					pointCloud.MinSnr,
					pointCloud.MaxSnr
				}));
            }
            if (pointCloud.HasGridIndex)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Scan {0}, min/max column index {1}/{2}, min/max row index {3}/{4}", new object[]
				{
					scan.FeatureId,
					pointCloud.MinColumnIndex,
					pointCloud.MaxColumnIndex,
					pointCloud.MinRowIndex,
					pointCloud.MaxRowIndex
				}));
            }
            // MinColor and MaxColor are nullable. .Value is read only when HasColor is set, and
            // would throw otherwise.
            if (pointCloud.HasColor)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Scan {0}, min RGB {1},{2},{3}, max RGB {4},{5},{6}", new object[]
				{
					scan.FeatureId,
					pointCloud.MinColor.Value.R,
					pointCloud.MinColor.Value.G,
					pointCloud.MinColor.Value.B,
					pointCloud.MaxColor.Value.R,
					pointCloud.MaxColor.Value.G,
					pointCloud.MaxColor.Value.B
				}));
            }
        }
        /// <summary>
        /// Gets the scale based on the import options.
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        private static double GetScale(IDataOptions options)
        {
            // Import options are checked before export options. Any other option type, or null,
            // gives a scale of 1.0, meaning no conversion.
            PclImportOptions pclImportOptions = options as PclImportOptions;
            if (pclImportOptions != null)
            {
                // This is the factor for one unit in the chosen linear unit, as computed by
                // Distance.ToUnit.
                return Distance.ToUnit(1.0, pclImportOptions.LinearUnit);
            }
            PclExportOptions pclExportOptions = options as PclExportOptions;
            if (pclExportOptions != null)
            {
                return Distance.ToUnit(1.0, pclExportOptions.LinearUnit);
            }
            return 1.0;
        }
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private FileInfo fileInfo;
        private DataSource dataSource;
        private bool disposed;
        #region IDisposable Members
        /// <summary>
        /// Only the disposed flag is set; there is no native state to release here. A call from the
        /// finalizer redirects to Dispose(true).
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposing)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            else
            {
                this.disposed = true;
            }
        }
        /// <summary>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </summary>
        /// <remarks>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~PclFile()
        {
            Dispose(false);
        }
        #endregion
    }
}
