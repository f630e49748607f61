using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with custom menu.
    /// </summary>
    public interface ICustomMenuRepository
    {
        /// <summary>
        /// Gets custom menu by identifier from database.
        /// </summary>
        /// <param name="menuId">Menu identifier.</param>
        /// <returns>Menu <see cref="CustomMenuInfo"/>.</returns>
        CustomMenuInfo GetCustomMenuById(int menuId);

        /// <summary>
        /// Gets all custom menus.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryLimitations"/>.</param>
        /// <returns>Menus <see cref="CustomMenus"/>.</returns>
        CustomMenus GetAllCustomMenus(QueryDetails queryDetails);

        /// <summary>
        /// Deletes custom menu identified by specified menu id.
        /// </summary>
        /// <param name="menuId">Custom menu id.</param>
        void DeleteCustomMenu(int menuId);

        /// <summary>
        /// Adds or updates the specified custom menu.
        /// </summary>
        /// <param name="model">Custom menu to add or update.</param>
        /// <returns>Custom menu id.</returns>
        int SaveCustomMenu(CustomMenu model);

        /// <summary>
        /// Moves the menu to new location
        /// </summary>
        /// <param name="menuId">Menu identifier.</param>
        /// <param name="isBelowTarget">if set to <c>true</c> [is below target].</param>
        /// <returns>Whether successful or not</returns>
        bool MoveCustomMenu(int menuId, bool isBelowTarget);

        /// <summary>
        /// Checks if custom menu with specified label exists in the database
        /// </summary>
        /// <param name="menuId">Id of custom menu.</param>
        /// <param name="label">Label of custom menu.</param>
        /// <returns>Whether exists or not</returns>
        bool DoesCustomMenuExists(int? menuId, string label);
    }
}
