using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Base class for ascii template editors.
    /// </summary>
    public abstract class AsciiTemplateEditor<T> : IAsciiTemplateEditor where T : IAsciiTemplate
    {
        #region Fields and constructors

        /// <summary>
        /// The window manager.
        /// </summary>
        private readonly Lazy<ISproutWindowManager> windowManager;

        /// <summary>
        /// Initializes a new instance of the AsciiTemplateEditor class.
        /// </summary>
        protected AsciiTemplateEditor()
        {
            // The window manager is resolved on first use, not at construction, so building an
            // editor never needs the service provider to be ready.
            this.windowManager = new Lazy<ISproutWindowManager>(() => ServiceProvider.Current.GetExport<ISproutWindowManager>().Value);
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Gets the template file marker.
        /// </summary>
        public abstract byte[] TemplateFileMarker { get; }

        /// <summary>
        /// Gets the template file suffix.
        /// </summary>
        public abstract string TemplateFileSuffix { get; }

        /// <summary>
        /// Gets the template file version marker.
        /// </summary>
        public abstract byte[] TemplateFileVersionMarker { get; }

        /// <summary>
        /// Opens the editor and creates a new template.
        /// </summary>
        /// <param name="sampleFileName">The sample ascii sample file.</param>
        /// <param name="projectContext">The project context.</param>
        /// <param name="templatePerspective">The perspective to add the new template to.</param>
        /// <returns>True if a template was created.</returns>
        public abstract bool Create(string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective);

        /// <summary>
        /// Opens the editor and edits the specified template.
        /// </summary>
        /// <param name="asciiTemplate">The ascii template to edit.</param>
        /// <param name="sampleFileName">The sample ascii sample file.</param>
        /// <param name="projectContext">The project context.</param>
        /// <param name="templatePerspective">The perspective to add the new template to - optional only to keep existing code working.</param>
        /// <returns>The changed template.</returns>
        public abstract T Edit(T asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective = null);

        /// <summary>
        /// Opens the editor and previews the specified template.
        /// </summary>
        /// <param name="asciiTemplate">The ascii template to preview.</param>
        /// <param name="sampleFileName">The sample ascii sample file.</param>
        /// <param name="projectContext">The project context.</param>
        /// <param name="templatePerspective">The perspective to add the new template to - optional only to keep existing code working.</param>
        public abstract void Preview(T asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective = null);

        /// <summary>
        /// Create the import view model
        /// </summary>
        protected abstract AsciiTemplateEditorViewModelBase CreateImportEditorViewModel(EditorMode import, T template, string sampleFileName, DataContext projectDataContext, GlobalPerspective templatePerspective);

        /// <summary>
        /// Creates a template from its binary representation.
        /// </summary>
        protected abstract T FromByteArray(byte[] byteArray);

        /// <summary>
        /// Gets the actual templates of a certain type for a perspective
        /// </summary>
        protected abstract ISet<string> GetExistingTemplates(GlobalPerspective templatePerspective);

        #endregion

        #region Concrete members

        /// <summary>
        /// Gets the Sprout window manager.
        /// </summary>
        protected ISproutWindowManager WindowManager
        {
            // The first access resolves the export from ServiceProvider.Current, and later
            // accesses reuse that instance.
            get { return this.windowManager.Value; }
        }

        /// <summary>
        /// Exports the template to file.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="templateFileName">File to export to</param>
        public void ExportTemplateToFile(T template, string templateFileName)
        {
            // File.Create truncates an existing file, so an earlier export to the same path is
            // fully replaced.
            using (FileStream targetFile = File.Create(templateFileName))
            {
                // The template is serialized before anything is written, so a serialization
                // failure leaves an empty file rather than a header with no body.
                byte[] byteArray = BinaryConverter.ToByteArray(template);
                // The layout is marker, then version marker, then the serialized template. The
                // import reads the parts back in this same order.
                targetFile.Write(TemplateFileMarker, 0, TemplateFileMarker.Length);
                targetFile.Write(TemplateFileVersionMarker, 0, TemplateFileVersionMarker.Length);
                targetFile.Write(byteArray, 0, byteArray.Length);
            }
        }

        /// <summary>
        /// Imports a new template from the file using a user dialog.
        /// </summary>
        public ImportTemplateResult ImportTemplateFromFile(string templateFileName, string sampleDataFile, DataContext projectDataContext, GlobalPerspective templatePerspective, out string newTemplateName)
        {
            // Order of checks: null name, missing file, minimum length, file marker, version
            // marker, then the user dialog.
            var result = ImportTemplateResult.Ok;
            if (templateFileName == null)
                throw new ArgumentNullException("templatePathName");
            var file = new FileInfo(templateFileName);
            if (!file.Exists)
                throw new FileNotFoundException();
            newTemplateName = null;
            // Files shorter than 64 bytes are never opened and are reported as InvalidFileFormat
            // by the final return.
            if (file.Length >= 64)
            {
                // The buffers are sized from the current marker lengths, so only files written
                // with markers of the same lengths can match.
                var marker = new byte[TemplateFileMarker.Length];
                var version = new byte[TemplateFileVersionMarker.Length];
                byte[] data = null;

                // Read template as a file stream
                using (FileStream templateFileStream = File.OpenRead(templateFileName))
                {
                    templateFileStream.Read(marker, 0, marker.Length);
                    // The version is only read and compared once the file marker matches, so a
                    // foreign file reports InvalidFileFormat, not InvalidFileVersion.
                    if (!marker.SequenceEqual(TemplateFileMarker))
                    {
                        result = ImportTemplateResult.InvalidFileFormat;
                    }
                    else
                    {
                        templateFileStream.Read(version, 0, version.Length);
                        if (!version.SequenceEqual(TemplateFileVersionMarker))
                        {
                            result = ImportTemplateResult.InvalidFileVersion;
                        }
                        else
                        {
                            data = new byte[file.Length - TemplateFileMarker.Length - TemplateFileVersionMarker.Length];
                            // The rest of the stream after both headers is the serialized template
                            // passed to FromByteArray.
                            templateFileStream.Read(data, 0, data.Length);
                        }
                    }
                }

                // An early return here keeps FromByteArray from being called with a null data
                // buffer.
                if (result == ImportTemplateResult.InvalidFileFormat || result == ImportTemplateResult.InvalidFileVersion)
                {
                    newTemplateName = null;
                    return result;
                }

                T template = FromByteArray(data);
                // The imported template is made transient before the dialog opens, so it is
                // handled as a new template rather than one already stored.
                template.MakeTransient();

                var vm = CreateImportEditorViewModel(EditorMode.Import, template, sampleDataFile, projectDataContext, templatePerspective);
                vm.Initialize();
                // ShowRadWindow is expected to block until the dialog closes, because Result is
                // read immediately afterwards.
                this.WindowManager.ShowRadWindow(vm);
                // A null Result means the dialog closed without accepting a template, and
                // newTemplateName stays null.
                if (vm.Result == null)
                    return ImportTemplateResult.UserCanceld;
                newTemplateName = vm.Result.Name;
                return ImportTemplateResult.Ok;
            }
            return ImportTemplateResult.InvalidFileFormat;
        }

        #endregion

        #region Explicit members

        /// <summary>
        /// The explicit interface members cast to T, so passing a template of another type throws
        /// InvalidCastException.
        /// </summary>
        IAsciiTemplate IAsciiTemplateEditor.Edit(IAsciiTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            return this.Edit((T)asciiTemplate, sampleFileName, projectContext, templatePerspective);
        }

        void IAsciiTemplateEditor.ExportTemplateToFile(IAsciiTemplate template, string templateFileName)
        {
            this.ExportTemplateToFile((T)template, templateFileName);
        }

        void IAsciiTemplateEditor.Preview(IAsciiTemplate asciiTemplate, string sampleFileName, DataContext projectContext, GlobalPerspective templatePerspective)
        {
            this.Preview((T)asciiTemplate, sampleFileName, projectContext, templatePerspective);
        }

        #endregion
    }
}
