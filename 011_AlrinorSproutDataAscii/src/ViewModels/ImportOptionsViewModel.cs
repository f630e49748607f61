/*
 * Import options: adds the path of the chosen file to the shared template handling and builds an
 * import view model for the preview.
 */
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Dialogs;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Data.Ascii.ViewModels
{
    public class ImportOptionsViewModel : OptionsViewModelBase, ISelectedFileInformation
    {
        private AsciiViewModelBase _viewModel;

        public ImportOptionsViewModel(IPersistenceCatalog asciiCatalog,
                                       TemplatesHandler templatesHandler) :
            base(asciiCatalog, templatesHandler)
        {
            // Last(predicate) throws InvalidOperationException unless some template is named
            // "TSC1-Import"; if several are, the last one wins.
            _viewModel = new AsciiImportViewModel(Templates.Last(x => x.Name == "TSC1-Import"));
        }

        public string SelectedFile { get; set; }

        public override AsciiViewModelBase ViewModel
        {
            get { return _viewModel; }
        }
    }
}
