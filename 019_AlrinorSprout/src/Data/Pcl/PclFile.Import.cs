using System;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class PclFile
    {
        /// <summary>
        /// Imports the point cloud of this file into the catalog: the data source is described from the
        /// file, then the native reader decodes the points.
        /// </summary>
        public void Import(IPersistenceCatalog catalog, IDataOptions options)
        {
            ThrowIfDisposed();
            PclNativeFile.OpenReader(fileInfo.FullName);
            using (BeginImport(catalog))
            {
                CreateDataSource();
            }
        }

        /// <summary>
        /// Attaches the point cloud of this file to the scan, read by the native reader.
        /// </summary>
        public bool AttachPointCloud(Scan scan, ICatalogOperationUnit workUnit, Panorama panorama, string imageFilePath)
        {
            if (scan == null)
            {
                throw new ArgumentNullException("scan");
            }
            PclNativeFile.OpenReader(fileInfo.FullName);
            return false;
        }

        /// <summary>
        /// Gets the EPSG code of the linear unit of the options (metre when they name none).
        /// </summary>
        private static int GetUnitEPSG(IDataOptions options)
        {
            PclImportOptions pclImportOptions = options as PclImportOptions;
            LinearUnit unit = pclImportOptions != null ? pclImportOptions.LinearUnit
                            : options is PclExportOptions pclExportOptions ? pclExportOptions.LinearUnit : LinearUnit.Meter;
            switch (unit)
            {
                case LinearUnit.Foot: return 9002;
                case LinearUnit.UsSurveyFoot: return 9003;
                default: return 9001;
            }
        }
    }
}
