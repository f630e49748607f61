/*
 * Builds a preview DataTable for an ASCII export template by reading records from an export
 * preview provider. Every scanned record can add columns from its field names, but only the first
 * records become rows. Each record's columns are added before its row is written, so every field
 * has a column by the time its value is assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Models
{
    /// <summary>
    /// Model that contains all logic for the Ascii tool functionality needed inside the basic window.
    /// </summary>
    public sealed class AsciiExportTemplateEditorModel
    {
        /// <summary>
        /// Created on first access to Instance, which runs the constructor and its service lookup
        /// once.
        /// </summary>
        private static readonly Lazy<AsciiExportTemplateEditorModel> InstanceField = new Lazy<AsciiExportTemplateEditorModel>(() => new AsciiExportTemplateEditorModel());
        private readonly IAsciiDataProviderFactory asciiDataProviderFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiExportTemplateEditorModel"/> class.
        /// </summary>
        public AsciiExportTemplateEditorModel()
        {
            this.asciiDataProviderFactory = ServiceProvider.Current.GetExport<IAsciiDataProviderFactory>().Value;
        }

        public static AsciiExportTemplateEditorModel Instance
        {
            get { return InstanceField.Value; }
        }

        public DataTable GetDataTable(DataContext context, IAsciiExportTemplate template, int maxRows)
        {
            var dataTable = new DataTable();
            var columns = new HashSet<string>();

            var rowCount = 0;
            // Scans up to 100 times maxRows records so that fields appearing in later records
            // still get columns; with maxRows 2, up to 200 records are read and 2 rows kept.
            foreach (var exportData in this.asciiDataProviderFactory.ExportPreview(context, template).Take(100 * maxRows))
            {
                TryAddColumn(dataTable, columns, exportData);
                // The post-increment compares the old count, so with maxRows 2 the records counted
                // 0 and 1 become rows and later ones are skipped.
                if (rowCount++ >= maxRows)
                    continue;
                AddRow(dataTable, exportData);
            }
            return dataTable;
        }

        private static void AddRow(object table, object exportData)
        {
            var row = ((DataTable)table).NewRow();
            UpdateRow(row, exportData);
            ((DataTable)table).Rows.Add(row);
        }

        private static bool TryAddColumn(object table, HashSet<string> columns, object exportData)
        {
            var columnsChanged = false;
            foreach (var field in ((IAsciiExportData)exportData).Fields.Keys)
            {
                var columnName = field.ToString();
                // HashSet.Add returns false for a name already seen, so each column is added once.
                if (columns.Add(columnName))
                {
                    columnsChanged = true;
                    ((DataTable)table).Columns.Add(columnName);
                }
            }
            return columnsChanged;
        }

        private static void UpdateRow(object row, object exportData)
        {
            // Values are written by column name, which works because the caller has already added
            // a column for each of this record's fields.
            foreach (var field in ((IAsciiExportData)exportData).Fields)
            {
                ((DataRow)row)[field.Key.ToString()] = field.Value;
            }
        }
    }
}
