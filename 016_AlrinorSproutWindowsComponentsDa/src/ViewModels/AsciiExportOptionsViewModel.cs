/*
 * Lists the available ASCII export templates for selection and turns the chosen one into
 * AsciiExportOptions. The list comes from the perspective's query cache, sorted by name, and ends
 * with two placeholder entries. Picking a placeholder opens the template editor to create a
 * template, or starts an import, instead of becoming the selection. The chosen template is saved
 * under the "Last Template" setting when options are created. LoadOptions restores it from that
 * setting and needs Templates already populated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed partial class AsciiExportOptionsViewModel : AsciiOptionsViewModelBase
    {
        #region Fields

        private AsciiTemplateViewModel selectedTemplate;

        #endregion

        #region Properties

        public List<KeyValuePair<string, string>> FileExtensions { get; private set; }

        public ICommand PreviewTemplateCommand { get; private set; }

        public AsciiTemplateViewModel SelectedTemplate
        {
            get { return this.selectedTemplate; }
            set
            {
                // Reassigning the current entry returns early, so no notification or error check
                // runs.
                if(Equals(this.selectedTemplate, value))
                    return;

                // The two placeholder entries act as commands: the placeholder itself is never
                // stored as the selection.
                if (value == AsciiTemplateViewModel.NewTemplateViewModel)
                {
                    // If the editor reports that no template was created, the selection stays
                    // unchanged and no change notification is raised.
                    if (!AsciiExportTemplateEditor.Instance.Create(null, this.Context, this.TemplatePerspective))
                        return;

                    this.InitializeTemplates(true, null);
                    // The new template is taken as the one with the latest LastModified. With no
                    // real templates this is null, and CheckErrors then sets the select-template
                    // message.
                    this.selectedTemplate = this.Templates.Where(t => t.Template != null)
                        .OrderByDescending(t => t.Template.LastModified)
                        .FirstOrDefault();
                }
                else if (value == AsciiTemplateViewModel.ImportTemplateViewModel)
                {
                    // The callback writes the backing field directly, so the imported template
                    // does not pass back through this setter's placeholder handling.
                    this.ImportTemplate(x => this.selectedTemplate = x);
                }
                else
                {
                    this.selectedTemplate = value;
                }

                this.NotifyOfPropertyChange(() => this.SelectedTemplate);
                this.CheckErrors();
            }
        }

        #endregion

        #region Public API

        public override IDataOptions CreateOptions()
        {
            var options = new AsciiExportOptions();
            if(this.selectedTemplate != null)
            {
                // The as cast leaves Template null when the selected template is not an
                // AsciiExportTemplate.
                options.Template = (IAsciiExportTemplate)this.selectedTemplate.Template as AsciiExportTemplate;
            }

            // Stored under the same key LoadOptions reads, so a later dialog can reselect this
            // template by name.
            this.SaveSetting(options, "Last Template");

            return options;
        }

        protected override void InitializeTemplates(bool notifyPropertyChanged, string selectTemplateId)
        {
            this.Templates = new BindableCollection<AsciiTemplateViewModel>(
            this.TemplatePerspective.QueryCache.AsciiExportTemplates.Select(t => new AsciiTemplateViewModel(t, this)).OrderBy(t => t.Name).Concat(new[]
            {
                AsciiTemplateViewModel.NewTemplateViewModel,
                AsciiTemplateViewModel.ImportTemplateViewModel
            }));

            if (notifyPropertyChanged)
                this.NotifyOfPropertyChange(() => this.SelectedTemplate);

            if (string.IsNullOrEmpty(selectTemplateId))
                return;

            // Placeholders have no Template, so the null-conditional chain skips them instead of
            // throwing.
            var selectedTemplateViewModel = this.Templates.FirstOrDefault(t => t.Template?.Id?.Equals(selectTemplateId) ?? false);
            if(selectedTemplateViewModel == null)
                selectedTemplateViewModel = this.Templates.First();
            this.SelectedTemplate = selectedTemplateViewModel;
        }

        #endregion

        #region Methods

        private void CheckErrors()
        {
            this.ErrorMessage = this.selectedTemplate == null ? Resources.AsciiImpoort_SelectTemplateFirst : string.Empty;
        }

        private void EditTemplate(object obj)
        {
            var templateViewModel = obj as AsciiTemplateViewModel;
            if (templateViewModel != null)
            {
                // A null result leaves the list untouched.
                var asciiTemplateToEdit = AsciiExportTemplateEditor.Instance.Edit(templateViewModel.Template as IAsciiExportTemplate, null, this.Context, this.TemplatePerspective) as AsciiTemplate;

                if (asciiTemplateToEdit != null)
                {
                    // Rebuilding replaces every view model, so the edited template has to be found
                    // again by its id.
                    this.InitializeTemplates(true, asciiTemplateToEdit.Id);
                    return;
                }
            }

        }

        private void LoadOptions()
        {
            var options = this.LoadSettings<AsciiExportOptions>("Last Template") ?? new AsciiExportOptions();
            if (options.Template == null)
                return;

            // Matches by name, not id. If no name matches, it falls back to the most recently
            // modified real template.
            var lastSelected = this.Templates.FirstOrDefault(t => t.Name == options.Template.Name) ??
                               this.Templates.Where(t => t.Template != null)
                                   .OrderByDescending(t => t.Template.LastModified)
                                   .FirstOrDefault();
            this.SelectedTemplate = lastSelected;
        }

        private void LoadOptionsAndRefresh()
        {
            this.LoadOptions();
            // Refresh raises change notification for all properties after the restored selection
            // is set.
            this.Refresh();
        }

        private void PreviewTemplate(object obj)
        {
            var templateViewModel = obj as AsciiTemplateViewModel;

            if (templateViewModel != null)
            {
                AsciiExportTemplateEditor.Instance.Preview(templateViewModel.Template as IAsciiExportTemplate, null, this.Context, this.TemplatePerspective);
            }
        }

        #endregion
    }
}
