using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  /// <summary>
  /// The main constructors of the export dialog, as <see cref="ImportExportManager"/> calls them:
  /// the project's data context, the references to export (all when none are given) and the
  /// dialog options.
  /// </summary>
  public sealed partial class ExportViewModel
  {
    internal ExportViewModel(DataContext dataContext, ICollection<IObjectReference> references, bool hideNonGenericServices)
      : this(dataContext, references, new DataDialogOptions { HideNonGenericServices = hideNonGenericServices, CreateExportAuditLogEntry = true })
    {
    }

    internal ExportViewModel(DataContext dataContext, ICollection<IObjectReference> references, DataDialogOptions dataDialogOptions)
      : base(GetCustomizer(dataDialogOptions != null && dataDialogOptions.HideNonGenericServices))
    {
      if (dataContext == null)
      {
        throw new ArgumentNullException(nameof(dataContext));
      }

      if (dataDialogOptions == null)
      {
        throw new ArgumentNullException(nameof(dataDialogOptions));
      }

      context = dataContext;

      // Only the given references are exported; without any, the whole project is.
      if (references != null && references.Count > 0)
      {
        var selected = new HashSet<IObjectReference>(references);
        context.ObjectReferenceFilter = selected.Contains;
      }

      writeExportAuditLogEntry = dataDialogOptions.CreateExportAuditLogEntry;

      // The dialog's own exporters when it names data connectors, else all registered exporters.
      var dataConnectors = dataDialogOptions.DataConnectors;
      exporter = new Lazy<IList<ExporterViewModel>>(() =>
        (dataConnectors != null ? dataConnectors.OfType<IDataExport>() : ExporterDictionary.Instance.Exports)
          .Select(e => new ExporterViewModel(e))
          .ToList());

      currentDc = new CurrentDirectoryController(null, this);
      generalExportOptions = new GeneralExportOptionsViewModel();
      exportOptionDictionary = new ResourceDictionary();
      fileName = dataDialogOptions.DefaultFileName;
      DisplayName = dataDialogOptions.WindowHeader ?? Resources.ExportViewModel_DialogHeader_Select_destination_for_export;

      if (!string.IsNullOrEmpty(dataDialogOptions.InitialDirectory))
      {
        SelectedPath = dataDialogOptions.InitialDirectory;
      }
    }
  }
}
