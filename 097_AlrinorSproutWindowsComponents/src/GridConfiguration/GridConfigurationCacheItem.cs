using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    /// <summary>
    /// Defines the persisted configuration of a grid in the GUI instance
    /// </summary>
    internal class GridConfigurationCacheItem
    {
        #region Construction

        /// <summary>
        /// Create an empty grid configuration cache item
        /// </summary>
        public GridConfigurationCacheItem()
        {
        }

        /// <summary>
        /// Creates a grid configuration cache item
        /// </summary>
        /// <param name="columnSettings">The list of settings for the grid columns</param>
        /// <param name="sortColumn">The name of the column the grid is sorted by</param>
        /// <param name="sortDirection">The direction the grid is sorted by</param>
        public GridConfigurationCacheItem(List<GridColumnSetting> columnSettings, string sortColumn, int sortDirection)
        {
            // The list is stored as given, not copied, so later changes by the caller show up
            // here; a null list stays null.
            ColumnSettings = columnSettings;
            // Not checked against the column settings, so it may name a column that is absent or
            // be null.
            SortColumn = sortColumn;
            // Kept as a plain int with no range check; whatever value is passed is stored
            // unchanged.
            SortDirection = sortDirection;
        }
        #endregion Construction

        /// <summary>
        /// The list of settings for the grid columns
        /// </summary>
        public List<GridColumnSetting> ColumnSettings { get; set; }

        /// <summary>
        /// The name of the column the grid is sorted by
        /// </summary>
        public string SortColumn { get; set; }

        /// <summary>
        /// The direction the grid is sorted by
        /// </summary>
        public int SortDirection { get; set; }
    }
}
