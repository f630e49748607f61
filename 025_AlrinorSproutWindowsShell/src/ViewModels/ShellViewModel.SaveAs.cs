using System;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>The steps around the shell's "save project as" (ShellViewModel.ProjectSaveAs's ProjectSaveAs).</summary>
    public sealed partial class ShellViewModel
    {
        /// <summary>Application setting: "false" keeps the document templates out of the saved copy.</summary>
        const String CopyDocumentTemplatesSettingKey = "CopyDocumentTemplates";

        IProjectCatalog GetActiveProjectCatalog()
        {
            return this.ActiveCatalog;
        }

        /// <summary>Where a project without a local file is offered to be saved.</summary>
        static String GetDefaultProjectDirectory()
        {
            return Product.Folders.DefaultDocumentPath;
        }

        /// <summary>Closes the active project, so that its local files are free to be copied.</summary>
        void ReleaseProjectForSaveAs(ProjectManager projectManager)
        {
            ((ProjectPerspective)projectManager.ActiveProject)?.Close();
        }

        /// <summary>Opens and activates the copy just saved.</summary>
        void OpenSavedProject(ProjectManager projectManager, IProjectReference projectReference)
        {
            this.session.OpenAndActivate(projectReference);
        }
    }
}
