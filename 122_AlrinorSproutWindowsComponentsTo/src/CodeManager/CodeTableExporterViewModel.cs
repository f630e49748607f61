/*
 * Pairs a fixed exporter name and display name with the export callback given at construction, so
 * a view can list the exporter and start it. Export runs that callback, and none of the values can
 * change afterwards.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager {
  using System;
  using Caliburn.Micro;

  public class CodeTableExporterViewModel : PropertyChangedBase {
    private readonly Action _exportAction;
    private readonly string _importerName;
    private readonly string _displayName;

    public CodeTableExporterViewModel(string importerName, string exporterDisplayName, Action exportAction) {
      _importerName = importerName;
      _displayName = exporterDisplayName;
      _exportAction = exportAction;
    }

    public string ExporterDisplayName {
      get { return _displayName; }
    }

    public string ExporterName {
      get { return _importerName; }
    }

    /// <summary>
    /// Runs the stored delegate directly, so a null action passed to the constructor throws here
    /// rather than at construction.
    /// </summary>
    public void Export() {
      _exportAction();
    }
  }
}
