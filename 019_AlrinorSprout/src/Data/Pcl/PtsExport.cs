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
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents the PTS export handler.
    /// </summary>
    internal sealed partial class PtsExport : PclExport
    {
        private double minIntensity;
        private double maxIntensity;
        private unsafe _iobuf* file;
        private double scale;
        /// <summary>
        /// Exports the scans.
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        protected sealed override unsafe void PutScans(ICatalogOperationUnit workUnit)
        {
            // Forces a collection before the export, which lowers managed memory use while native
            // buffers are in use.
            GC.Collect();
            base.PutScans(workUnit);
            // The file is closed and the handle cleared after the scans are written. This lets
            // CloseFile in Dispose skip the handle instead of closing it twice.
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
            // The null check makes CloseFile safe to call again once PutScans or an earlier
            // Dispose has closed the file.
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
            // On the finalizer path this calls the public Dispose, which runs the disposing branch
            // and closes the native file.
            Dispose();
        }
    }
}
