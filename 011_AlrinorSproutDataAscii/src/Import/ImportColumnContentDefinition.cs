using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using NLog;

namespace Alrinor.Sprout.Data.Ascii.Import
{
    /// <summary>
    /// Contains the ascii column definition for import dialog. The columns can be mapped to a specific value type.
    /// </summary>
    public class ImportColumnContentDefinition
    {
        #region private fields

        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The Dictionary of columns and their content type.
        /// </summary>
        private Dictionary<string, ColumnDefinitionItem> columnDefinitionItemDictionary = new Dictionary<string, ColumnDefinitionItem>();

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the dictionary of columns and the string representation of its import content.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public Dictionary<int, string> Items
        {
            // Builds a new dictionary keyed by column index on each read, so changing the result
            // does not change the stored definitions.
            get
            {
                var retValue = new Dictionary<int, string>();
                foreach (var column in columnDefinitionItemDictionary)
                {
                    // Columns still marked Invalid are unassigned and stay out of the result.
                    if (column.Value.Value == ColumnContentKind.Unused)
                        continue;

                    var index = AsciiImportModel.IndexFromColumnName(column.Key);
                    // One column name that does not map to an index makes the whole result empty
                    // rather than partial, so callers never see a mapping with gaps.
                    if (index == -1)
                    {
                        Log.Error(Properties.Resources.ImportColumnContentDefinition_GetAsciiType_Invalid_column_detected___FORMAT_IS_FIXED_TO_SINGLE_CHARACTER, column.Key);
                        retValue.Clear();
                        return retValue;
                    }
                    retValue[index] = column.Value.Value.ToString();
                }
                return retValue;
            }

            set
            {
                // Replaces all stored items and turns each index back into a column name, so items
                // that were set before are dropped.
                columnDefinitionItemDictionary = value.ToDictionary(v => AsciiImportModel.ColumnName(v.Key), v => new ColumnDefinitionItem(v.Value));
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            columnDefinitionItemDictionary.Clear();
        }

        /// <summary>
        /// Gets the ascii item of the column, creating it if it does not exist.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>ColumnDefinitionItem.</returns>
        public ColumnDefinitionItem GetAsciiItem(string index)
        {
            // A null name returns a new Invalid item that is not stored, so changes made to it are
            // lost.
            if (index == null)
                return new ColumnDefinitionItem(ColumnContentKind.Unused);

            // Reading an unknown column stores a new Invalid item, so this getter can grow the
            // dictionary.
            if (!columnDefinitionItemDictionary.ContainsKey(index))
                columnDefinitionItemDictionary[index] = new ColumnDefinitionItem(ColumnContentKind.Unused);
            return columnDefinitionItemDictionary[index];
        }

        /// <summary>
        /// Gets the type of the ascii.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public ColumnContentKind GetAsciiType(int index)
        {
            var name = AsciiImportModel.ColumnName(index);
            // Unknown columns count as Invalid and, unlike GetAsciiItem, are not added.
            return !columnDefinitionItemDictionary.ContainsKey(name) ? ColumnContentKind.Unused : columnDefinitionItemDictionary[name].Value;
        }

        /// <summary>
        /// Sets the ascii item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void SetAsciiItem(string index, ColumnDefinitionItem item)
        {
            if (string.IsNullOrEmpty(index))
                return;

            // A null item removes the column; the disabled flag goes only on the item being
            // removed.
            if (item == null)
            {
                GetAsciiItem(index).IsEnabled = false;
                if (columnDefinitionItemDictionary.ContainsKey(index))
                    columnDefinitionItemDictionary.Remove(index);
                return;
            }

            // Enables whatever item is stored now, then swaps in the new item, so the old item is
            // left enabled.
            GetAsciiItem(index).IsEnabled = true;
            columnDefinitionItemDictionary[index] = item;

            // Only Invalid and the three coordinate kinds keep the new item enabled; every other
            // kind ends up disabled.
            if (item.Value == ColumnContentKind.Unused)
                return;
            if (item.Value == ColumnContentKind.X)
                return;
            if (item.Value == ColumnContentKind.Y)
                return;
            if (item.Value == ColumnContentKind.Z)
                return;

            item.IsEnabled = false;
        }

        /// <summary>
        /// Sets the ascii items.
        /// </summary>
        /// <param name="columnContentDefinition">The column content definition.</param>
        public void SetAsciiItems(ImportColumnContentDefinition columnContentDefinition)
        {
            var index = 0;
            // Loops over a snapshot of the source's column names, so columns need not be
            // contiguous from index zero.
            var names = columnContentDefinition.columnDefinitionItemDictionary.Keys.ToList();
            while (index < names.Count)
            {
                var name = names[index];
                SetAsciiItem(name, columnContentDefinition.columnDefinitionItemDictionary[name]);
                index++;
            }
        }

        public delegate bool ValidationHandler(HashSet<ColumnContentKind> items, ICoordinateReferenceSystem crs, out string errorString);

        /// <summary>
        /// Checks the validity of the column definition with the given validation handler.
        /// </summary>
        /// <param name="errorString">The error string.</param>
        /// <returns>True if sufficient column definition are available otherwise false</returns>
        public bool Validate(ValidationHandler validateAsciiTypes, ICoordinateReferenceSystem crs, out string errorString)
        {
            // A set drops duplicates, so two columns with the same kind reach the handler as a
            // single entry.
            var asciiTypes = new HashSet<ColumnContentKind>();
            foreach (var definitionItem in columnDefinitionItemDictionary.Values.Where(value => value.Value != ColumnContentKind.Unused))
                asciiTypes.Add(definitionItem.Value);
            return validateAsciiTypes(asciiTypes, crs, out errorString);
        }

        #endregion
    }
}
