/*
 * Keeps a shapefile header's bounding box as the running union of record boxes, where NoDataValue
 * marks a side that is not yet set.
 */
namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    /// <summary>
    /// Widens a file header's X/Y bounds by a record's bounding box, skipping unset bounds.
    /// </summary>
    internal static class RecordBounds
    {
        public static void Widen(FileHeader fileHeader, Box box)
        {
            if (fileHeader == null)
                throw new System.ArgumentNullException(nameof(fileHeader));
            // A null box leaves the header unchanged.
            if (box == null)
                return;
            // Example: with the header's Xmin unset and box MinX 5, Xmin becomes 5. A later MinX 3
            // lowers it to 3, and a MinX 8 leaves it at 3.
            if (box.MinX != Record.NoDataValue && (fileHeader.BoundingBoxXmin == Record.NoDataValue || fileHeader.BoundingBoxXmin > box.MinX))
                fileHeader.BoundingBoxXmin = box.MinX;
            if (box.MinY != Record.NoDataValue && (fileHeader.BoundingBoxYmin == Record.NoDataValue || fileHeader.BoundingBoxYmin > box.MinY))
                fileHeader.BoundingBoxYmin = box.MinY;
            // The max sides mirror the min sides, growing only when the box reaches further out.
            if (box.MaxX != Record.NoDataValue && (fileHeader.BoundingBoxXmax == Record.NoDataValue || fileHeader.BoundingBoxXmax < box.MaxX))
                fileHeader.BoundingBoxXmax = box.MaxX;
            if (box.MaxY != Record.NoDataValue && (fileHeader.BoundingBoxYmax == Record.NoDataValue || fileHeader.BoundingBoxYmax < box.MaxY))
                fileHeader.BoundingBoxYmax = box.MaxY;
        }
    }
}
