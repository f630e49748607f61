using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel for Region
    /// </summary>
    public sealed class RegionVM
    {
        /// <summary>
        /// Gets or sets the region's ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the region
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the region
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the geometry of the region in GeoJson (https://geojson.org/)
        /// </summary>
        public object GeometryGeoJson { get; set; }

        /// <summary>
        /// Represents a point in a polygon
        /// </summary>
        public sealed class PointVM
        {
            /// <summary>
            /// Gets or sets the X position of the point
            /// </summary>
            [JsonProperty("X")]
            public double X { get; set; }

            /// <summary>
            /// Gets or sets the Y position of the point
            /// </summary>
            [JsonProperty("Y")]
            public double Y { get; set; }

            /// <summary>
            /// Gets or sets the order of the point
            /// </summary>
            [JsonProperty("Order")]
            public int Order { get; set; }
        }
    }
}
