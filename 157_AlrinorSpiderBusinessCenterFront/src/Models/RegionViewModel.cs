using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.Commons.Kml.Extentions;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Edit form for an existing region, with map settings from the base class.
    /// </summary>
    public class RegionEditViewModel : MapViewModelBase
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; set; }

        /// <summary>
        ///  Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        ///  Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the kml file to be uploaded.
        /// </summary>
        /// <value>The kml file.</value>
        public IFormFile KmlFile { get; set; }

        /// <summary>
        /// Gets or sets the region's polygon as string.
        /// </summary>
        /// <value>The polygon string.</value>
        public string PolygonString { get; set; }

        /// <summary>
        /// Gets or sets the type of the region.
        /// </summary>
        /// <value>The type of the region.</value>
        public RegionType RegionType { get; set; }

        /// <summary>
        /// Gets or sets the geography of the region in GeoJSON format.
        /// </summary>
        public string GeographyGeoJSON { get; set; }

        /// <summary>
        /// This constructor is used by the model binder when receiving a view model.
        /// </summary>
        public RegionEditViewModel()
        {
        }

        /// <summary>
        /// Constructor for region viewmodel with section Id.
        /// </summary>
        /// <param name="region">The region.</param>
        public RegionEditViewModel(Region region)
        {
            Id = region.Id;
            Name = region.Name;
            Description = region.Description;
            RegionType = region.RegionType;

            // A region without geometry leaves GeographyGeoJSON null.
            if (region.WcfGeography != null)
            {
                GeographyGeoJSON = GetGeoJsonFromWkbGeography(region.WcfGeography);
            }
        }

        /// <summary>
        /// Builds the region to save; the geometry is converted back from the posted GeoJSON.
        /// </summary>
        public Region ToRegion()
        {
            var region = new Region
            {
                Id = Id,
                Description = Description,
                Name = Name,
                RegionType = RegionType,
                WcfGeography = GeographyGeoJSON.ToByteArrayFromGeoJson()
            };

            return region;
        }
    }

    /// <summary>
    /// Create form for a new region; it has no RegionType, so ToRegion leaves that at its default.
    /// </summary>
    public class RegionCreateViewModel : MapViewModelBase
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; set; }

        /// <summary>
        ///  Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        ///  Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the kml file to be uploaded.
        /// </summary>
        /// <value>The kml file.</value>
        public IFormFile KmlFile { get; set; }

        /// <summary>
        /// Gets or sets the region's polygon as string.
        /// </summary>
        /// <value>The polygon string.</value>
        public string PolygonString { get; set; }

        /// <summary>
        /// Gets or sets the geography of the region in GeoJSON format.
        /// </summary>
        public string GeographyGeoJSON { get; set; }

        /// <summary>
        /// Builds a new region from the form, converting the GeoJSON to binary geometry.
        /// </summary>
        public Region ToRegion()
        {
            var region = new Region
            {
                Id = Id,
                Description = Description,
                Name = Name,
                WcfGeography = GeographyGeoJSON.ToByteArrayFromGeoJson()
            };

            return region;
        }
    }

    /// <summary>
    /// Read-only region detail; it has only the constructor taking a Region, so the model binder
    /// cannot create it.
    /// </summary>
    public class RegionDetailViewModel : MapViewModelBase
    {
        public int Id { get; set; }

        /// <summary>
        ///  Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        ///  Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the region's polygon as string.
        /// </summary>
        /// <value>The polygon string.</value>
        public string PolygonString { get; set; }

        /// <summary>
        /// Gets or sets the type of the region.
        /// </summary>
        /// <value>The type of the region.</value>
        public RegionType RegionType { get; set; }

        /// <summary>
        /// Gets or sets the geography of the region in GeoJSON format.
        /// </summary>
        public string GeographyGeoJSON { get; set; }

        public RegionDetailViewModel(Region region)
        {
            Id = region.Id;
            Name = region.Name;
            Description = region.Description;
            RegionType = region.RegionType;

            // A region without geometry leaves GeographyGeoJSON null.
            if (region.WcfGeography != null)
            {
                GeographyGeoJSON = GetGeoJsonFromWkbGeography(region.WcfGeography);
            }
        }
    }
}
