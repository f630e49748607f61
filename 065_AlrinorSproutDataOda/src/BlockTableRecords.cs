namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Names of the drawing's predefined block table records.
    /// </summary>
    internal static class BlockTableRecords
    {
        public const string ModelSpace = "*Model_Space";
    }
}
