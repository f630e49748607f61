/*
 * Copies a ConnectionPosition's longitude, latitude and height into plain properties, with no unit
 * conversion applied.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ConnectionPointViewModel
    {
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// A null point throws NullReferenceException on the first read.
        /// </summary>
        public ConnectionPointViewModel(ConnectionPosition point)
        {
            Longitude = point.Lon;
            Latitude = point.Lat;
            Height = point.Height;
        }
    }
}
