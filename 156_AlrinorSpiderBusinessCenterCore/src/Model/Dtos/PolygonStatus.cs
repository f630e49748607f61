namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// The availability of geo polygons.
    /// Used in super admin's general setting
    /// </summary>
    public enum PolygonStatus : byte
    {
        /// <summary>
        /// Not available on XPOS webserver.
        /// </summary>
        NotAvailable = 0,

        /// <summary>
        /// Available on XPOS webserver.
        /// </summary>
        Available = 1
    }
}
