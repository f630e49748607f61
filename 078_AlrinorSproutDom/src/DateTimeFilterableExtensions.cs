/*
 * Returns true when an item flagged for date-time filtering has a valid window and the metadata
 * provider's date-time falls outside it.
 */
using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    public static class DateTimeFilterableExtensions
    {
        public static bool Filter(this IDateTimeFilterable filterable, IMetadataProvider metadataProvider)
        {
            if (filterable != null && (filterable.DataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime)
            {
                // The window counts only if its start is above DateTime.MinValue and before its
                // end; otherwise the result is false.
                if (filterable.StartDateTime > DateTime.MinValue && filterable.StartDateTime < filterable.EndDateTime)
                {
                    var dateTime = metadataProvider.DateTime();
                    // Both bounds are inclusive, so a date-time equal to the start or end returns
                    // false.
                    if (dateTime < filterable.StartDateTime)
                    {
                        return true;
                    }

                    if (dateTime > filterable.EndDateTime)
                    {
                        return true;
                    }
                }
            }

            // Also reached for a null filterable or a missing DateTime flag.
            return false;
        }
    }
}
