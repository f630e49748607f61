/*
 * Returns document contexts for the project, for a given perspective, or for global catalogs,
 * coordinate systems, imaging and predefined data, and can clean all of them up.
 * TryGetProjectDocumentContext follows the Try pattern: it reports success as a bool and hands the
 * context back through an out parameter.
 */
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IDocumentContextManager
    {
        void CleanUpAllDocumentContexts();

        IDocumentContext GetCoordinateSystemManagerDocumentContext(IPerspective perspective);
        IDocumentContext GetGlobalCoordinateSystemManagerDocumentContext();

        IDocumentContext GetGlobalDocumentContext(string globalCatalogId);
        IDocumentContext GetGlobalImagingDocumentContext();

        IDocumentContext GetGlobalPredefinedDocumentContext();
        IDocumentContext GetPredefinedDocumentContext(IPerspective perspective);

        IDocumentContext GetProjectDocumentContext();

        IDocumentContext GetProjectDocumentContext(IPerspective perspective);

        bool TryGetProjectDocumentContext(out IDocumentContext documentContext);
    }
}
