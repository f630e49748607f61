/*
 * Holds a scan, an image and a native texture pose, and frees that pose when disposed. Every
 * Dispose entry point ends in DeletePose, so native memory is released on any disposal path.
 */
using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;


using IScan = Alrinor.Sprout.Dom.Features.IScan;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// Represents the ScanTextureCalculation.
    /// </summary>
    public sealed unsafe class ScanTextureCalculation : IScanTextureCalculation
    {
        private IScan scan;
        private IImage image;

        /// <summary>
        /// Native pose memory owned by this instance; null means there is nothing to free.
        /// </summary>
        private Alrinor.Sprout.Pcl.Core.PclTexturePose* pose;

        void DeletePose()
        {
            Alrinor.Sprout.Pcl.Core.PclTexturePose* p = pose;
            if (p != null)
            {
                Module1.delete((void*)p, 232ul);
                // Clearing the pointer turns a later DeletePose into a no-op, so disposing twice
                // never frees the block twice.
                pose = null;
            }
        }

        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeletePose();
            }
            else
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
