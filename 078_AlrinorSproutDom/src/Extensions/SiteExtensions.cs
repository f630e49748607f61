using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Dom.Extensions
{
    /// <summary>
    /// Site extensions.
    /// </summary>
    public static partial class SiteExtensions
    {
        /// <summary>
        /// Returns true to indicate that the site can be used in a GNSS related area
        /// </summary>
        /// <param name="site">The site to examine.</param>
        public static bool IsGNSSPlanningSite(this ISite site)
        {
            // Only a site whose Purpose exactly equals PlanningPurpose counts; the comparison is
            // ordinal and case-sensitive, and a null site gives false.
            return site is ISite && string.Equals(site.Purpose, SiteExtensions.PlanningPurpose);
        }
    }
}
