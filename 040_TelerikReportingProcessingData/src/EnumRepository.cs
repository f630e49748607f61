/*
 * Ranking options (top or bottom, by count or percentage) and sort directions.
 */
namespace Telerik.Reporting.Processing.Data
{
    enum RankType
    {
        TopN,
        BottomN,
        TopPercentage,
        BottomPercentage
    }

    enum OrderType
    {
        Ascending,
        Descending
    }
}
