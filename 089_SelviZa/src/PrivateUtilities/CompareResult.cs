namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Order of two records; MergeSorter reads the value by its sign.
    /// </summary>
    public enum CompareResult
    {
        FirstLess = -1,
        Equal = 0,
        SecondLess = 1
    }
}
