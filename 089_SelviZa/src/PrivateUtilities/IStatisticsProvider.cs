using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A source of statistics registered with StatisticsBroker.
    /// </summary>
    public interface IStatisticsProvider
    {
        string StatisticsCategory { get; }
        IEnumerable<IStatistics> Statistics { get; }
    }
}
