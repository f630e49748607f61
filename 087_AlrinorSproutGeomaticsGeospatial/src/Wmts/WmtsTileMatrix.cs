namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    /// <summary>
    /// Represents a tile matrix for a web map tile service (WMTS).
    /// </summary>
    public sealed class WmtsTileMatrix
    {
        /// <summary>
        /// Rows times TileHeight gives the matrix extent in pixels. For example, 4 rows of 256
        /// pixels gives 1024.
        /// </summary>
        private int matrixHeight;              /**<The height of the tiling matrix (rows).**/
        private int matrixWidth;               /**<The width of the tiling matrix (columns).**/
        private string name;					     /**<The name of this tile matrix.**/
        /// <summary>
        /// This value keys the matrix inside a tile matrix set and is used to match it to a map
        /// resolution. Multiplying it by 0.00028 gives the ground size of one pixel.
        /// </summary>
        private double scaleDenominator;		     /**<The scale denominator of this tile matrix.**/
        private int tileHeight;				     /**<The height of the image tiles in this tile matrix.**/
        private int tileWidth;					     /**<The width of the image tiles in this tile matrix.**/
        /// <summary>
        /// Together with TopLeftCornerY, this gives the origin of tile row 0 and column 0. It is in
        /// the units of the set's coordinate system.
        /// </summary>
        private double topLeftCornerX;			     /**<The coordinate of the top-left X corner of this tile matrix.**/
        private double topLeftCornerY;			     /**<The coordinate of the top-left Y corner of this tile matrix.**/

        /// <summary>
        /// Constructor to create a new instance of the web map tile service tile matrix class.
        /// </summary>
        public WmtsTileMatrix()
        {
            // A new matrix starts as a single tile of 256 by 256 pixels until the capabilities
            // values are set.
            matrixHeight = 1;
            matrixWidth = 1;
            tileHeight = 256;
            tileWidth = 256;
        }

        /// <summary>
        /// Gets or sets the height of the tiling matrix (rows).
        /// </summary>
        public int MatrixHeight
        {
            get { return matrixHeight; }
            set { matrixHeight = value; }
        }

        /// <summary>
        /// Gets or sets the width of the tiling matrix (columns).
        /// </summary>
        public int MatrixWidth
        {
            get { return matrixWidth; }
            set { matrixWidth = value; }
        }

        /// <summary>
        /// Gets or sets the name of this tile matrix.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the scale denominator of this tile matrix.
        /// </summary>
        public double ScaleDenominator
        {
            get { return scaleDenominator; }
            set { scaleDenominator = value; }
        }

        /// <summary>
        /// Gets or sets the height of the image tiles in this tile matrix.
        /// </summary>
        public int TileHeight
        {
            get { return tileHeight; }
            set { tileHeight = value; }
        }

        /// <summary>
        /// Gets or sets the width of the image tiles in this tile matrix.
        /// </summary>
        public int TileWidth
        {
            get { return tileWidth; }
            set { tileWidth = value; }
        }

        /// <summary>
        /// Gets or sets the coordinate of the top-left X corner of this tile matrix.
        /// </summary>
        public double TopLeftCornerX
        {
            get { return topLeftCornerX; }
            set { topLeftCornerX = value; }
        }

        /// <summary>
        /// Gets or sets the coordinate of the top-left Y corner of this tile matrix.
        /// </summary>
        public double TopLeftCornerY
        {
            get { return topLeftCornerY; }
            set { topLeftCornerY = value; }
        }
    }
}
