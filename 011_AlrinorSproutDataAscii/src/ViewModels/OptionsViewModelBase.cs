/*
 * Backs the ASCII import and export options dialogs by reading templates from a template catalog,
 * tracking the selected one and showing a preview dialog for it. Changing SelectedTemplate pushes
 * the template into the derived class's ViewModel and then opens the preview through the window
 * manager resolved from IoC. Before the preview, a template with no columns is filled from a
 * compatible template. Adding, removing and deleting templates go straight to the template
 * catalog, while AddTemplates writes to the project catalog. Derived classes supply ViewModel,
 * which must be set before SelectedTemplate changes or a preview runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Data.Ascii.Dialogs;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls.Primitives.DialogHelper;
using Alrinor.Sprout.Windows.UserControls.Projects;

namespace Alrinor.Sprout.Data.Ascii.ViewModels
{
    public abstract partial class OptionsViewModelBase : PropertyChangedBase, IMetadataProvider
    {
        private readonly IAsciiTemplate _defaultTemplate;
        private readonly List<IAsciiTemplate> _internalTemplates;
        private ICommand _deleteTemplateCommand;
        private ICommand _previewCommand;
        private IAsciiTemplate _selectedTemplate;
        private List<IAsciiTemplate> _templates;
        private IWindowManager _windowManager;
        private IPersistenceCatalog m_projectCatalog;
        private IPersistenceCatalog m_templateCatalog;

        protected OptionsViewModelBase(IPersistenceCatalog templateCatalog, TemplatesHandler templatesHandler)
        {
            // ProjectCatalog is null when the IoC catalog is not an IPersistenceCatalog, and
            // AddTemplates reads it without a check.
            ProjectCatalog = IoC.Get<ICatalog>() as IPersistenceCatalog;
            TemplateCatalog = templateCatalog;

            _internalTemplates = new List<IAsciiTemplate>();
            _defaultTemplate = NewAsciiTemplate;
            _templates = new List<IAsciiTemplate>();
            // The selection stays null when the template catalog holds no import template named
            // "TSC1-Import".
            _selectedTemplate = TemplateCatalog.All<AsciiImportTemplate>().LastOrDefault(x => x.Name == "TSC1-Import");

            _previewCommand = new RelayCommand(OnPreview);
            _deleteTemplateCommand = new RelayCommand(OnDeleteTemplate);

            //Check if import or export dialog
            var newTemplateName = "Neue " + (templatesHandler == null ? "Export" : "Import") + "Vorlage";

            //query if "New Template" exists and replace it
            var existingTemplate = TemplateCatalog.All<AsciiTemplate>().FirstOrDefault(x => x.Name == newTemplateName);
            // A catalog entry with the generated name, e.g. "Neue ImportVorlage" when a handler is
            // passed, is removed and a fresh default template is added instead. AddTemplate
            // renames that copy "File N", so it does not take the removed name.
            if (existingTemplate != null)
            {
                TemplateCatalog.Remove(existingTemplate);
                AddTemplate(NewAsciiTemplate);
            }
        }

        public ICommand DeleteTemplateCommand
        {
            get { return _deleteTemplateCommand; }
        }

        public FileInfo File { get; set; }

        /// <summary>
        /// Both validity flags are constant true. The notifications raised for them in
        /// SelectedTemplate and TemplateUpdated make bound views re-read them.
        /// </summary>
        public bool IsDeepValid
        {
            get { return true; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public SproutMetadataObject Metadata
        {
            // Computed on each read from the current selection, which may be null.
            get { return AsciiTemplateMetaDataStore.ProvideMetadata(SelectedTemplate); }
        }

        public ICommand PreviewTemplateCommand
        {
            get { return _previewCommand; }
        }

        public IPersistenceCatalog ProjectCatalog
        {
            get { return m_projectCatalog; }
            private set { m_projectCatalog = value; }
        }

        public IAsciiTemplate SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                // A reference-equal assignment returns early, so re-selecting the same template
                // neither notifies nor reopens the preview.
                if (_selectedTemplate == value)
                {
                    return;
                }
                _selectedTemplate = value;
                this.NotifyOfPropertyChange(() => SelectedTemplate);
                this.NotifyOfPropertyChange(() => IsValid);
                this.NotifyOfPropertyChange(() => IsDeepValid);
                // ViewModel must already exist here. Every real change then opens the preview
                // dialog, while assigning null only clears the view model's template because
                // OnPreview returns early.
                ViewModel.Template = _selectedTemplate;
                OnPreview(null);
            }
        }

        public IPersistenceCatalog TemplateCatalog
        {
            get { return m_templateCatalog; }
            private set { m_templateCatalog = value; }
        }

        public IList<IAsciiTemplate> Templates
        {
            get
            {
                // Builds a new list from the catalog on every read and drops null entries, so
                // changing the list does not change the catalog.
                return TemplateCatalog.All<AsciiTemplate>().Where(t =>
                    {
                        if (t == null)
                        {
                            return false;
                        }

                        return true;
                    }).Cast<IAsciiTemplate>().ToList();
            }
        }

        public abstract AsciiViewModelBase ViewModel { get; }

        protected IAsciiTemplate NewAsciiTemplate
        {
            // Each read creates a separate AsciiExportTemplate, in both import and export dialogs,
            // with a semicolon separator and no description lines.
            get
            {
                return new AsciiExportTemplate
                {
                    Name = "Neue Vorlage",
                    ValueSeparator = ";",
                    DescriptionLineCount = 0
                };
            }
        }

        private ISproutWindowManager SproutWindowManager
        {
            get
            {
                // Resolved from IoC on each access while _windowManager is null. The cast throws
                // InvalidCastException if the registered manager does not implement
                // ISproutWindowManager.
                var windowManager = _windowManager ?? IoC.Get<IWindowManager>();
                return (ISproutWindowManager)windowManager;
            }
        }

        public void AddTemplate(IAsciiTemplate asciiTemplate)
        {
            int nameIndex;

            // The number follows the highest Index among AsciiTemplates, so indices 2 and 5 give
            // "File 6". When there are none, it is the catalog's total count plus one.
            if (TemplateCatalog.Any<AsciiTemplate>())
            {
                nameIndex = TemplateCatalog.All<AsciiTemplate>().Max(x => x.Index) + 1;
            }
            else
            {
                nameIndex = TemplateCatalog.Count() + 1;
            }

            // The passed template is cloned rather than added itself, and the cast of the clone to
            // AsciiTemplate throws if it is of another type.
            var newAsciiTemplate = asciiTemplate.Clone();
            newAsciiTemplate.Name = "File " + (nameIndex);
            TemplateCatalog.Add((AsciiTemplate)newAsciiTemplate);
        }

        public void RemoveTemplate(IAsciiTemplate asciiTemplate)
        {
            TemplateCatalog.Remove((AsciiTemplate)asciiTemplate);
        }

        protected void AddTemplates(IList<AsciiTemplate> asciiImportParameter)
        {
            // Writes to the project catalog, not the template catalog. Any template whose Name is
            // already there is skipped, so existing entries are never replaced.
            var currentCatalog = ProjectCatalog;

            foreach (var item in asciiImportParameter)
            {
                var asciiImportTemplate = item;
                var exists = currentCatalog.Any<AsciiTemplate>(p => p.Name == asciiImportTemplate.Name);
                if (!exists)
                {
                    currentCatalog.Add(item);
                }
            }
        }

        private void TemplateUpdated(IAsciiTemplate template)
        {
            // Only a template with no properties is filled; one that already has properties is
            // left unchanged.
            if (!template.Properties.Any())
            {
                // The source is the first template that has properties and shares the separator.
                // If none matches, the current selection is used, which may be the empty template
                // itself, and then nothing is copied.
                var initTemplate =
                    Templates.FirstOrDefault(x => x.Properties.Any() && x.ValueSeparator == template.ValueSeparator);
                if (initTemplate == null)
                {
                    initTemplate = SelectedTemplate;
                }

                template.Properties.Clear();

                foreach (var prop in initTemplate.Properties)
                {
                    // Only Column and Description are copied, into new AsciiImportTemplateProperty
                    // objects, whatever kind the target template is.
                    template.Properties.Add(new AsciiImportTemplateProperty
                    {
                        Column = prop.Column,
                        Description = prop.Description
                    });
                    // Raised once per copied property, and not at all when the source has none.
                    this.NotifyOfPropertyChange(() => IsValid);
                    this.NotifyOfPropertyChange(() => IsDeepValid);
                }
            }
        }

        private void OnDeleteTemplate(object unknown)
        {
            // After removal the last remaining template is selected, or null if none is left.
            // Either way the setter runs and may reopen the preview.
            TemplateCatalog.Remove((AsciiTemplate)SelectedTemplate);
            SelectedTemplate = Templates.LastOrDefault();
        }

        private void OnPreview(object unknown)
        {
            if (SelectedTemplate == null)
            {
                return;
            }

            // An empty template's columns are filled from a compatible one before the dialog shows
            // it.
            if (!SelectedTemplate.Properties.Any())
            {
                TemplateUpdated(SelectedTemplate);
            }

            // Shown with the derived class's view model, whose Template the setter has already
            // synced.
            SproutWindowManager.ShowDialog(ViewModel);
        }
    }
}
