/*
 * Builds a tile pyramid from an encoded image. The constructor decodes the bytes into a frozen
 * 96-DPI bitmap, derives the deepest level from the longer side, and prepares a ".pyramid" folder
 * next to the given file. CreatePyramid then walks a quadtree from one level-0 tile down to that
 * deepest level. Deepest tiles are cropped from the original, and every shallower tile is drawn
 * from its four children scaled to that level's size, so children are always finished before their
 * parent. Each tile is JPEG-encoded in memory and its file write is queued as a task that
 * CreatePyramid waits for before returning.
 */
using Alrinor.Sprout.Math;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    ///     Split an image into an image pyramid
    /// </summary>
    public sealed class MultiScaleImageTileBuilder
    {
        private readonly System.Windows.Media.Imaging.BitmapImage image;
        private readonly string imageDirectory;
        /// <summary>
        /// Keys are the levels whose folder has been handled; TryAdd lets only the first caller for
        /// a level touch the disk even when tasks race, and the stored value is never read.
        /// </summary>
        private readonly ConcurrentDictionary<int, object> levelDirectoriesCreated = new ConcurrentDictionary<int, object>();
        /// <summary>
        /// Deepest level, where tiles come straight from the original pixels; level L is that size
        /// divided by 2^(maxLevel - L), rounded up.
        /// </summary>
        private readonly int maxLevel;
        private readonly int minLevel;
        private readonly int originalHeight;
        private readonly int originalWidth;
        private readonly int overlap;
        /// <summary>
        /// Pending tile file writes queued by Write; CreatePyramid blocks on all of them after the
        /// tree walk.
        /// </summary>
        private readonly ConcurrentBag<Task> tasks = new ConcurrentBag<Task>();
        private readonly int tileSize;
        /// <summary>
        /// Passed to the JPEG encoder each time a tile is written.
        /// </summary>
        private int qualityLevel = 75;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MultiScaleImageTileBuilder" /> class.
        /// </summary>
        /// <param name="imageData">
        ///     Image to be split. SVS Images are TIF files and need to be prepared by reading the correct sawn image as properly
        ///     scaled TIF image.
        /// </param>
        /// <param name="tileSize">The size of the tiles in all levels without overlap pixels</param>
        /// <param name="overlap">The overlap to be used</param>
        /// <param name="minLevel">
        ///     The lowest level to be created. Tiles of levels below are neither built nor written.
        /// </param>
        /// <param name="fileName">
        ///     The file name the pyramid directory is derived from. It receives the conversion summary.
        /// </param>
        public MultiScaleImageTileBuilder(byte[] imageData, int tileSize, int overlap, int minLevel, string fileName)
        {
            if (imageData == null)
            {
                throw new ArgumentNullException(nameof(imageData));
            }

            if (tileSize <= 0)
            {
                throw new ArgumentException(@"Value must be greater than zero.", nameof(tileSize));
            }

            // Overlap must be at least one pixel; zero is rejected here.
            if (overlap <= 0)
            {
                throw new ArgumentException(@"Value must be greater than zero", nameof(overlap));
            }

            // Zero is accepted, which builds every level from the 1-pixel-scale root down.
            if (minLevel < 0)
            {
                throw new ArgumentException(@"Value must be greater than zero", nameof(minLevel));
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            this.tileSize = tileSize;
            this.overlap = overlap;
            this.minLevel = minLevel;

            // workaround as image resolution is sometimes not read from tiff file
            ImageUtils.TryUpdateImageResolution(imageData, 96, 96);

            // Decoded from an in-memory stream; Freeze makes the bitmap read-only so crops can be
            // taken from thread-pool tasks in parallel mode.
            this.image = new System.Windows.Media.Imaging.BitmapImage();
            this.image.BeginInit();
            this.image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.Default;
            this.image.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
            this.image.StreamSource = new MemoryStream(imageData);
            this.image.EndInit();
            this.image.Freeze();

            // At 96 DPI one WPF drawing unit equals one pixel, so the pixel sizes later used as
            // draw rectangles and render-target sizes line up; any other DPI on either axis
            // throws.
            if (!MathPrecision.AlmostEqual(this.image.DpiX, 96))
            {
                throw new InvalidOperationException($@"Invalid DPI of image. Expected: 96 Actual: {this.image.DpiX} x {this.image.DpiY}");
            }

            if (!MathPrecision.AlmostEqual(this.image.DpiY, 96))
            {
                throw new InvalidOperationException($@"Invalid DPI of image. Expected: 96 Actual: {this.image.DpiX} x {this.image.DpiY}");
            }

            this.originalWidth = this.image.PixelWidth;
            this.originalHeight = this.image.PixelHeight;

            var size = System.Math.Max(this.originalWidth, this.originalHeight);
            // Example: a 1000 x 600 image gives log2(1000) ≈ 9.97, so maxLevel 10, and level 0
            // becomes ceil(1000/1024) = 1 pixel wide.
            this.maxLevel = (int)System.Math.Ceiling(System.Math.Log(size) / System.Math.Log(2));

            // ChangeExtension with null drops the extension, so "slide.svs" yields the folder
            // "slide.pyramid".
            this.imageDirectory = Path.ChangeExtension(fileName, null) + @".pyramid";
            if (!Directory.Exists(this.imageDirectory))
            {
                Directory.CreateDirectory(this.imageDirectory);
            }

            var info = string.Concat(
                "File converted with parameters\r\n",
                string.Format("TileSize = {0}, Overlap = {1}\r\n", this.tileSize, this.overlap),
                string.Format("to Image with Dimensions {0} x {1}", this.originalWidth, this.originalHeight),
                "\r\n");
            // The summary replaces whatever fileName held, after the folder has been created.
            File.WriteAllText(fileName, info);
        }

        /// <summary>
        ///     Gets or sets the quality level used for encoding jpeg images.
        /// </summary>
        public int QualityLevel
        {
            // No range check here; the encoder reads the value at each Write, so a change during a
            // build affects only tiles encoded afterwards.
            get => this.qualityLevel;
            set => this.qualityLevel = value;
        }

        /// <summary>
        ///     Creates the whole image pyramid.
        /// </summary>
        public void CreatePyramid()
        {
            this.CreatePyramid(false);
        }

        /// <summary>
        ///     Creates the whole image pyramid using parallelism.
        /// </summary>
        public void ParallelCreatePyramid()
        {
            this.CreatePyramid(true);
        }

        private static System.Windows.Media.Imaging.RenderTargetBitmap Create(int width, int height)
        {
            // 96 DPI keeps render-target pixels equal to drawing units, matching the check on the
            // source image.
            return new System.Windows.Media.Imaging.RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
        }

        private void CreateDirectory(int level)
        {
            // Levels below minLevel get no folder, matching Build, which writes no composed tile
            // there.
            if (level < this.minLevel)
            {
                return;
            }

            // Only the first call per level checks and creates the folder, so the many tiles of a
            // level do not repeat the disk check.
            if (this.levelDirectoriesCreated.TryAdd(level, false))
            {
                var directory = Path.Combine(this.imageDirectory, level.ToString());
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
        }

        /// <summary>
        ///     Creates the whole image pyramid.
        /// </summary>
        private void CreatePyramid(bool parallel)
        {
            // The root tile's Build returns only after its whole subtree is composed, but the
            // queued file writes may still be running at that point.
            new TileBuilderTask(this, 0, 0, 0, parallel).Build();
            if (this.tasks.Count > 0)
            {
                // A failed write surfaces here as an AggregateException from WaitAll.
                Task.WaitAll(this.tasks.ToArray());
            }

            GC.Collect(2);
        }

        private System.Windows.Media.Imaging.BitmapSource Crop(System.Windows.Int32Rect rect)
        {
            // Cropping a frozen source and freezing the result lets a child tile built on one
            // thread be drawn by its parent on another.
            var cropped = new System.Windows.Media.Imaging.CroppedBitmap(this.image, rect);
            cropped.Freeze();
            return cropped;
        }

        private (int Width, int Height) GetDimension(int level, int row, int col)
        {
            // Example: with maxLevel 10 and level 9, div is 2, so a 1000 x 600 original becomes
            // 500 x 300 with 2 x 2 tiles of 256.
            var div = System.Math.Pow(2, this.maxLevel - level);
            var width = (int)System.Math.Ceiling(this.originalWidth / div);
            var height = (int)System.Math.Ceiling(this.originalHeight / div);

            var allowedCols = (int)System.Math.Ceiling((double)width / this.tileSize);
            var allowedRows = (int)System.Math.Ceiling((double)height / this.tileSize);

            // (0, 0) marks a tile outside this level's grid, which Build treats as absent without
            // recursing further.
            if (col >= allowedCols || row >= allowedRows)
            {
                return (0, 0);
            }

            // Same rectangle rule as GetTile, applied to the scaled level: with tileSize 256 and
            // overlap 1, column 1 starts at 255 and wants 258 pixels, clipped to 500 - 255 = 245.
            var x = (col * this.tileSize) - (col == 0 ? 0 : this.overlap);
            var y = (row * this.tileSize) - (row == 0 ? 0 : this.overlap);

            var dx = this.tileSize + ((col == 0 ? 1 : 2) * this.overlap);
            var dy = this.tileSize + ((row == 0 ? 1 : 2) * this.overlap);
            if ((x + dx) > width)
            {
                dx = width - x;
            }

            if ((y + dy) > height)
            {
                dy = height - y;
            }

            return (dx, dy);
        }

        /// <summary>
        ///     Gets the specified tile of the original image
        /// </summary>
        /// <param name="row">The row index in the specified level </param>
        /// <param name="col">The col index in the specified level</param>
        /// <returns>Returns the tile at row, col</returns>
        private System.Windows.Media.Imaging.BitmapSource GetTile(int row, int col)
        {
            // calculate rect of tile including overlap area
            var x = (col * this.tileSize) - (col == 0 ? 0 : this.overlap);
            var y = (row * this.tileSize) - (row == 0 ? 0 : this.overlap);

            // Null is returned for right or bottom children that fall past the image edge, and the
            // parent then skips them when drawing.
            if (x >= this.originalWidth || y >= this.originalHeight)
            {
                return null;
            }

            // Only the first column or row lacks the leading overlap strip, so it gets one overlap
            // instead of two.
            var width = this.tileSize + ((col == 0 ? 1 : 2) * this.overlap);
            var height = this.tileSize + ((row == 0 ? 1 : 2) * this.overlap);

            if (x + width > this.originalWidth)
            {
                // width will exceed original image boundary
                width = this.originalWidth - x;
            }

            if (y + height > this.originalHeight)
            {
                // height will exceed original image boundary
                height = this.originalHeight - y;
            }

            // create rect in the original image
            var rect = new System.Windows.Int32Rect(x, y, width, height);
            if (rect.IsEmpty)
            {
                return null;
            }

            return this.Crop(rect);
        }

        private void Write(int level, int row, int col, System.Windows.Media.Imaging.BitmapSource tile)
        {
            // save tile to harddrive
            using (var stream = new MemoryStream(2 << 14))
            {
                // A new encoder per tile keeps Write free of shared state when several tasks
                // encode at once.
                var bitmapEncoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                bitmapEncoder.QualityLevel = this.QualityLevel;
                bitmapEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(tile));
                bitmapEncoder.Save(stream);

                var array = stream.ToArray();
                // The file name puts the column first, so level 9, row 0, column 1 is saved as
                // "9/1_0.jpg".
                var path = Path.Combine(this.imageDirectory, level.ToString(), $@"{col}_{row}.jpg");
                // Encoding happens on the calling thread; only the disk write is moved to the
                // pool, using the captured byte array after the stream is disposed.
                this.tasks.Add(Task.Run(() => File.WriteAllBytes(path, array)));
            }
        }

        /// <summary>
        /// One node of the quadtree, named by level, row and column; Build makes its four children
        /// at level + 1 and combines them into its own tile.
        /// </summary>
        private sealed class TileBuilderTask
        {
            private readonly int level;
            private readonly int overlap;
            private readonly bool parallel;
            private readonly bool tileAndResize;
            private readonly object tileBuilder;
            private readonly int tileColumn;
            private readonly int tileRow;
            private readonly int tileSize;

            public TileBuilderTask(MultiScaleImageTileBuilder tileBuilder, int level, int tileRow, int tileColumn, bool parallel)
            {
                this.tileBuilder = tileBuilder;
                this.level = level;
                this.tileRow = tileRow;
                this.tileColumn = tileColumn;
                // Tile size and overlap are copied from the builder so every node in the tree uses
                // the same values.
                this.tileSize = tileBuilder.tileSize;
                this.overlap = tileBuilder.overlap;
                this.tileColumn = tileColumn;
                this.parallel = parallel;
            }

            public System.Windows.Media.Imaging.BitmapSource Build()
            {
                // build tile corresponding to current level, tileRow and -column
                var builder = (MultiScaleImageTileBuilder)this.tileBuilder;
                // The folder is ensured before recursion and before Write, so this tile's file
                // path exists when its write task runs.
                builder.CreateDirectory(this.level);

                System.Windows.Media.Imaging.BitmapSource tile;

                if (this.level == builder.maxLevel)
                {
                    tile = builder.GetTile(this.tileRow, this.tileColumn);
                }
                else
                {
                    (var width, var height) = builder.GetDimension(this.level, this.tileRow, this.tileColumn);
                    // A zero size means this tile lies outside its level's grid, so neither it nor
                    // any of its children are built.
                    if (width == 0 || height == 0)
                    {
                        return null;
                    }

                    System.Windows.Media.Imaging.BitmapSource topLeft;
                    System.Windows.Media.Imaging.BitmapSource topRight;
                    System.Windows.Media.Imaging.BitmapSource bottomLeft;
                    System.Windows.Media.Imaging.BitmapSource bottomRight;

                    // Three children run on pool tasks while the fourth is built on this thread;
                    // reading Result then blocks until all four subtrees are done, and each child
                    // fans out again in the same way.
                    if (this.parallel)
                    {
                        var topLeftTask = this.Create(this.level + 1, this.tileRow * 2, this.tileColumn * 2);
                        var topRightTask = this.Create(this.level + 1, this.tileRow * 2, (this.tileColumn * 2) + 1);
                        var bottomLeftTask = this.Create(this.level + 1, (this.tileRow * 2) + 1, this.tileColumn * 2);
                        var bottomRightTask = this.Create(this.level + 1, (this.tileRow * 2) + 1, (this.tileColumn * 2) + 1);

                        var childTasks = new[]
                        {
                            Task.Run(() => topLeftTask.Build()),
                            Task.Run(() => topRightTask.Build()),
                            Task.Run(() => bottomLeftTask.Build())
                        };

                        bottomRight = bottomRightTask.Build();
                        topLeft = childTasks[0].Result;
                        topRight = childTasks[1].Result;
                        bottomLeft = childTasks[2].Result;
                    }
                    else
                    {
                        // Sequential mode builds the children depth first, top-left subtree
                        // completely before top-right.
                        topLeft = this.Create(this.level + 1, this.tileRow * 2, this.tileColumn * 2).Build();
                        topRight = this.Create(this.level + 1, this.tileRow * 2, (this.tileColumn * 2) + 1).Build();
                        bottomLeft = this.Create(this.level + 1, (this.tileRow * 2) + 1, this.tileColumn * 2).Build();
                        bottomRight = this.Create(this.level + 1, (this.tileRow * 2) + 1, (this.tileColumn * 2) + 1).Build();
                    }

                    // The children below are still built and written here; this tile is skipped
                    // because its parent is at an even lower level and is skipped too.
                    if (this.level < builder.minLevel)
                    {
                        return null;
                    }

                    // size of the combined child tiles
                    var sourceWidth = topLeft.PixelWidth;
                    // A right or bottom child is null when its column or row is outside the child
                    // level's grid, as for the last column of an odd count.
                    if (topRight != null)
                    {
                        // The right child adds its width less one overlap to the combined width.
                        sourceWidth += topRight.PixelWidth - this.overlap;
                    }

                    var sourceHeight = topLeft.PixelHeight;
                    if (bottomLeft != null)
                    {
                        sourceHeight += bottomLeft.PixelHeight - this.overlap;
                    }

                    // Offset of the right and bottom children inside the combined source: a child
                    // starts tileSize pixels in, moved back by overlap when this tile is the first
                    // in its row or column, as its first child has no leading overlap strip.
                    double x = this.tileSize;
                    // Example for column 0 with tileSize 256 and overlap 1: the left child is 257
                    // wide, so the right child is placed at 255, overlapping it by its own leading
                    // strip.
                    if (this.tileColumn == 0)
                    {
                        x -= this.overlap;
                    }

                    double y = this.tileSize;
                    if (this.tileRow == 0)
                    {
                        y -= this.overlap;
                    }

                    // These ratios map the combined child area onto this tile's size from
                    // GetDimension, roughly one half on each axis.
                    double scaleX = (double)width / sourceWidth;
                    double scaleY = (double)height / sourceHeight;

                    // This branch draws the children at full size first, then scales the whole
                    // render with a TransformedBitmap.
                    if (this.tileAndResize)
                    {
                        var drawingVisual = new System.Windows.Media.DrawingVisual();
                        var drawingContext = drawingVisual.RenderOpen();
                        drawingContext.DrawImage(topLeft, new System.Windows.Rect(0, 0, topLeft.PixelWidth, topLeft.PixelHeight));
                        if (topRight != null)
                        {
                            drawingContext.DrawImage(topRight, new System.Windows.Rect(x, 0, topRight.PixelWidth, topRight.PixelHeight));
                        }

                        if (bottomLeft != null)
                        {
                            drawingContext.DrawImage(bottomLeft, new System.Windows.Rect(0, y, bottomLeft.PixelWidth, bottomLeft.PixelHeight));
                        }

                        if (bottomRight != null)
                        {
                            drawingContext.DrawImage(bottomRight, new System.Windows.Rect(x, y, bottomRight.PixelWidth, bottomRight.PixelHeight));
                        }

                        drawingContext.Close();

                        var renderTargetBitmap = MultiScaleImageTileBuilder.Create(sourceWidth, sourceHeight);
                        renderTargetBitmap.Render(drawingVisual);

                        tile = Resize(renderTargetBitmap, scaleX, scaleY);
                    }
                    else
                    {
                        // Here the offsets and child sizes are scaled before drawing, so children
                        // are rendered straight into a target of this tile's final size.
                        x *= scaleX;
                        y *= scaleY;

                        var drawingVisual = new System.Windows.Media.DrawingVisual();
                        var drawingContext = drawingVisual.RenderOpen();
                        drawingContext.DrawImage(topLeft, new System.Windows.Rect(0, 0, topLeft.PixelWidth * scaleX, topLeft.PixelHeight * scaleY));
                        if (topRight != null)
                        {
                            drawingContext.DrawImage(topRight, new System.Windows.Rect(x, 0, topRight.PixelWidth * scaleX, topRight.PixelHeight * scaleY));
                        }

                        if (bottomLeft != null)
                        {
                            drawingContext.DrawImage(bottomLeft, new System.Windows.Rect(0, y, bottomLeft.PixelWidth * scaleX, bottomLeft.PixelHeight * scaleY));
                        }

                        if (bottomRight != null)
                        {
                            drawingContext.DrawImage(bottomRight, new System.Windows.Rect(x, y, bottomRight.PixelWidth * scaleX, bottomRight.PixelHeight * scaleY));
                        }

                        drawingContext.Close();

                        var renderTargetBitmap = MultiScaleImageTileBuilder.Create(width, height);
                        renderTargetBitmap.Render(drawingVisual);
                        // Freezing lets the parent, possibly on another thread, draw this tile.
                        renderTargetBitmap.Freeze();
                        tile = renderTargetBitmap;
                    }
                }

                // Only GetTile at the deepest level can yield null here; composed tiles are always
                // non-null.
                if (tile != null)
                {
                    builder.Write(this.level, this.tileRow, this.tileColumn, tile);
                }

                return tile;
            }

            /// <summary>
            /// Scales the given bitmap by a ScaleTransform and freezes it for cross-thread use.
            /// </summary>
            private static System.Windows.Media.Imaging.BitmapSource Resize(object source, double scaleX, double scaleY)
            {
                var bitmap = new System.Windows.Media.Imaging.TransformedBitmap((System.Windows.Media.Imaging.BitmapSource)source, new System.Windows.Media.ScaleTransform(scaleX, scaleY));
                bitmap.Freeze();
                return bitmap;
            }

            private TileBuilderTask Create(int level, int row, int col)
            {
                // The parallel flag is passed down, so the whole tree runs in the mode chosen at
                // the root.
                return new TileBuilderTask((MultiScaleImageTileBuilder)this.tileBuilder, level, row, col, this.parallel);
            }
        }
    }
}
