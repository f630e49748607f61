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
    /// Ascii export template editor.
    /// </summary>
    public sealed class AsciiExportTemplateEditor : AsciiTemplateEditor<IAsciiExportTemplate>
    {
        /// <summary>
        /// The file suffix for export templates.
        /// </summary>
        public const string ExportTemplateFileFileSuffix = "*.itae";

        /// <summary>
        /// The instance of the export template editor.
        /// </summary>
        public static readonly Lazy<AsciiExportTemplateEditor> InstanceField = new Lazy<AsciiExportTemplateEditor>(() => new AsciiExportTemplateEditor());

        /// <summary>
        /// The lazy accessor for the export template file marker.
        /// </summary>
        private readonly Lazy<byte[]> exportTemplateFileMarker;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiExportTemplateEditor"/> class.
        /// </summary>
        private AsciiExportTemplateEditor()
        {
            // The marker is built once, on first use, and the same array is then returned for
            // every read. It comes from a fixed GUID, so it must stay the same for template files
            // already written to be recognized as export templates.
            this.exportTemplateFileMarker = new Lazy<byte[]>(() => new Guid("6ea0814b-34a2-4d6e-9c4f-8f65888ee3b2").ToByteArray());
        }

        /// <summary>
        /// Gets the instance used for the module.
        /// </summary>
        public static AsciiExportTemplateEditor Instance => InstanceField.Value;

        /// <summary>
        /// Gets the template file marker.
        /// </summary>
        public override byte[] TemplateFileMarker => this.exportTemplateFileMarker.Value;

        /// <summary>
        /// Gets the template file suffix.
        /// </summary>
        public override string TemplateFileSuffix => ExportTemplateFileFileSuffix;

        /// <summary>
        /// Gets the template file version marker.
        /// </summary>
        public override byte[] TemplateFileVersionMarker => new byte[] { 0x03, 0x00, 0x00 };

        /// <inheritdoc/>
        public override bool Create(string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            // No sample file is passed here, because the export view model takes only the
            // perspective and the project context.
            var viewModel = new AsciiExportTemplateEditorViewModel(templatePerspective, projectContext);

            // Initialize runs before the dialog is shown, so the view model is set up by the time
            // it is bound to the window.
            viewModel.Initialize();

            // ShowRadWindow returns a nullable result, which can be null as well as true or false.
            bool? windowResult = WindowManager.ShowRadWindow(viewModel);

            var dialogResult = true;

            // Comparing with true makes a null result count as not created, the same as false, so
            // only a confirmed dialog reports success.
            return windowResult == dialogResult;
        }

        /// <inheritdoc/>
        public override IAsciiExportTemplate Edit(IAsciiExportTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            var vm = new AsciiExportTemplateEditorViewModel(EditorMode.Edit, asciiTemplate, templatePerspective, projectContext);

            vm.Initialize();

            // The dialog result is not read here; what the edit produced comes from the view
            // model.
            WindowManager.ShowRadWindow(vm);

            // This cast assumes the view model's Result is an export template. If the dialog was
            // left without setting a result, the value passed through depends on the view model.
            return (IAsciiExportTemplate)vm.Result;
        }

        /// <summary>
        /// Allow viewing of the export template
        /// </summary>
        /// <param name="asciiTemplate">The template to be previewed</param>
        /// <param name="sampleFileName">The sample file name.</param>
        /// <param name="projectContext">The project data context.</param>
        /// <param name="templatePerspective">The template perspective</param>
        public override void Preview(IAsciiExportTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            // Preview uses its own mode and returns nothing, so nothing from this dialog is passed
            // back.
            var model = new AsciiExportTemplateEditorViewModel(EditorMode.Preview, asciiTemplate, templatePerspective, projectContext);

            model.Initialize();

            this.WindowManager.ShowRadWindow(model);
        }

        /// <summary>
        /// Creates an Import editor view model
        /// </summary>
        /// <param name="import">The mode</param>
        /// <param name="template">The template to be used</param>
        /// <param name="sampleFileName">The sample file name.</param>
        /// <param name="projectDataContext">The project data context</param>
        /// <param name="templatePerspective">The template perspective</param>
        /// <returns>The Import view model</returns>
        protected override AsciiTemplateEditorViewModelBase CreateImportEditorViewModel(EditorMode import, IAsciiExportTemplate template, string sampleFileName, DataContext projectDataContext, GlobalPerspective templatePerspective)
        {
            // The view model is always built in Import mode, whatever mode value is passed in.
            return new AsciiExportTemplateEditorViewModel(EditorMode.Import, template, templatePerspective, projectDataContext);
        }

        /// <inheritdoc/>
        protected override IAsciiExportTemplate FromByteArray(byte[] byteArray)
        {
            // The bytes are read as the concrete AsciiExportTemplate type and handed back through
            // the interface.
            return BinaryConverter.FromByteArray<AsciiExportTemplate>(byteArray);
        }

        /// <inheritdoc/>
        protected override ISet<string> GetExistingTemplates(GlobalPerspective templatePerspective)
        {
            // Names are read from the cached export templates. The set drops duplicate names, so
            // each name counts only once when checking for existing templates.
            return templatePerspective.QueryCache.AsciiExportTemplates.Select(t => t.Name).ToHashSet();
        }
    }
}
