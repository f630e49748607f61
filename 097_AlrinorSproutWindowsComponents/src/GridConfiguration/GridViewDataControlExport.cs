/*
 * Exports a Telerik grid to a text or CSV file the user picks, optionally keeping only the
 * selected rows, and rewrites cell values on the way out. The constructor subscribes
 * ElementExporting to the grid. Export then shows a save dialog, builds the export options, writes
 * the file and, in a project perspective, logs an audit entry. During the grid's export the
 * handler cancels unselected rows and replaces or trims cell text. Dispose removes the
 * subscription, so the expected order is construct, Export, then Dispose.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.Columns;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Utility.Caching;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    internal sealed class GridViewDataControlExport : IDisposable
    {
        #region Variables (5)
        /// <summary>
        /// May be null; it is read only after an export, to decide whether an audit entry is
        /// written.
        /// </summary>
        private readonly IDocumentContext documentContext;
        /// <summary>
        /// When false, every row is written and the row filter in ElementExporting returns at once.
        /// </summary>
        private readonly bool exportOnlySelection;

        private readonly GridViewDataControl gridViewDataControl;
        /// <summary>
        /// Computed once from the default number format and stripped from unit-aware cell text. For
        /// example, if the separator is ',', then "1,234.5" is exported as "1234.5".
        /// </summary>
        private readonly string groupSeparator;
        private bool disposed;
        #endregion

        #region Constructors (1)

        /// <summary>
        /// A null documentContext is accepted; only a null grid throws.
        /// </summary>
        internal GridViewDataControlExport(GridViewDataControl gridViewDataControl, bool exportOnlySelection, IDocumentContext documentContext)
        {
            if (gridViewDataControl == null)
            {
                throw new ArgumentNullException("gridViewDataControl");
            }

            this.gridViewDataControl = gridViewDataControl;
            this.exportOnlySelection = exportOnlySelection;
            this.documentContext = documentContext;

            this.groupSeparator = ((char)MathNumberFormat.Default.GroupSeparator).ToString();

            // When the item count equals the selected count (for example 10 of 10), the selection
            // filter is dropped, so the grid exports without any per-row selection checks.
            if (gridViewDataControl.Items != null)
            {
                // all items are selected --> exportOnlySelection=false
                if ((gridViewDataControl.SelectedItems != null) && (gridViewDataControl.Items.ItemCount == gridViewDataControl.SelectedItems.Count))
                {
                    this.exportOnlySelection = false;
                }
            }

            // The handler stays attached to the grid until Dispose runs, so any other export the
            // grid makes in the meantime is filtered and rewritten too.
            this.gridViewDataControl.ElementExporting += this.ElementExporting;
        }
        #endregion

        #region Methods (6)

        /// <summary>
        /// Releases the export handler.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed even though the class declares no finalizer.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exports the data control.
        /// </summary>
        public void Export()
        {
            var dialog = new SaveFileLocationPicker();
            dialog.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Properties.Resources.GridConfigurationComponent_SaveAs);
            dialog.DialogHeader = Properties.Resources.GridConfigurationComponent_SaveAs;
            ((FileSystemTreeCustomizer)dialog.FileSystemTreeCustomizer).SetProjectDirectoryAsStartup(@"E:\test");
            dialog.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.ExtensionFilter_CSV_Name, Properties.Resources.ExtensionFilter_CSV_Extension));
            dialog.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.ExtensionFilter_TXT_Name, Properties.Resources.ExtensionFilter_TXT_Extension));

            // The cached path from an earlier export is preselected only when a file exists at
            // that path.
            string targetDirectory = UserFileSystemCache.Default.Get(CachingKeys.ExportCurrentTargetDirectory) as string;
            if ((targetDirectory != null) && (File.Exists(targetDirectory)))
            {
                dialog.SelectedFile = targetDirectory;
            }

            FeedbackProvider.AttachFeedback(dialog);

            // ShowDialog returns a nullable bool, so both false and null skip the export.
            if (dialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                ExportResult result = null;
                Stream stream = null;
                try
                {
                    string fileExtension = Path.GetExtension(dialog.SelectedFile);
                    // Text is the default, and it switches to Csv only when the extension check
                    // below matches.
                    ExportFormat exportFormat = ExportFormat.Text;

                    GridViewExportOptions exportOptions = new GridViewExportOptions();
                    exportOptions.Format = exportFormat;
                    exportOptions.Encoding = Encoding.Unicode;
                    exportOptions.ShowColumnHeaders = true;
                    exportOptions.ShowColumnFooters = false;
                    exportOptions.ShowGroupFooters = false;

                    // The check asks whether the resource extension ends with the chosen file's
                    // extension. If the resource is ".csv", "data.csv" matches, but "DATA.CSV"
                    // does not, because EndsWith is case-sensitive; that file is written as text.
                    if ((!string.IsNullOrEmpty(fileExtension)) && Properties.Resources.ExtensionFilter_CSV_Extension.EndsWith(fileExtension))
                    {
                        exportFormat = ExportFormat.Csv;

                        GridViewCsvExportOptions textExportOptions = new GridViewCsvExportOptions();
                        textExportOptions.Format = exportFormat;
                        textExportOptions.Encoding = Encoding.Unicode;
                        textExportOptions.ShowColumnHeaders = true;
                        textExportOptions.ShowColumnFooters = false;
                        textExportOptions.ShowGroupFooters = false;
                        textExportOptions.UseSystemCultureSeparator = true;
                        exportOptions = textExportOptions;
                    }

                    // The result is created before the file is opened, so a failure while opening
                    // or writing is still recorded on it.
                    result = new ExportResult(Path.GetDirectoryName(dialog.SelectedFile), dialog.SelectedFile);
                    result.DataFormat = "DST";

                    // FileMode.Create truncates an existing file or creates a new one.
                    stream = File.Open(dialog.SelectedFile, FileMode.Create);

                    if (exportFormat == ExportFormat.Csv)
                    {
                        // leaveOpen is true so the stream outlives the writer. Disposing the
                        // writer flushes the "sep=" line before the grid appends its own output to
                        // the same stream.
                        using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode, 1024, true))
                        {
                            // A "sep=" first line tells spreadsheet programs such as Excel which
                            // delimiter the file uses, and here it matches the culture list
                            // separator that the CSV options use.
                            writer.WriteLine("sep=" + CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                        }
                    }

                    gridViewDataControl.Export(stream, exportOptions);
                }
                catch (Exception ex)
                {
                    // The failure is shown to the user and not rethrown, so Export returns
                    // normally after an error.
                    if (result != null)
                    {
                        result.Exception = ex;
                    }

                    TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, ex.Message, dialog.SelectedFile));
                }
                finally
                {
                    if (stream != null)
                    {
                        // The stream is closed on both the success and the failure path.
                        stream.Dispose();
                    }
                }

                // An audit entry is written only in a project perspective, after a successful
                // export, and only if the file actually exists on disk afterwards.
                if ((documentContext?.Perspective is ProjectPerspective) && (result != null) && (result.Exception == null))
                {
                    result.HasDataExported = File.Exists(dialog.SelectedFile);
                    if (result.HasDataExported)
                    {
                        ExportResult.CreateAuditLogEntry(DataContextFactory.FromCatalog(documentContext.Catalog), result);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a trailing bracketed time. For "Station A (12:30)", the text "12:30" parses as a
        /// DateTime, so "Station A" is returned. If the bracketed part does not parse, the value is
        /// returned unchanged.
        /// </summary>
        private static string TrimDateTime(object value)
        {
            // Is used to trim the date and day from a date time combination string.
            if (string.IsNullOrEmpty((string)value))
            {
                return (string)value;
            }

            int indexOfBracket = ((string)value).IndexOf('(');
            // Requiring an index above zero keeps a value that starts with "(" intact.
            if (indexOfBracket > 0)
            {
                string time = ((string)value).Substring(indexOfBracket + 1).Trim(' ', ')');
                DateTime dateTime;
                if (DateTime.TryParse(time, out dateTime))
                {
                    return ((string)value).Substring(0, indexOfBracket).TrimEnd();
                }
            }

            return (string)value;
        }

        /// <summary>
        /// Cuts everything from the first "°" onward, for example "45° N" becomes "45". Otherwise
        /// it keeps only the text after the last apostrophe, for example "10' East" becomes "East".
        /// Every path then goes through TrimDateTime.
        /// </summary>
        private static string TrimDirectionalIndicators(object value)
        {
            // Is used to trim the directional indicator from the bearing/latitude/longitude.
            if (string.IsNullOrEmpty((string)value))
            {
                return (string)value;
            }

            int index = ((string)value).IndexOf("°", StringComparison.InvariantCulture);
            if (index > 0)
            {
                return TrimDateTime(((string)value).Substring(0, index).TrimEnd());
            }

            index = ((string)value).LastIndexOf("'", StringComparison.InvariantCulture);
            if (index > 0)
            {
                return TrimDateTime(((string)value).Substring(index + 1).TrimStart());
            }

            return TrimDateTime(value);
        }

        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless, so the handler is removed only once.
            if (!disposed)
            {
                this.gridViewDataControl.ElementExporting -= this.ElementExporting;
                this.disposed = true;
            }
        }

        /// <summary>
        /// Called by the grid for each exported element. Row elements are filtered by selection,
        /// cell elements are rewritten, and all other elements pass through untouched.
        /// </summary>
        private void ElementExporting(object sender, GridViewElementExportingEventArgs e)
        {
            if (e.Element == ExportElement.Row)
            {
                if (!exportOnlySelection)
                {
                    return;
                }

                // Selection is read from the row container when one is present. Otherwise it comes
                // from a NodeViewModel row value, and rows with neither kind are exported.
                RadRowItem radRowItem = e.Context as RadRowItem;
                if (radRowItem != null)
                {
                    e.Cancel = !radRowItem.IsSelected;
                    return;
                }

                NodeViewModel nodeViewModel = e.Value as NodeViewModel;
                if (nodeViewModel != null)
                {
                    if (!nodeViewModel.IsSelected)
                    {
                        e.Cancel = true;
                    }
                }

                return;
            }

            if (e.Element != ExportElement.Cell)
            {
                return;
            }

            // A null cell becomes the Dash resource, so empty cells are not exported as blanks.
            if (e.Value == null)
            {
                e.Value = Properties.Resources.Dash;
                return;
            }

            // The checks run in sequence and the first match decides the value, so moving a branch
            // can change which rule a column gets.
            object context = e.Context;
            if (context is ImageColumn)
            {
                e.Value = string.Empty;
                return;
            }

            ImageTextColumn imageTextColumn = context as ImageTextColumn;
            if (imageTextColumn != null)
            {
                // A column without a data binding exports as empty, because it only shows an
                // image.
                if (imageTextColumn.DataMemberBinding == null)
                {
                    e.Value = string.Empty;
                }
                else if (e.Value is string)
                {
                    e.Value = TrimDirectionalIndicators((string)e.Value);
                }

                return;
            }

            if (context is LabelColumn)
            {
                if (e.Value is string)
                {
                    e.Value = TrimDirectionalIndicators((string)e.Value);
                }

                return;
            }

            if (context is UnitAwareBaseColumn)
            {
                string formattedValue = e.Value as string;
                if (formattedValue == null)
                {
                    return;
                }

                // Latitude, longitude and angle text keeps its formatting. Other unit-aware values
                // lose their group separators.
                if ((context is LatitudeColumn) || (context is LongitudeColumn) || (context is AngleColumn))
                {
                    return;
                }

                e.Value = formattedValue.Replace(groupSeparator, string.Empty);
                return;
            }

            // Values from converter-based columns are exported exactly as the grid formatted them.
            if (context is ConverterBaseColumn)
            {
                return;
            }

            if (context is GridViewImageColumn)
            {
                e.Value = string.Empty;
                return;
            }

            // Cells not handled by a column type are treated by the type of their value instead.
            object cellValue = e.Value;
            IBaseViewModel baseViewModel = cellValue as IBaseViewModel;
            if (baseViewModel != null)
            {
                if (!string.IsNullOrEmpty(baseViewModel.Name))
                {
                    e.Value = TrimDirectionalIndicators(baseViewModel.Name);
                }

                return;
            }

            // This branch is reached only when the value is not an IBaseViewModel.
            if (cellValue is NodeViewModel)
            {
                e.Value = string.Empty;
                return;
            }

            // Each non-null item with a name contributes its trimmed name followed by ';', so "A"
            // and "B" export as "A;B;". Values of any other type are left unchanged.
            IEnumerable<IBaseViewModel> measurementViewModels = cellValue as IEnumerable<IBaseViewModel>;
            if (measurementViewModels != null)
            {
                StringBuilder measurements = new StringBuilder();
                var viewModels = from item in measurementViewModels where (item != null) && !string.IsNullOrEmpty(item.Name) select item;
                foreach (var vm in viewModels)
                {
                    measurements.Append(TrimDirectionalIndicators(vm.Name) + ";");
                }

                e.Value = measurements.ToString();
            }
        }
        #endregion
    }
}
