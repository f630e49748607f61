using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Ascii import template editor.
    /// </summary>
    public sealed class AsciiImportTemplateEditor : AsciiTemplateEditor<IAsciiImportTemplate>
    {
        /// <summary>
        /// The file suffix for import templates.
        /// </summary>
        public const string ImportTemplateFileFileSuffix = "*.itai";

        /// <summary>
        /// The instance of the import template editor.
        /// </summary>
        private static readonly Lazy<AsciiImportTemplateEditor> InstanceField = new Lazy<AsciiImportTemplateEditor>(() => new AsciiImportTemplateEditor());

        /// <summary>
        /// The lazy accessor for the import template file marker.
        /// </summary>
        private readonly Lazy<byte[]> importTemplateFileMarker;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiImportTemplateEditor"/> class.
        /// </summary>
        private AsciiImportTemplateEditor()
        {
            // The marker is built once, on first use, from a fixed GUID. It tells import template
            // files apart from export ones, which use a different GUID, so it must not change or
            // files already saved stop being recognized.
            this.importTemplateFileMarker = new Lazy<byte[]>(() => new Guid("cbca23f5-58f8-46b1-98b6-d33f4e36e343").ToByteArray());
        }

        /// <summary>
        /// Gets the instance used for the module.
        /// </summary>
        public static AsciiImportTemplateEditor Instance => InstanceField.Value;

        /// <summary>
        /// Gets the template file marker.
        /// </summary>
        public override byte[] TemplateFileMarker => this.importTemplateFileMarker.Value;

        /// <summary>
        /// Gets the template file suffix.
        /// </summary>
        public override string TemplateFileSuffix => ImportTemplateFileFileSuffix;

        /// <summary>
        /// Gets the template file version marker.
        /// </summary>
        public override byte[] TemplateFileVersionMarker => new byte[] { 0x03, 0x00, 0x00 };

        /// <inheritdoc/>
        public override bool Create(string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            // Unlike export, the import view model takes the sample file name, so it can work
            // against a sample source file.
            var vm = new AsciiImportTemplateEditorViewModel(sampleFileName, templatePerspective, projectContext);

            // Initialize runs before the dialog opens, so the view model is ready when the window
            // binds to it.
            vm.Initialize();

            // The window result is nullable, and it can be null when the dialog closes without an
            // explicit result.
            bool? windowResult = this.WindowManager.ShowRadWindow(vm);

            var dialogResult = true;

            // Only a result of exactly true counts as created; both false and null return false.
            return windowResult == dialogResult;
        }

        /// <inheritdoc/>
        public override IAsciiImportTemplate Edit(IAsciiImportTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            var vm = new AsciiImportTemplateEditorViewModel(EditorMode.Edit, asciiTemplate, sampleFileName, templatePerspective, projectContext);

            vm.Initialize();

            // The dialog result is ignored here; the outcome is read from the view model.
            this.WindowManager.ShowRadWindow(vm);

            // This cast assumes Result holds an import template. When editing ends without a
            // result, what comes back depends on the view model.
            return (IAsciiImportTemplate)vm.Result;
        }

        /// <summary>
        /// Allow viewing of the import template
        /// </summary>
        /// <param name="asciiTemplate">The template to be previewed</param>
        /// <param name="sampleFileName">The sample file name.</param>
        /// <param name="projectContext">The project data context.</param>
        /// <param name="templatePerspective">The template perspective</param>
        public override void Preview(IAsciiImportTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            // Preview mode shows the template against the sample file and sends nothing back to
            // the caller.
            var vm = new AsciiImportTemplateEditorViewModel(EditorMode.Preview, asciiTemplate, sampleFileName, templatePerspective, projectContext);

            vm.Initialize();

            WindowManager.ShowRadWindow(vm);
        }

        /// <summary>
        /// Creates an Import editor view model
        /// </summary>
        /// <param name="import">The mode</param>
        /// <param name="template">The template to be used</param>
        /// <param name="sampleFileName">The name of the sample source file</param>
        /// <param name="projectDataContext">The project data context</param>
        /// <param name="templatePerspective">The template perspective</param>
        /// <returns>The Import view model</returns>
        protected override AsciiTemplateEditorViewModelBase CreateImportEditorViewModel(EditorMode import, IAsciiImportTemplate template, string sampleFileName, DataContext projectDataContext, GlobalPerspective templatePerspective)
        {
            // The view model is always built in Import mode, whatever mode value is passed in, and
            // it is given the sample file name.
            return new AsciiImportTemplateEditorViewModel(EditorMode.Import, template, sampleFileName, templatePerspective, projectDataContext);
        }

        /// <inheritdoc/>
        protected override IAsciiImportTemplate FromByteArray(byte[] byteArray)
        {
            // The bytes are read as the concrete AsciiImportTemplate type, not the interface, and
            // returned through IAsciiImportTemplate.
            return BinaryConverter.FromByteArray<AsciiImportTemplate>(byteArray);
        }

        /// <inheritdoc/>
        protected override ISet<string> GetExistingTemplates(GlobalPerspective templatePerspective)
        {
            // Names come from the cached import templates only. The hash set drops duplicate
            // names, so each one counts only once in existence checks.
            return templatePerspective.QueryCache.AsciiImportTemplates.Select(t => t.Name).ToHashSet();
        }
    }
}
