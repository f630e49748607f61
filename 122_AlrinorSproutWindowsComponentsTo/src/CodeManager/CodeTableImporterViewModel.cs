/*
 * Holds, without change, the display name, name and file extension of one importer together with
 * its import callback. The callback is never run here: ImportAction hands the delegate out, and
 * the caller invokes it with a string argument. FileExtension travels alongside it for the caller
 * to use.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager {
  using System;
  using Caliburn.Micro;

  public class CodeTableImporterViewModel : PropertyChangedBase {
    private readonly string _fileExtension;
    private readonly Action<string> _importAction;
    private readonly string _importerDisplayName;
    private readonly string _importerName;

    public CodeTableImporterViewModel(string importerDisplayName, string importerName, string fileExtension, Action<string> importAction) {
      _importerDisplayName = importerDisplayName;
      _importerName = importerName;
      _fileExtension = fileExtension;
      _importAction = importAction;
    }

    public string FileExtension {
      get { return _fileExtension; }
    }

    public Action<string> ImportAction {
      get { return _importAction; }
    }

    public string ImporterDisplayName {
      get { return _importerDisplayName; }
    }

    public string ImporterName {
      get { return _importerName; }
    }
  }
}
