/*
 * Reads monthly KPI rows within a month range and splits them into four per-month dictionaries:
 * churn, retention and the two subscriber counts. Periods are stored as "yyyyMM" strings, so the
 * bounds are formatted the same way, compared as text, then parsed back into dates.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Core.Model;
    using Core.Repositories;
    using Core.Services;

    internal sealed class EFKPIRepository : EFBaseRepository, IKPIRepository
    {
        private const string PeriodFormat = "yyyyMM";

        public EFKPIRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {

        }

        KpiCollection IKPIRepository.GetKpis(DateTime startDate, DateTime endDate)
        {
            // Only year and month survive formatting, so the day is ignored and the start and end
            // months are both included in full.
            string startDateString = startDate.ToString(PeriodFormat);
            string endDateString = endDate.ToString(PeriodFormat);

            using (var dbContext = this.OpenContext())
            {
                // Fixed-width "yyyyMM" strings sort in the same order as the months they name, so
                // the text comparison gives an inclusive chronological range; ToArray loads the
                // rows before the context is disposed.
                var kPiMonthlyList = dbContext.KPIMonthly
                        .Where(k => string.Compare(k.Period, startDateString) >= 0
                                    && string.Compare(k.Period, endDateString) <= 0)
                        .ToArray();

                var converted = kPiMonthlyList
                    .Select(x =>
                    {
                        // A parsed period is the first day of its month; rows whose text fails to
                        // parse become null and are filtered out below.
                        bool parsed = DateTime.TryParseExact(x.Period, PeriodFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var period);

                        return parsed ? new
                        {
                            Period = period,
                            x.ChurnRate,
                            x.RetentionRate,
                            x.NoOfSubscribers,
                            x.NoOfSubscribersP
                        } : null;
                    })
                    .Where(x => x != null)
                    .ToArray();

                // ToDictionary rejects duplicate keys, so each month may appear at most once among
                // the loaded rows.
                return new KpiCollection
                {
                    ChurnRate = converted.ToDictionary(x => x.Period, x => x.ChurnRate),
                    RetentionRate = converted.ToDictionary(x => x.Period, x => x.RetentionRate),
                    NewSubscriptionsA = converted.ToDictionary(x => x.Period, x => x.NoOfSubscribers),
                    NewSubscriptionsP = converted.ToDictionary(x => x.Period, x => x.NoOfSubscribersP)
                };
            }
        }
    }
}
