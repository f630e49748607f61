using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;

using NLog;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Extensions for a project perspective.
    /// </summary>
    public static class ProjectPerspectiveExtensions
    {
        #region HashSets

        /// <summary>
        /// Incidental data types that are left out of the trailing "other" group; an entity is
        /// skipped if it is an instance of any listed type, including subtypes.
        /// </summary>
        private static readonly HashSet<Type> IgnoreExcessTypes = new HashSet<Type>
        {
            typeof(Measurement),
        };

        #endregion HashSets

        #region FilterAndOrderEntities

        /// <summary>
        /// Gets the least amount of <see cref="IMetadataProvider"/> from the <paramref name="unfiltered"/> collection to properly display the project without losing relevant content.
        /// </summary>
        /// <param name="project">The <see cref="IPerspective"/> to filter and order the <paramref name="unfiltered"/> entities by.</param>
        /// <param name="unfiltered">The unfiltered collection.</param>
        /// <returns>All the valid entities for the project.</returns>
        public static IEnumerable<IMetadataProvider> FilterAndOrderEntities(
            this IPerspective project,
            IEnumerable<IMetadataProvider> unfiltered)
        {
            // we use a (reference) set to clean up the filtered collection.
            var filtered = new IdentitySet<IMetadataProvider>(unfiltered.Where(e =>
            {
                // If there is a GNSS baseline for the setup of that given GNSSInstrumentSetup the instrument
                // setup will not be removed.
                if (e is IGNSSInstrumentSetup setup)
                {
                    // A setup is kept only while at least one baseline refers to it; a setup with
                    // zero baselines is dropped before any ordering.
                    return project.QueryCache.SetupToGNSSBaseline[setup].Count > 0;
                }

                return true;
            }));

            // Save all the technical points because the tps are required for setups, measurements and features.
            var technicalPointSet = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(filtered.OfType<ITechnicalPoint>());

            // Use a repetitive representation for each category to order it.
            var representationProvider = project.RepresentationProvider;

            // Ordering each individually seems inefficient, but since we need to order by the
            // label of the major representation type.
            var setups = filtered.OfType<ISetup>().OrderBy(s => representationProvider.GetRepresentation(s).Label, NaturalStringComparer.DefaultInstance);
            var measurements = filtered.OfType<IMeasurement>().Where(m =>
            {
                if (m is ILevelLineApplication)
                {
                    return false;
                }

                // Measurements whose source technical point is kept are dropped here, since that
                // technical point is already listed and ordered with its abstract point.
                return !technicalPointSet.Contains(m.Source.TechnicalPoint);
            }).OrderBy(s => representationProvider.GetRepresentation(s).Label, NaturalStringComparer.DefaultInstance);
            var features = filtered.OfType<IFeature>().OrderBy(s => representationProvider.GetRepresentation(s).Label, NaturalStringComparer.DefaultInstance);
            var meshes = filtered.OfType<UnconstrainedMesh>().OrderBy(s => representationProvider.GetRepresentation(s).Label, NaturalStringComparer.DefaultInstance);
            var applications = filtered.OfType<IApplication>().OrderBy(s => representationProvider.GetRepresentation(s).Label, NaturalStringComparer.DefaultInstance);
            // Technical points are grouped by their abstract point, groups ordered by point id in
            // natural order (so "P2" precedes "P10"), then each group ordered by role.
            var techincalPoints = technicalPointSet.GroupBy(tp => tp.AbstractPoint, EntityAwareEqualityComparer<IAbstractPoint>.Instance).OrderBy(g => g.Key.PointId, NaturalStringComparer.DefaultInstance).SelectMany(g => g.OrderBy(p => p, TechnicalPointByRoleComparer.Instance));

            // Remove content that is reordered back into the filtered collection.
            var ordered = features.Concat<IMetadataProvider>(meshes).Concat(filtered.OfType<IIfcObject>()).Concat(applications).Concat(setups).Concat(techincalPoints).Concat(measurements).ToList();
            // The ordered entities are removed from the set so that each appears once in the
            // result; only what no category claimed remains for the trailing group.
            filtered.RemoveRange(ordered);

            // We order the remaining using the representation, since not concrete categories exist.
            var other = filtered.Where(e => !IgnoreExcessTypes.Any(item => item.IsInstanceOfType(e))).OrderBy(e => representationProvider.GetRepresentation(e).Label, NaturalStringComparer.DefaultInstance);

            // Result order is features, meshes, IFC objects, applications, setups, technical
            // points, measurements, then everything else by label.
            return ordered.Concat(other);
        }
        #endregion FilterAndOrderEntities

        public static bool HasProjectFolderStructure(this IPerspective perspective)
        {
            if (perspective == null) throw new ArgumentException(nameof(perspective));

            // Only a ProjectPerspective carries project metadata with a name to compare against
            // the folder.
            var proj = perspective as ProjectPerspective;
            if (proj == null)
                return false;
            var cat = perspective.Catalog;
            if (cat == null)
                return false;
            //// if the catalog is not local the referenced files should not be touched. So we can not have a valid project folder structure.
            if (!cat.Storage.IsLocal())
                return false;
            var dbPath = cat.Storage.LocalDatabasePath();
            var path = Path.GetDirectoryName(dbPath);

            string projectName = null;

            // A database path without a directory part cannot be checked against a project folder.
            if (String.IsNullOrEmpty(path))
                return false;
            if (!Directory.Exists(path))
                return false;

            var fileName = Path.GetFileName(path);
            projectName = proj.ProjectMetadata.Name;
            // The project must sit in a folder named after the project, compared without regard to
            // case.
            if (!string.Equals(fileName.ToLower(), projectName.ToLower()))
                return false;

            var hasValidProjectStructure = false;
            try
            {
                var searchPattern = WorkspaceConfiguration.ProjectFileExtension;
                // Searches subfolders too, so a second project file with the same name anywhere
                // below the folder makes the structure invalid, as does none.
                hasValidProjectStructure = Directory.GetFiles(path, projectName + searchPattern, SearchOption.AllDirectories).Length == 1;
            }
            catch (Exception ex)
            {
                // Any failure while listing files, such as a missing permission, counts as no
                // valid structure rather than propagating.
                hasValidProjectStructure = false;
                LogManager.GetCurrentClassLogger().Error($"Error checking the projects folder structure for {projectName}: {ex.Message}");
            }

            return hasValidProjectStructure;
        }
    }
}
