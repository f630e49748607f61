namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    /// <summary>
    /// Kind of a multipatch part, as stored in the record's part type array.
    /// </summary>
    internal enum PartType
    {
        TriangleStrip = 0,
        TriangleFan = 1,
        OuterRing = 2,
        InnerRing = 3,
        FirstRing = 4,
        Ring = 5
    }

    /// <summary>
    /// Winding of a polygon part, worked out from its signed area.
    /// </summary>
    internal enum PartOrientation
    {
        None,
        Clockwise,
        CounterClockwise,
        Collinear
    }
}
