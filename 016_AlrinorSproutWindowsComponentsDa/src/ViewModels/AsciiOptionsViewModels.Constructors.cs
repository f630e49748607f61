using System.Collections.Generic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// The constructor of the ASCII import options, as <see cref="OptionViewModelFactory"/> calls
    /// it: the import templates of the session, the selected file as sample data, and the last
    /// used template selected again.
    /// </summary>
    public sealed partial class AsciiImportOptionsViewModel
    {
        public AsciiImportOptionsViewModel(DataContext context, string selectedFile)
            : base(AsciiImportTemplateEditor.Instance, context)
        {
            this.fileName = selectedFile;
            this.EditTemplateCommand = new DelegateCommand(this.EditTemplate);
            this.ExportTemplateCommand = new DelegateCommand(this.ExportTemplate);
            this.PreviewTemplateCommand = new DelegateCommand(this.PreviewTemplate);
            this.InitializeTemplates(false, null);
            this.Refresh();
            this.CheckErrors();
        }
    }

    /// <summary>
    /// The constructor of the ASCII export options, as <see cref="OptionViewModelFactory"/> calls
    /// it: the export templates of the session, the offered file extensions, and the last used
    /// template selected again.
    /// </summary>
    public sealed partial class AsciiExportOptionsViewModel
    {
        public AsciiExportOptionsViewModel(DataContext context)
            : base(AsciiExportTemplateEditor.Instance, context)
        {
            this.EditTemplateCommand = new DelegateCommand(this.EditTemplate);
            this.PreviewTemplateCommand = new DelegateCommand(this.PreviewTemplate);
            this.FileExtensions = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(".txt", Resources.AsciiDefaultExtension_TXT_DisplayText),
                new KeyValuePair<string, string>(".csv", Resources.AsciiDefaultExtension_CSV_DisplayText),
                new KeyValuePair<string, string>(".asc", Resources.AsciiDefaultExtension_ASC_DisplayText),
                new KeyValuePair<string, string>(".prn", Resources.AsciiDefaultExtension_PRN_DisplayText),
                new KeyValuePair<string, string>(".ssv", Resources.AsciiDefaultExtension_SSV_DisplayText),
                new KeyValuePair<string, string>(".cst", Resources.AsciiDefaultExtension_CST_DisplayText)
            };
            this.InitializeTemplates(false, null);
            this.LoadOptionsAndRefresh();
            this.CheckErrors();
        }
    }
}
