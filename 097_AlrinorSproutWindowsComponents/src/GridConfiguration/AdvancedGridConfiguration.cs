/*
 * Lets the user rearrange and show or hide grid columns in a modal dialog, then writes the choices
 * back onto the caller's GridColumn objects. A single lazily created instance resolves the window
 * manager on first use. Each call copies the columns into GridColumnSetting objects and hands them
 * to a ConfigViewModel. Only when the dialog returns true are positions and visibility matched
 * back to the columns by key.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;

    #endregion

    /// <summary>
    /// AdvancedGridConfiguration class
    /// </summary>
    public sealed class AdvancedGridConfiguration
    {
        #region Static Fields

        /// <summary>
        /// Instance
        /// </summary>
        private static readonly Lazy<AdvancedGridConfiguration> InstanceField = new Lazy<AdvancedGridConfiguration>(() => new AdvancedGridConfiguration());

        #endregion

        #region Fields

        /// <summary>
        /// lazily resolved window manager used to show the dialog
        /// </summary>
        private readonly Lazy<ISproutWindowManager> windowManager;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Default constructor. Private to avoid instantiation.
        /// </summary>
        private AdvancedGridConfiguration()
        {
            // The exported IWindowManager must also implement ISproutWindowManager. The cast runs
            // on the first dialog call, not at construction, and throws InvalidCastException at
            // that point if it fails.
            this.windowManager = new Lazy<ISproutWindowManager>(() => (ISproutWindowManager)ServiceProvider.Current.GetExport<IWindowManager>().Value);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Instance.
        /// </summary>
        public static AdvancedGridConfiguration Instance
        {
            get
            {
                // Lazy<T> uses thread-safe initialization by default, so concurrent first reads
                // still create just one instance.
                return InstanceField.Value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the grid config.
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="columns">columns</param>
        /// <returns>true if changes have been made by user</returns>
        public bool? ShowGridConfig(Window parent, IList<GridColumn> columns)
        {
            // This overload passes allowZeroColumns as true, so its callers let the user hide
            // every column.
            return this.ShowGridConfig(parent, columns, true);
        }

        /// <summary>
        /// Shows the grid config.
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="columns">columns</param>
        /// <param name="allowZeroColumns">True if user can hide all columns</param>
        /// <returns>true if changes have been made by user</returns>
        public bool? ShowGridConfig(Window parent, IList<GridColumn> columns, bool allowZeroColumns)
        {
            // The dialog edits copies, so the caller's columns change only after a confirmed
            // result.
            var tempGridColumns = new List<GridColumnSetting>(columns.Count);
            tempGridColumns.AddRange(from c in columns
                                     select new GridColumnSetting()
                                                {
                                                    // Each setting takes the column's key, header, index
                                                    // and visibility, with automatic visibility turned
                                                    // off.
                                                    ColumnKey = c.Key,
                                                    Header = (string)c.Header,
                                                    Position = c.Index,
                                                    UseAutomaticVisibility = false,
                                                    Visible = c.IsVisible
                                                });
            // Column keys must be unique and non-null: ToDictionary throws ArgumentException on a
            // repeated key and ArgumentNullException on a null one.
            var positions = tempGridColumns.ToDictionary(c => c.ColumnKey, c => c.Position);
            var defReFilt = new HashSet<string>();
            // Null is passed as the second argument and an empty set as the third, and the width
            // column is hidden.
            var vm = new ConfigViewModel(tempGridColumns, null, defReFilt, positions) { ShowWidthColumn = false, AllowZeroColumns = allowZeroColumns };
            var result = this.windowManager.Value.ShowRadWindow(
                                vm,
                                new Dictionary<string, object>()
                                {
                                    ["MinWidth"] = 400,
                                    ["MinWidth"] = 600,
                                    ["MinHeight"] = 400,
                                    ["MinHeight"] = 600,
                                    ["WindowStartupLocation"] = WindowStartupLocation.CenterOwner,
                                    ["Window"] = parent
                                },
                                true);

            // A false or null result leaves every column untouched.
            if(result == true)
            {
                // Settings are indexed by key so each column can find its edited counterpart.
                var dict = vm.GridColumnSettings.ToDictionary(c => c.ColumnKey);
                for(int i = 0; i < columns.Count; i++)
                {
                    GridColumnSettingViewModel cvm;
                    // A column with no matching setting keeps its old index and visibility.
                    if(dict.TryGetValue(columns[i].Key, out cvm))
                    {
                        columns[i].Index = cvm.Position;
                        // Visible is compared with true, so a null value is applied as hidden.
                        columns[i].IsVisible = cvm.Visible == true;
                    }
                }
            }

            // The dialog result is returned unchanged, so callers can tell a confirmation from a
            // cancellation or a null result.
            return result;
        }

        #endregion
    }
}
