#region using

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    internal sealed partial class SdbUtils
    {
        /// <summary>
        /// Exports one scan to an SDB file in the given folder; failures are stored on the result.
        /// </summary>
        public ExportResult ExportScan( string fileName, string path, string extension, ICatalogOperationUnit workUnit, IScan scan )
        {
            var result = new ExportResult( path, fileName );
            result.DataFormat = "SDB";
            try
            {
                using ( var writer = PclFile.New( fileName, path, extension ) )
                {
                    writer.ExportSdb( workUnit, scan );
                }
            }
            catch ( System.Exception ex )
            {
                Logger.Error( ex, "Export of scan to {0} failed", fileName );
                result.Exception = ex;
            }
            return result;
        }

        public bool AttachPointCloud( string scanFileName, Scan scan, ICatalogOperationUnit workUnit )
        {
            using ( var file = PclFile.Open( scanFileName ) )
            {
                return file.AttachPointCloud( scan, workUnit );
            }
        }

        public bool AttachPointCloud( string scanFileName, Scan scan, ICatalogOperationUnit workUnit, Panorama panorama, string imageFilePath )
        {
            using ( var file = PclFile.Open( scanFileName ) )
            {
                return file.AttachPointCloud( scan, workUnit, panorama, imageFilePath );
            }
        }
    }
}
