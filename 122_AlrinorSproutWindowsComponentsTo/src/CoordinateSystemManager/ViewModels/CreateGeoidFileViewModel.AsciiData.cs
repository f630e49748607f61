#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    ///   ViewModel representing creation of a geoid file.
    /// </summary>
    public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider
        , IColumnDefinitionProvider
    {
        #region Methods

        private void ReloadColumnDefinitionItems()
        {
            columnDefinitionItems.Clear();
            columnDefinitionItems.AddRange(GetValidColumnDefinitions());
            RemoveNotAvailableColumnSelection();
            UpdateDefinitionItemsIsEnabled();
        }

        private void ReadValues()
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using (var client = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Detects a byte order mark and falls back to UTF-8 when there is none.
                using (var tr = new StreamReader(client, Encoding.UTF8, true, 128))
                {
                    while (!tr.EndOfStream)
                    {
                        Values.Add(tr.ReadLine());
                    }
                }
            }
        }

        private void LoadAsciiData()
        {
            const int MaxRows = 100;

            if (Values.Count == 0)
            {
                return;
            }

            DataView = null; // must be reset, in order to avoid bindings breaking due to column reset

            var delimiters = columnDelimiter.ToCharArray();

            var dt = new DataTable();
            dt.Columns.Add("Index", typeof(int));

            var rows = new List<DataRow>(MaxRows);

            // read a fixed amount of lines to be able to detect the data (we need to define a max value because
            // some csvs have billions of lines!)
            var rowCount = System.Math.Min(MaxRows, Values.Count);

            for (var rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                // read a data row
                var tokens = Values[rowIndex].Split(delimiters);

                // With treatAsOne, runs of delimiters count as one, so blank tokens are dropped
                // and the remaining values shift left into lower column numbers.
                if (treatAsOne)
                {
                    //filter out empty sections
                    tokens = tokens.Where((input) =>
                        string.IsNullOrWhiteSpace(input) == false)
                        //removes empty strings
                        .ToArray();
                }


                var row = dt.NewRow();
                // columnname = Column + index
                // Column-string is used for linkage to AsciiTemplateEditor view
                row["Index"] = rowIndex + 1;

                for (var columnIndex = 0; columnIndex < tokens.Length; columnIndex++)
                {
                    var columnName = string.Format(CultureInfo.InvariantCulture,
                        "Column{0}", columnIndex);

                    // Columns are created on demand, so the table ends up as wide as the longest
                    // previewed line; shorter rows leave the extra cells null.
                    if (!dt.Columns.Contains(columnName))
                    {
                        // every Column must have been added with column contentkind by user
                        // undefined is intepreted as empty value
                        dt.Columns.Add(columnName, typeof(string)).Caption = EnumTranslationProvider
                            .GetTranslation(ColumnContentKind.Undefined);
                    }

                    // write value for every data row in corresponding column
                    row[columnName] = tokens[columnIndex];
                }
                // add newly filled row to row list
                rows.Add(row);
            }

            // Rows are added only after every column exists, because an earlier row created by
            // NewRow lacks columns added later.
            foreach (var row in rows)
            {
                dt.Rows.Add(row);
            }

            // Marks the preview rows as unchanged so the view starts with no pending edits.
            dt.AcceptChanges();

            DataView = dt.DefaultView;

            // Re-applies the current start row against the new rows; the handler takes a one-based
            // value, so index 0 is passed as 1.
            OnStartRowChanged(startRowIndex + 1);

            // Column definitions are reloaded after the table is rebuilt so that choices for
            // columns that no longer exist are removed.
            ReloadColumnDefinitionItems();

            Refresh();
        }

        #endregion
    }
}
