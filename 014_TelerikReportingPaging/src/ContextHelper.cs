/*
 * Reads a typed value from a non-generic dictionary. It returns the default when the dictionary is
 * null, the key is missing, or the stored value is not a T, a stored null included.
 */
using System;
using System.Collections;
using System.Linq;

namespace Telerik.Reporting.Paging
{
    class ContextHelper
    {
        public static T GetValue<T>(IDictionary dict, string key, T defaultValue)
        {
            if (dict != null)
            {
                if (dict.Contains(key) && dict[key] is T)
                {
                    return (T)dict[key];
                }
            }
            return defaultValue;
        }
    }
}
