/*
 * Handles two project lifecycle events. When a project is being deleted, it reads the project's
 * MVS processing results and image groups, then hands them to a background task that deletes their
 * assets. When a project has been activated and has cached MVS processing results, it starts the
 * MVS processing host, but only if the host settings name a local address. Both handlers move the
 * slow work onto Task.Run so that the code raising the event is not held up.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Operations.Mvs
{
    internal sealed class ProjectEventListener : IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ProjectDeletingEventArgs>
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        void IWeakEventListener<ProjectDeletingEventArgs>.Listen(object sender, ProjectDeletingEventArgs message)
        {
            try
            {
                // The catalog, perspective and unit of work are disposed when the try block ends,
                // so ToList runs both queries while the unit of work is still open, and the
                // background task only touches the lists it has already read.
                using var projectCatalog = ProjectCatalog.Create(message.ProjectReference);
                using var projectPerspective = ProjectPerspective.Create(projectCatalog);
                using var unitOfWork = projectPerspective.Catalog.BeginRead();

                var projectReference = projectCatalog.ProjectReference;
                var mvsProcessingResults = unitOfWork.Get<MvsProcessingResult>().ToList();
                var imageGroups = unitOfWork.Get<ImageGroup>().ToList();

                if (projectReference is null)
                {
                    return;
                }

                if (mvsProcessingResults.Count <= 0 && imageGroups.Count <= 0)
                {
                    return;
                }

                // The task is not awaited, so the catch below covers only the reads; an exception
                // thrown during deletion inside the task does not reach it.
                _ = Task.Run(() =>
                {
                    DeleteMvsProcessingResultOperation.DeleteAllAssets(projectReference, mvsProcessingResults, imageGroups);
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed read does not stop the project
                // deletion that raised the event.
                Logger.Error(ex);
            }
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            var perspective = message.Project;
            _ = Task.Run(() =>
            {
                if (!perspective.QueryCache.MvsProcessingResults.Any())
                {
                    return;
                }

                var userSettings = SettingGovernor.Get<Dom.Persistence.Settings.UserSettings>().Current;
                // If there are no current user settings, the default MVS host settings are used
                // instead.
                var hostSettings = userSettings?.MvsHostSettings ?? SettingGovernor.Get<Dom.Persistence.Settings.UserSettings>().Default.MvsHostSettings;
                if (!hostSettings.IsLocalAddress)
                {
                    return;
                }

                MvsProcessingHost.StartIfRequired();
            });
        }
    }
}
