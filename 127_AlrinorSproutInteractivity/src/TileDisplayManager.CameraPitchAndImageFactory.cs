namespace Alrinor.Sprout.Interactivity
{
    using System.Drawing;
    using System.Threading;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Contracts.Geospatial;

    /// <summary>
    /// The members that the other pieces of TileDisplayManager call in another form than the one
    /// they are written in.
    /// </summary>
    public sealed partial class TileDisplayManager
    {
        /// <summary>
        /// Gets the camera pitch in degrees (the camera holds yaw, pitch and roll in radians).
        /// </summary>
        private double CameraPitch => this.Camera.YawPitchRoll.Y * 180 / System.Math.PI;

        /// <summary>
        /// The factory's clip-and-save, answered by the clip-and-save of this version (its
        /// parameters in another order).
        /// </summary>
        Task IGeoreferencedImageFactory.ClipAndSaveImage(int detailLevel, string name, ICoordinateReferenceSystem crs, CancellationToken cancellationToken, System.IProgress<int> progress, Color backgroundColor)
        {
            return this.ClipAndSaveImage(detailLevel, cancellationToken, backgroundColor, progress, crs, name);
        }

        /// <summary>
        /// The factory's preview, answered by <see cref="GetPreview"/>.
        /// </summary>
        Task<PreviewData> IGeoreferencedImageFactory.GetClipAndSavePreview(int detailLevel)
        {
            return this.GetPreview(detailLevel);
        }
    }
}
