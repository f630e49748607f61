namespace Alrinor.Sprout.Data.Ascii.Export
{
    /// <summary>
    /// How the template selects the points it exports: each point in the roles it lists, or every point of the map.
    /// </summary>
    internal enum ProjectMode
    {
        Point,
        Map
    }
}
