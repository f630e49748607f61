namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Invalid is 0, the default. Valid types are 1 to 3.
    /// </summary>
    public enum SpiderCoordinateReferenceSystemType
    {
        /// <summary>
        /// Invalid coordinate reference system type
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// For Xpos Product Coordinate reference system
        /// </summary>
        Product = 1,

        /// <summary>
        /// For Xpos physical store area
        /// </summary>
        Physical = 2,

        /// <summary>
        /// For Xpos Custom Projection Coordinate reference system
        /// </summary>
        Custom = 3
    }
}
