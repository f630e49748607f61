namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// One named statistic value.
    /// </summary>
    public interface IStatistics
    {
        string Tag { get; }
        string CurrentValue { get; }
    }
}
