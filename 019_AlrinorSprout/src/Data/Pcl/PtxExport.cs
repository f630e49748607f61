using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the PTX export handler.
    /// </summary>
    internal sealed partial class PtxExport : PclExport
    {
        private unsafe _iobuf* file;
        private unsafe PtxCloudWriter* ptxCloudWriter;
        /// <summary>
        /// Exports the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        protected sealed override unsafe void PutScans(ICatalogOperationUnit workUnit)
        {
            // Forces a collection before the export, which lowers managed memory use while the
            // native writer runs.
            GC.Collect();
            base.PutScans(workUnit);
            // The handle is cleared after closing so a later Dispose does not close it a second
            // time.
            Module1.fclose(file);
            file = null;
        }
        /// <summary>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </summary>
        /// <remarks>
        /// <para>Releases unmanaged and - optionally - managed resources.</para> 
        /// </remarks>
        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Closing in try with base.Dispose in finally means the disposed flag is set
                    // even if fclose throws.
                    CloseFile();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// Closes the output file and marks this instance as disposed.
        /// </summary>
        private unsafe void CloseFile()
        {
            // The null check makes this safe to call again once the file has already been closed.
            _iobuf* ptr = this.file;
            if (ptr != null)
            {
                Module1.fclose(ptr);
                this.file = null;
            }
            base.disposed = true;
        }
        /// <summary>
        /// Releases the resources when the instance is finalized.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            // On the finalizer path this goes through the public Dispose, so the disposing branch
            // does the actual closing.
            Dispose();
        }
    }
}
