#region

using System;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;

#endregion

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    ///     Provides a concrete presentation model for the <see cref="AsciiImportOptions" />.
    /// </summary>
    public sealed partial class AsciiImportOptionsViewModel : AsciiOptionsViewModelBase, IDataImportOptionViewModel
    {
        private string fileName;
        private AsciiTemplateViewModel selectedTemplate;

        /// <summary>
        ///     Gets the ascii file targeted by the ascii import.
        /// </summary>
        /// <value>The ascii file.</value>
        public override string AsciiFile
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        ///     Retrieves the _selected template.
        /// </summary>
        /// <value>The _selected template.</value>
        public AsciiTemplateViewModel SelectedTemplate
        {
            get
            {
                return selectedTemplate;
            }
            set
            {
                if (Equals(selectedTemplate, value))
                    return;

                // Choosing the "new" placeholder opens the editor instead of selecting the
                // placeholder; if creation is cancelled the old selection stays and no change is
                // raised.
                if (value == AsciiTemplateViewModel.NewTemplateViewModel)
                {
                    bool isCreated = AsciiImportTemplateEditor.Instance.Create(fileName, Context, TemplatePerspective);

                    if (!isCreated) return;

                    InitializeTemplates(true, null);

                    // After rebuilding the list, the template with the latest LastModified is
                    // taken as the one just created; the placeholders are skipped because their
                    // Template is null.
                    selectedTemplate =
                        Templates.Where(t => t.Template != null)
                                 .OrderByDescending(t => t.Template.LastModified)
                                 .FirstOrDefault();
                }
                else if (value == AsciiTemplateViewModel.ImportTemplateViewModel)
                {
                    // The selection is assigned through the callback, so it may still hold its
                    // earlier value when the notification below is raised.
                    ImportTemplate(s => selectedTemplate = s);
                }
                else
                {
                    selectedTemplate = value;
                }

                NotifyOfPropertyChange("SelectedTemplate");

                // Runs after every accepted change so the error message matches the current
                // selection, including a null one.
                CheckErrors();
            }
        }

        /// <summary>
        ///     Retrieves the can show generaly option manipulation or not.
        /// </summary>
        /// <value>flag.</value>
        public bool CanShowGeneralImportOptions
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///     Retrieves the preview template command.
        /// </summary>
        /// <value>The preview template command.</value>
        public ICommand PreviewTemplateCommand { get; private set; }

        /// <summary>
        ///     Creates a new <see cref="AsciiImportOptions" />.
        /// </summary>
        /// <returns>The created <see cref="AsciiImportOptions" />.</returns>
        /// <remarks>
        ///     <para>Overriden by implementers to create that type of options the implementer presents.</para>
        /// </remarks>
        public override IDataOptions CreateOptions()
        {
            var options = new AsciiImportOptions();

            if (selectedTemplate != null)
                options.Template = selectedTemplate.Template as AsciiImportTemplate;

            // Saved under the same key that LoadOptions reads, so the chosen template is restored
            // next session.
            SaveSetting(options, "AsciiImportOptions");

            return options;
        }

        /// <summary>
        ///     Sets a selection.
        /// </summary>
        /// <param name="selectedFileSystemItems">The selected file system items.</param>
        /// <remarks>Overriden by implementers to set the selected item(s) in a specific way.</remarks>
        public override void SetSelection(System.Collections.Generic.IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);

            var file = selectedFileSystemItems.OfType<FileViewModel>().FirstOrDefault();

            if (file != null)
                fileName = file.FullName;
        }

        /// <summary>
        ///     Initializes the templates presented by this instance.
        /// </summary>
        /// <param name="notifyPropertyChanged">A flag indicating whether a property changed event should be raised.</param>
        /// <param name="selectTemplateId">The template to select.</param>
        protected override void InitializeTemplates(bool notifyPropertyChanged, string selectTemplateId)
        {
            // Saved templates are sorted by name, and the two placeholders always come last.
            Templates =
                new BindableCollection<AsciiTemplateViewModel>(
                    TemplatePerspective.QueryCache.AsciiImportTemplates.Select(
                        t => new AsciiTemplateViewModel(t, this)).OrderBy(t => t.Name).Concat(
                            new[]
                            {
                                AsciiTemplateViewModel.NewTemplateViewModel,
                                AsciiTemplateViewModel.ImportTemplateViewModel
                            }));

            if (notifyPropertyChanged)
                NotifyOfPropertyChange("Templates");

            if (string.IsNullOrEmpty(selectTemplateId))
                return;

            // The placeholders are part of Templates and have a null Template, so they are skipped
            // here.
            var template = Templates.FirstOrDefault(t => t.Template != null && t.Template.Id.Equals(selectTemplateId));

            if (template == null)
                template = Templates.First();

            SelectedTemplate = template;
        }

        private void CheckErrors()
        {
            ErrorMessage = selectedTemplate == null ? Resources.AsciiImpoort_SelectTemplateFirst : string.Empty;
        }

        private void EditTemplate(object obj)
        {
            var vm = obj as AsciiTemplateViewModel;

            if (vm == null)
                return;

            var editedTemplate =
                AsciiImportTemplateEditor.Instance.Edit(
                    vm.Template as IAsciiImportTemplate, fileName, Context, TemplatePerspective) as AsciiTemplate;

            if (editedTemplate == null)
                return;

            // The list is rebuilt so that the edited version is shown and selected by its id.
            InitializeTemplates(true, editedTemplate.Id);
        }

        private void ExportTemplate(object obj)
        {
            var editedTemplate =
                obj as AsciiTemplateViewModel;

            if (editedTemplate == null)
                return;

            AsciiImportTemplateEditor.Instance.ExportTemplateToFile(editedTemplate.Template as IAsciiImportTemplate, null);
        }

        private void LoadOptions()
        {
            var options = LoadSettings<AsciiImportOptions>("AsciiImportOptions") ?? new AsciiImportOptions();

            if (options.Template == null)
                return;

            // Matched by name rather than id, so a saved template that was renamed falls back to
            // the most recently modified one.
            var template = Templates.FirstOrDefault(t => t.Name.Equals(options.Template.Name));

            if (template == null)
                template =
                    Templates.Where(t => t.Template != null)
                             .OrderByDescending(t => t.Template.LastModified)
                             .FirstOrDefault();

            SelectedTemplate = template;
        }

        private void PreviewTemplate(object obj)
        {
            var s = obj as AsciiTemplateViewModel;

            if (s == null)
                return;

            AsciiImportTemplateEditor.Instance.Preview(s.Template as IAsciiImportTemplate, fileName, Context,
                                                       TemplatePerspective);
        }

        private void Refresh()
        {
            base.Refresh();
            // The template list must be rebuilt by the base refresh before the saved choice can be
            // matched against it.
            LoadOptions();
        }
    }
}
