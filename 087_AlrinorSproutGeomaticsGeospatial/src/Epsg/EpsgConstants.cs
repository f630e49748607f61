namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// The SQL texts <see cref="EpsgConnection"/> reads the EPSG database with. A record's code goes in as a
    /// parameter; only table and column names are formatted into the text.
    /// </summary>
    internal static class EpsgConstants
    {
        /// <summary>Selects the records of table {0} whose column {1} equals the parameter {2}.</summary>
        internal const string SelectSpecificRecord = "SELECT * FROM {0} WHERE {1} = {2}";

        /// <summary>Selects all coordinate axis names.</summary>
        internal const string SelectAllCoordinateAxisNameFields = "SELECT * FROM [Coordinate Axis Name]";

        /// <summary>Selects all coordinate reference systems.</summary>
        internal const string SelectAllCoordinateReferenceSystemFields = "SELECT * FROM [Coordinate Reference System]";

        /// <summary>Selects all coordinate systems.</summary>
        internal const string SelectAllCoordinateSystemFields = "SELECT * FROM [Coordinate System]";
    }
}
