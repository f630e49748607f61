/*
 * Orders satellite identifiers by system category, with higher categories first, then by satellite
 * number in ascending order. It also offers a shared instance and a string key built from the same
 * two parts.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
    public sealed class GNSSSatelliteIdComparer : IComparer<GNSSSatelliteId>
    {
        [NonSerialized]
        private static readonly Lazy<GNSSSatelliteIdComparer> InstanceFactory = new Lazy<GNSSSatelliteIdComparer>(() => new GNSSSatelliteIdComparer());

        private static readonly int MaxCategory;

        public static GNSSSatelliteIdComparer Instance => InstanceFactory.Value;

        public static string GetSortableValue(GNSSSatelliteId gnssSatelliteId)
        {
            // The number is written as 255 minus itself, so satellite 10 contributes "245" after
            // the category and slash.
            return gnssSatelliteId.System.Category() + "/" + (255 - gnssSatelliteId.SatelliteNumber);
        }

        public int Compare(GNSSSatelliteId x, GNSSSatelliteId y)
        {
            // Comparing y to x, rather than x to y, reverses the order and puts higher categories
            // first.
            var categoriesComparison = y.System.Category().CompareTo(x.System.Category());
            if (categoriesComparison != 0)
            {
                return categoriesComparison;
            }
            var x1 = x.SatelliteNumber;
            return x1.CompareTo(y.SatelliteNumber);
        }
    }
}
