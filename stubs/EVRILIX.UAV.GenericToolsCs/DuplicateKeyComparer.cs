// Stand-in for the maker's comparer helper (EVRILIX UAV helper library, not in the repo).
using System;
using System.Collections.Generic;

namespace EVRILIX.UAV.GenericHelpers
{
    /// <summary>Orders keys like Comparer&lt;T&gt;.Default but never reports two keys equal, so a SortedList keeps duplicates.</summary>
    public class DuplicateKeyComparer<TKey> : IComparer<TKey> where TKey : IComparable
    {
        public int Compare(TKey x, TKey y)
        {
            int result = x.CompareTo(y);
            return result == 0 ? 1 : result;
        }
    }
}
