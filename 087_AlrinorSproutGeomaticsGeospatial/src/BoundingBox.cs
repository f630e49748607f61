namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The extent of a tile or area in the coordinates of one coordinate reference system.
    /// </summary>
    public class BoundingBox
    {
        /// <summary>Gets or sets the code of the coordinate reference system.</summary>
        public string CrsCode { get; set; }

        /// <summary>Gets or sets the smallest first coordinate.</summary>
        public double MinX { get; set; }

        /// <summary>Gets or sets the smallest second coordinate.</summary>
        public double MinY { get; set; }

        /// <summary>Gets or sets the largest first coordinate.</summary>
        public double MaxX { get; set; }

        /// <summary>Gets or sets the largest second coordinate.</summary>
        public double MaxY { get; set; }
    }
}
