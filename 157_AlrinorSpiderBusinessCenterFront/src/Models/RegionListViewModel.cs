using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Row of the region list.
    /// </summary>
    public class RegionListViewModel
    {
        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        public int SNo { get; set; }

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
        /// Gets or sets the type of the region.
        /// </summary>
        /// <value>The type of the region.</value>
        public RegionType RegionType { get; set; }

        /// <summary>
        /// Not set by the constructor taking a Region; it keeps its default unless assigned.
        /// </summary>
        public PolygonStatus PolygonStatus { get; set; }

        public RegionListViewModel()
        {
        }

        /// <summary>
        /// Copies only id, name and description; RegionType and PolygonStatus stay at their
        /// defaults.
        /// </summary>
        public RegionListViewModel(Region region)
        {
            Id = region.Id;
            Name = region.Name;
            Description = region.Description;
        }
    }
}
