namespace Alrinor.Sprout.Data.Ascii.Export
{
    /// <summary>
    /// How the geometry of an exported point is calculated.
    /// </summary>
    internal enum GeometryCalculationPointOptions
    {
        None
    }
}
