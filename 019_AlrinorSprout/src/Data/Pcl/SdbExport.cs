using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Extensions;
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// SDB exporter
    /// </summary>
    internal sealed class SdbExport : PclExport
    {
        private string fileName;
        private unsafe SdbCloudWriter* sdbCloudWriter;
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="SdbExport"/> class.</para> 
        /// </summary>
        /// <remarks>
        /// <para>Initializes a new instance of the <see cref="SdbExport"/> class.</para> 
        /// </remarks>
        public unsafe SdbExport(string fileName)
        {
            this.sdbCloudWriter = null;
            // The flag becomes true only after validation passes. If the constructor throws,
            // finally marks the object disposed, so a partially built exporter cannot be used.
            bool flag = false;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentNullException("fileName");
                }
                this.fileName = fileName;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Exports the specified scan.
        /// </summary>
        /// <param name="workUnit"></param>
        /// <param name="scan"></param>
        public void ExportScan(ICatalogOperationUnit workUnit, IScan scan)
        {
            // Forces a collection before writing one scan; this is the entry point used by
            // PclFile.ExportSdb with a scan.
            GC.Collect();
            this.CreateScan(workUnit, scan);
        }
        /// <summary>
        /// Creates a matrix of 4x4 from the point cloud's transformation Matrix. The matrix is converted from employing right-handed rules
        /// to left-handed rules.
        /// </summary>
        /// <param name="nativeTransformation">Native transformation to fill.</param>
        /// <param name="pointCloud">The point cloud.</param>
        /// <returns>Matrix 4x4.</returns>
        private unsafe GMAT.ae* CreateTransformation(GMAT.ae* nativeTransformation, PointCloud pointCloud)
        {
            Matrix4D cloudRawTransform = pointCloud.Transform;
            // The raw transform is multiplied by the cloud transform, then X and Y are swapped to
            // change the handedness.
            Matrix4D transform = Matrix4D.SwapXY(pointCloud.RawTransform * cloudRawTransform);
            // The elements are passed column by column (M11, M21, M31, M41, then M12 and so on),
            // an order the native call depends on.
            Module1.kz(nativeTransformation, transform.M11, transform.M21, transform.M31, transform.M41, transform.M12, transform.M22, transform.M32, transform.M42, transform.M13, transform.M23, transform.M33, transform.M43, transform.M14, transform.M24, transform.M34, transform.M44);
            return nativeTransformation;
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
                    // Only the flag is set; sdbCloudWriter is not released in this class.
                    MarkDisposed();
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
        /// Marks this instance as disposed.
        /// </summary>
        private void MarkDisposed()
        {
            this.disposed = true;
        }
        /// <summary>
        /// Releases the resources when the instance is finalized.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            // The finalizer path goes through the public Dispose, which marks the object disposed.
            Dispose();
        }
        /// <summary>
        /// Maximum cache size in megabytes
        /// </summary>
        private static readonly ulong MaxCacheSize = 16384L;
    }
}
