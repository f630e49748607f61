namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The names of the EPSG database tables and key columns that <see cref="EpsgConnection"/> queries by name.
    /// </summary>
    internal static class Epsg
    {
        internal const string epsg_TableName_Ellipsoid = "[Ellipsoid]";

        internal const string epsg_Column_EllipsoidEllipsoidCode = "ELLIPSOID_CODE";

        internal const string epsg_TableName_NamingSystem = "[Naming System]";

        internal const string epsg_Column_NamingSystemCode = "NAMING_SYSTEM_CODE";

        internal const string epsg_TableName_PrimeMeridian = "[Prime Meridian]";

        internal const string epsg_Column_PrimeMeridianPrimeMeridianCode = "PRIME_MERIDIAN_CODE";

        internal const string epsg_TableName_Supersession = "[Supersession]";
    }
}
