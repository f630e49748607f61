namespace Alrinor.Sprout.Data.SkiAscii
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;

    internal static class PointRoleCategoryExtensions
    {
        /// <summary>
        /// Gets every point role that belongs to one of the given categories.
        /// </summary>
        internal static HashSet<PointRole> PointRoles(this IEnumerable<PointRoleCategory> categories)
        {
            var selected = new HashSet<PointRoleCategory>(categories);
            PointRoleCategory category;
            return new HashSet<PointRole>(Enum.GetValues(typeof(PointRole)).Cast<PointRole>().Where(role => TryGetCategory(role, out category) && selected.Contains(category)));
        }

        /// <summary>
        /// Gets the category of a point role; false for the roles that belong to none.
        /// </summary>
        internal static bool TryGetCategory(PointRole role, out PointRoleCategory category)
        {
            try
            {
                category = role.Category();
                return true;
            }
            catch (NotImplementedException)
            {
                category = PointRoleCategory.Others;
                return false;
            }
        }
    }
}
