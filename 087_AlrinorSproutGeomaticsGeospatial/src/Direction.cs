namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The direction of a conversion between a source and a target spatial reference.
    /// </summary>
    public enum Direction
    {
        /// <summary>From source to target.</summary>
        Forward,

        /// <summary>From target to source.</summary>
        Backward
    }
}
