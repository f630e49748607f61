using Alrinor.Sprout.Geometry.Contracts;


namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// A geographic bounding box, based on a geodetic spatial reference.
    /// </summary>
    public sealed class GeographicBoundingBox
    {
        /// <summary>
        /// The default value for the geographic bounding box.
        /// </summary>
        public static readonly GeographicBoundingBox Default;

        /// <summary>
        /// Backing store for <see cref="EastBoundLongitude" />.
        /// </summary>
        private double eastBoundLongitude;

        /// <summary>
        /// Backing store for <see cref="NorthBoundLatitude" />.
        /// </summary>
        private double northBoundLatitude;

        /// <summary>
        /// Backing store for <see cref="SouthBoundLatitude" />.
        /// </summary>
        private double southBoundLatitude;

        /// <summary>
        /// Backing store for <see cref="WestBoundLongitude" />.
        /// </summary>
        private double westBoundLongitude;

        /// <summary>
        /// Gets or sets the custom coordinate reference system.
        /// </summary>
        public string CrsCode { get; set; }

        /// <summary>
        /// Gets or sets the east boundary of the box.
        /// The value must be in the range -180..180.
        /// </summary>
        public double EastBoundLongitude
        {
            get
            {
                return eastBoundLongitude;
            }

            set
            {
                // Only values above 180 are clamped; a value below -180 is stored unchanged, so
                // the setter guarantees an upper limit only.
                if (value > 180)
                {
                    eastBoundLongitude = 180;
                }
                else
                {
                    eastBoundLongitude = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the north boundary of the box.
        /// The value must be in the range -90..90.
        /// </summary>
        public double NorthBoundLatitude
        {
            get
            {
                return northBoundLatitude;
            }

            set
            {
                // Only values above 90 are clamped; a value below -90 passes through, so callers
                // must keep the lower end in range themselves.
                if (value > 90)
                {
                    northBoundLatitude = 90;
                }
                else
                {
                    northBoundLatitude = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the south boundary of the box.
        /// The value must be in the range -90..90.
        /// </summary>
        public double SouthBoundLatitude
        {
            get
            {
                return southBoundLatitude;
            }

            set
            {
                // Only values below -90 are clamped; a value above 90 is stored as given, so
                // nothing here keeps south below north.
                if (value < -90)
                {
                    southBoundLatitude = -90;
                }
                else
                {
                    southBoundLatitude = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the west boundary of the box.
        /// The value must be in the range -180..180.
        /// </summary>
        public double WestBoundLongitude
        {
            get
            {
                return westBoundLongitude;
            }

            set
            {
                // Only values below -180 are clamped; values above 180 are kept, and nothing
                // checks that west stays below east.
                if (value < -180)
                {
                    westBoundLongitude = -180;
                }
                else
                {
                    westBoundLongitude = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicBoundingBox"/> class.
        /// </summary>
        public GeographicBoundingBox()
        {
            // A new box covers the whole globe, so a caller that sets only some bounds keeps the
            // world extent on the other sides.
            EastBoundLongitude = 180;
            NorthBoundLatitude = 90;
            SouthBoundLatitude = -90;
            WestBoundLongitude = -180;
            CrsCode = Epsg4326SpatialReference.DefaultInstance.Name;
        }

        /// <summary>
        /// Initializes static members of the <see cref="GeographicBoundingBox"/> class.
        /// </summary>
        static GeographicBoundingBox()
        {
            // The initializer repeats what the constructor already sets; the shared Default is
            // mutable, so a change to it affects every user of Default.
            Default = new GeographicBoundingBox()
            {
                CrsCode = Epsg4326SpatialReference.DefaultInstance.Name,
                EastBoundLongitude = 180,
                NorthBoundLatitude = 90,
                SouthBoundLatitude = -90,
                WestBoundLongitude = -180
            };
        }
    }
}
