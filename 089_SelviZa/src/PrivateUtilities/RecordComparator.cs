namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Compares the record at firstOffset in first with the record at secondOffset in second.
    /// </summary>
    public delegate CompareResult RecordComparator(byte[] first, int firstOffset, byte[] second, int secondOffset);
}
