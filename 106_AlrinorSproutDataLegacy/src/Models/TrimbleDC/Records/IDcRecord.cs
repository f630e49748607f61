/*
 * Record contract: a read-only type code plus a numeric record id that callers can set.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using System;

    internal interface IDcRecord
    {
        string TypeCode { get; }

        long RecordId { get; set; }
    }
}
