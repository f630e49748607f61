/*
 * Lazily casts each item of a non-generic sequence to T; a mismatched item throws only when
 * enumeration reaches it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data.DataModeling
{
    static class Enumerable
    {
        public static IEnumerable<T> Cast<T>(IEnumerable items)
        {
            foreach (var item in items)
            {
                yield return (T)item;
            }
        }
    }
}
