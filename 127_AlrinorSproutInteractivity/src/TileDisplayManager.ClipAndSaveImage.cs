namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Graphics;
    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Interactivity.Properties;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;
    using Caliburn.Micro;

    using GeoreferencedImage = Alrinor.Sprout.Dom.Imaging.GeoreferencedImage;
    using Rectangle = System.Drawing.Rectangle;
    using EncoderParameter = System.Drawing.Imaging.EncoderParameter;
    using IImage = Alrinor.Sprout.Dom.Imaging.IImage;
    using Image = System.Drawing.Image;
    using PixelFormat = System.Drawing.Imaging.PixelFormat;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>
    /// The class to handle tile displaying
    /// </summary>
    public sealed partial class TileDisplayManager :
        IHandle<ModelClearedEventArgs>,
        IHandle<ModelChangingEventArgs>,
        IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<Alrinor.Sprout.Dom.Persistence.Settings.ServiceSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<Alrinor.Sprout.Dom.Persistence.Settings.UserSettings>>,
        IGeoreferencedImageFactory
    {
        #region Public methods

        /// <summary>
        /// Clip and save image as a GeoreferencedImage and add in the repository.
        /// </summary>
        /// <param name="detailLevel">The zoom level.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="backgroundColor">The background color.</param>
        /// <param name="progress">The progress object.</param>
        /// <param name="crs">The target CRS.</param>
        /// <param name="name">The image name.</param>
        /// <returns>The task.</returns>
        public async Task ClipAndSaveImage(int detailLevel, CancellationToken cancellationToken, Color backgroundColor, IProgress<int> progress, ICoordinateReferenceSystem crs, string name)
        {
            GeographicBoundingBox boundingBox = this.GetVisibleBounds(true);

            // A null bounding box means there is no visible area to clip, so the method ends
            // without creating an image or touching the catalog.
            if (boundingBox == null)
            {
                return;
            }

            // The south-west and north-east corners are turned into corner tiles, but their
            // indices are not assumed to be in order, so the ranges below take the minimum and
            // maximum of both corners on each axis.
            var minTile = this.GetTileDefinition(boundingBox.SouthBoundLatitude, boundingBox.WestBoundLongitude, detailLevel);
            var maxTile = this.GetTileDefinition(boundingBox.NorthBoundLatitude, boundingBox.EastBoundLongitude, detailLevel);

            var tileList = new List<TileDefinition>();

            var xmin = Math.Min(minTile.X, maxTile.X);
            var xmax = Math.Max(minTile.X, maxTile.X);

            var ymin = Math.Min(minTile.Y, maxTile.Y);
            var ymax = Math.Max(minTile.Y, maxTile.Y);

            // Lists every tile in the inclusive rectangle, each with the zoom level, source and
            // size of the south-west corner tile; for example x 10..12 and y 5..6 give 3 × 2 = 6
            // tiles.
            for (var x = xmin; x <= xmax; x++)
            {
                for (var y = ymin; y <= ymax; y++)
                {
                    tileList.Add(new TileDefinition(minTile.ZoomLevel, x, y, minTile.TileSource, minTile.TileSize));
                }
            }

            if (tileList.Count == 0)
            {
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();

            Logger.Info(Resources.TileManager_ClipAndSaveImage_ClippingStart, tileList.Count, detailLevel);

            // The counts are inclusive, so the canvas is sized to hold the whole rectangle; with
            // 256-pixel tiles and a 3 × 2 range the bitmap is 768 × 512.
            int xTiles = xmax - xmin + 1;
            int yTiles = ymax - ymin + 1;

            using (var image = new Bitmap(xTiles * minTile.TileSize, yTiles * minTile.TileSize))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    // Clearing the canvas first means any tile that comes back empty leaves the
                    // background colour showing in its place.
                    g.Clear(backgroundColor);

                    for (var i = 0; i < tileList.Count; ++i)
                    {
                        TileDefinition tdef = tileList[i];

                        cancellationToken.ThrowIfCancellationRequested();

                        // Tiles are fetched one at a time, in list order, awaiting each one before
                        // drawing it.
                        byte[] tile = await this.tileProvider.GetTile(tdef, cancellationToken);

                        cancellationToken.ThrowIfCancellationRequested();

                        // A zero-length tile counts as missing: nothing is drawn for it, but
                        // progress still moves on.
                        if (tile.Length != 0)
                        {
                            using (var stream = new MemoryStream(tile))
                            {
                                using (var tileImage = new Bitmap(stream))
                                {
                                    // The tile source works out where the tile lands, given the
                                    // full index range, so each source decides its own axis
                                    // direction.
                                    tdef.TileSource.GetRelativePosition(tdef, xmin, xmax, ymin, ymax, out int xpos, out int ypos);

                                    g.DrawImage(tileImage, new Rectangle(xpos, ypos, tileImage.Width, tileImage.Height));
                                }
                            }
                        }

                        // Reports how many tiles are done so far, counting from 1, so the last
                        // report equals tileList.Count.
                        progress?.Report(i + 1);
                    }

                    if (this.service != null && !string.IsNullOrEmpty(this.service.Copyright))
                    {
                        this.DrawCopyrightInfo(g, image);
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();

                ImageCodecInfo jpegCodec = ImageCodecInfo.GetImageDecoders().FirstOrDefault(e => e.FormatID == ImageFormat.Jpeg.Guid);

                // If no JPEG codec is found, the error is logged and the method returns without
                // saving anything to the catalog.
                if (jpegCodec == null)
                {
                    Logger.Error("No JPEG codec available.");

                    return;
                }

                // A single quality parameter of 90, on the 0–100 JPEG scale, sets how the bitmap
                // is compressed.
                EncoderParameters encoderParameters = new EncoderParameters(1);

                var jpegParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);

                encoderParameters.Param[0] = jpegParameter;

                // Control points built from the tile list link image pixels to positions in the
                // target CRS, and ImageTransformation.Create uses them to georeference the image.
                List<IControlPointPair> genCPs = this.GetControlPoints(tileList, crs, this.activeProject);

                var geoRedImage = new GeoreferencedImage();
                geoRedImage.Name = name;
                geoRedImage.DataSource = DataSource.UserEntered;
                geoRedImage.Transformation = ImageTransformation.Create(genCPs, crs);
                // The creation time is local time.
                geoRedImage.DateTime = DateTime.Now;
                geoRedImage.Description = string.Format(Resources.TileDisplayManager_ClipAndSaveImage_Created_from, tileList.First().TileSource.Name, detailLevel);

                var geoImage = geoRedImage as IImage;

                cancellationToken.ThrowIfCancellationRequested();

                byte[] data;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The image is encoded into memory, and these bytes, not a file, go to the
                    // create operation.
                    image.Save(memoryStream, jpegCodec, encoderParameters);

                    data = memoryStream.ToArray();
                }

                cancellationToken.ThrowIfCancellationRequested();

                var op = new CreateImageOperation(
                    geoImage,
                    data);

                // The image is added by passing the operation to the catalog's History.Do, so the
                // change is applied through the project's history.
                this.activeProject.Catalog.History.Do(op);
            }
        }
        #endregion
    }
}
