/*
 * Builds default names for new project entities such as areas, surfaces, layers, lines, points,
 * scan groups and instrument setups. Each public method passes BuildNewEntityName, defined in
 * another part of this partial class, four things: the default id, the project, a format that
 * prefixes an entity's Id with its kind, and a function that returns the project collection to
 * draw on.
 */
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Dom.Utility
{
    /// <summary>
    /// Utility class that helps building EntityNames from e.g. templates
    /// </summary>
    public static partial class EntityNameBuilder
    {
        public static string CreateNewAreaId(string defaultId, ProjectPerspective activeProject)
        {
            // The collection is passed as a function, so it is read from activeProject only when
            // BuildNewEntityName invokes it. For an area whose Id is "3", the format gives
            // "Area_3".
            return BuildNewEntityName<Area>(defaultId, activeProject, a => string.Format("Area_{0}", a.Id), () => activeProject.Areas);
        }

        public static string CreateNewSurfaceId(string defaultId, ProjectPerspective activeProject)
        {
            return BuildNewEntityName<Surface>(defaultId, activeProject, a => string.Format("Surface_{0}", a.Id), () => activeProject.Surfaces);
        }

        public static string CreateNewLayerName(string defaultId, ProjectPerspective activeProject)
        {
            // Only layers pass a fifth argument: a filter that leaves out the layer whose Id
            // equals Layer.ProtectedLayerLabel.
            return BuildNewEntityName<Layer>(defaultId, activeProject, a => string.Format("Layer_{0}", a.Id), () => activeProject.Layers, l => l.Id != Layer.ProtectedLayerLabel);
        }

        public static string CreateNewLineId(string defaultId, ProjectPerspective activeProject)
        {
            return BuildNewEntityName<Line>(defaultId, activeProject, a => string.Format("Line_{0}", a.Id), () => activeProject.Lines);
        }

        public static string CreateNewPointId(string defaultId, ProjectPerspective activeProject)
        {
            // No type argument is given here; the compiler infers it from the element type of
            // AbstractPoints.
            return BuildNewEntityName(defaultId, activeProject, a => string.Format("Point_{0}", a.Id), 
                                      () => activeProject.AbstractPoints);
        }

        public static string CreateNewScanGroupName(string defaultId, ProjectPerspective activeProject)
        {
            return BuildNewEntityName<ScanGroup>(defaultId, activeProject, s => string.Format("ScanGroup_{0}", s.Id), () => activeProject.ScanGroups);
        }

        public static string CreateNewSetsOfAnglesApplicationName(string defaultId, ProjectPerspective activeProject)
        {
            return BuildNewEntityName(defaultId, activeProject, s => string.Format("SetOfAngles_{0}", s.Id), 
                                      () => activeProject.TpsInstrumentSetups);
        }

        public static string CreateNewTraverseId(string defaultId, ProjectPerspective activeProject)
        {
            // Traverse names draw on the same TpsInstrumentSetups collection as the sets-of-angles
            // names and differ only in the "Traverse_" prefix.
            return BuildNewEntityName(defaultId, activeProject, s => string.Format("Traverse_{0}", s.Id),
                                      () => activeProject.TpsInstrumentSetups);
        }
    }
}
