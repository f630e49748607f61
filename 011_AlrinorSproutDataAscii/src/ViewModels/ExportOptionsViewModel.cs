/*
 * Export options: the shared template handling comes from OptionsViewModelBase, and the view model
 * handed to the preview is an export view model built on the catalog's first template.
 */
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Dialogs;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Data.Ascii.ViewModels
{
    public class ExportOptionsViewModel : OptionsViewModelBase
    {
        private AsciiViewModelBase _viewModel;

        public ExportOptionsViewModel(IPersistenceCatalog asciiCatalog,
                                      TemplatesHandler templatesHandler) :
            base(asciiCatalog, templatesHandler)
        {
            // First() throws InvalidOperationException when the template catalog holds no
            // templates.
            _viewModel = new AsciiExportViewModel(this.Templates.First());
        }

        public override AsciiViewModelBase ViewModel
        {
            get { return _viewModel; }
        }
    }
}
