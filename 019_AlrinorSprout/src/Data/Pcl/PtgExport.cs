using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Media;
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the PTG export handler.
    /// </summary>
    internal sealed partial class PtgExport : PclExport
    {
        private string fileName;
        private unsafe _iobuf* file;
        private int fileCount;
        private int totalFileCount;
        private unsafe PtgCloudWriter* ptgCloudWriter;
        /// <summary>
        /// Exports the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        protected sealed override void PutScans(ICatalogOperationUnit workUnit)
        {
            // Forces a collection before the export to lower managed memory use.
            GC.Collect();
            // The file is left open after the scans are written; it is closed only in Dispose.
            base.PutScans(workUnit);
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
            // The null check makes a repeated Dispose harmless.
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
            // The finalizer path calls the public Dispose, which closes the file in the disposing
            // branch.
            Dispose();
        }
    }
}
