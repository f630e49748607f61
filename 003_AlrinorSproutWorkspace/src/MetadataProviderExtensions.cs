/*
 * Resolves a metadata provider's entity representation through a perspective's
 * RepresentationProvider. The parameterless overload uses the active session's active project. It
 * returns Undefined when there is no session, the session is disposed or no project is active.
 * Project and global perspectives are queried unless disposed, and any other perspective yields
 * Undefined.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Workspace;

public static class MetadataProviderExtensions
{
    public static EntityRepresentation Representation(this IMetadataProvider metadataProvider)
    {
        // An explicit cast of a null ActiveSession yields null, which the next check turns into
        // Undefined.
        var session = (Session.Session)SessionManager.Instance.ActiveSession;
        if (session is null || session.IsDisposed)
        {
            return EntityRepresentation.Undefined;
        }

        var project = session.ProjectManager.ActiveProject;
        return project is null ? EntityRepresentation.Undefined : metadataProvider.Representation(project);
    }

    public static EntityRepresentation Representation(
        this IMetadataProvider metadataProvider,
        IPerspective perspective
    )
    {
        if (perspective is ProjectPerspective project)
        {
            return project.IsDisposed ? EntityRepresentation.Undefined : project.RepresentationProvider.GetRepresentation(metadataProvider);
        }

        if (perspective is GlobalPerspective globalPerspective)
        {
            return globalPerspective.IsDisposed ? EntityRepresentation.Undefined : globalPerspective.RepresentationProvider.GetRepresentation(metadataProvider);
        }

        return EntityRepresentation.Undefined;
    }
}
