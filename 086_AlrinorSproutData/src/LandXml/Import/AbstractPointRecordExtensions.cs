using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// The records (technical points) that an import adds to an abstract point.
    /// </summary>
    internal static class AbstractPointRecordExtensions
    {
        /// <summary>
        /// A new technical point of <paramref name="abstractPoint"/> with the position, role and time read from the file.
        /// </summary>
        public static TechnicalPoint AddRecord(this AbstractPoint abstractPoint, Position position, PointRole pointRole, DateTime dateTime, IDataSource dataSource, AveragingUsage averagingUsage)
        {
            return new TechnicalPoint
            {
                AbstractPoint = abstractPoint,
                Position = position,
                PointRole = pointRole,
                DateTime = dateTime,
                DataSource = dataSource,
                AveragingUsage = averagingUsage,
            };
        }
    }
}
