using System;
using System.Net;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    public sealed partial class WmsTileSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmsTileSource"/> class: the tiles of the server's layer in the
        /// given coordinate reference system.
        /// </summary>
        /// <param name="wmsServer">The (initialized) web map server.</param>
        /// <param name="crsCode">The code of the coordinate reference system of the tiles, e.g. EPSG:4326.</param>
        /// <param name="credentials">The credentials for the tile requests, or null.</param>
        public WmsTileSource(Wms.WmsServer wmsServer, string crsCode, ICredentials credentials)
            : base(credentials)
        {
            this.wmsServer = wmsServer ?? throw new ArgumentNullException(nameof(wmsServer));
            this.crsCode = crsCode;
            this.Name = wmsServer.Name + " " + crsCode;
            this.SpatialReference = SpatialReferenceFactory.GetSpatialReference(crsCode, wmsServer.InvertAxisOrientation);
        }
    }
}
