/*
 * Small request bodies for saving a user's last map position and zoom, the chosen basemap style,
 * and the default coordinate systems for computation and transformation.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class SaveLastMapPositionViewModel
    {
        public double Lat { get; set; }

        public double Lon { get; set; }

        public double Zoom { get; set; }
    }

    public class SaveBasemapToUserProfileViewModel
    {
        public BasemapStyle BasemapStyle { get; set; }
    }

    public class SaveDefaultCoordinateSystemViewModel
    {
        public int? ForComputation { get; set; }

        public int? ForTransformation { get; set; }
    }
}
