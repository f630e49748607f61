/*
 * Produces unique default names and ids for new workspace entities, such as areas, images, lines,
 * points, scans, coordinate-system objects and instrument applications, by reading the entities
 * currently held in the perspective's query cache. Each method collects the names already in use
 * into a hash set and passes it to NumberedNameBuilder with a base name, which is the caller's
 * defaultId when non-empty and otherwise a resource string. GetNextName also receives the name of
 * the most recently modified entity, and every call to it gets a case-insensitive set. Most
 * AppendNumberIfNameExits callers pass only the base name with a case-sensitive set. The
 * collections are re-read on every call.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// The only state is the lazily resolved cache, so each method is a read-only query. Two calls
    /// made before the first new entity is added see the same cache contents.
    /// </summary>
    public sealed class EntityNameBuilder
    {
        
        /// <summary>
        /// Resolved on the first Value access, not in the constructor. If perspective.QueryCache is
        /// not a QueryCache, the cast throws InvalidCastException from the first Create call rather
        /// than from construction.
        /// </summary>
        private readonly Lazy<QueryCache> queryCache;

        /// <summary>
        /// The null check runs eagerly, so a missing perspective fails here instead of later inside
        /// the lazy factory.
        /// </summary>
        internal EntityNameBuilder(IPerspective perspective)
        {
            if (perspective == null)
            {
                throw new ArgumentNullException(nameof(perspective));
            }

             // The lambda captures perspective, so the perspective is kept alive for as long as
             // this builder is.
             queryCache = new Lazy<QueryCache>(() => (QueryCache)perspective.QueryCache);
        }

        public string CreateNewAreaId([OptionalNewModelId] string defaultId = null)
        {
            // Get all existing object Ids:
            var existingIds = queryCache.Value.LibraryAreas.
                OrderByDescending(p => p.LastModifiedNoThrow()).
                Select(area => area.FeatureId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Get next name according to history
            var lastId = queryCache.Value.LibraryAreas.OrderByDescending(p => p.LastModifiedNoThrow()).
                FirstOrDefault()?.FeatureId;

            // lastId is the FeatureId of the area with the latest LastModifiedNoThrow value, or
            // null when there are no library areas. With defaultId null or "", the base name is
            // Resources.New_Area_Name.
            return NumberedNameBuilder.GetNextName(lastId, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_Area_Name : defaultId);
        }
        
        public string CreateNewImageName([OptionalNewModelId] string defaultId = null)
        {
            // Get all existing object Ids:
            var existingIds = queryCache.Value.Images.
                Select(image => image.Name).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Get next name according to history
            var lastImageName = queryCache.Value.Images.
                OrderByDescending(image => image.LastModifiedNoThrow()).
                Select(image => image.Name).
                FirstOrDefault();

            // Names are compared ignoring case, so "Image1" and "IMAGE1" count as a single
            // existing entry.
            return NumberedNameBuilder.GetNextName(lastImageName, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_Image_Name : defaultId);
        }

        public string CreateNewCSCSModelName([OptionalNewModelId] string defaultId = null)
        {
            // Example: defaultId "" makes IsNullOrEmpty true, so Resources.New_CSCSModel_Name is
            // used. A non-empty defaultId such as "Grid" is used exactly as given.
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_CSCSModel_Name : defaultId;

            // Entries with null or empty names are dropped. The set uses the default
            // case-sensitive comparer, so "Model" and "model" stay two separate entries.
            var existingIds = queryCache.Value.CscsModels.
                Where(cscsModel => !string.IsNullOrEmpty(cscsModel.Name)).
                Select(cscsModel => cscsModel.Name).
                ToHashSet();

            // Only the base name and the taken names are passed. There is no history of the last
            // model, unlike the GetNextName callers.
            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewEllipsoidName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Ellipsoid_Name : defaultId;

            var existingNames = queryCache.Value.Ellipsoids.
                Where(ellipsoid => !string.IsNullOrEmpty(ellipsoid.Name)).
                Select(ellipsoid => ellipsoid.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingNames);
        }

        public string CreateNewGeoidModelName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_GeoidModel_Name : defaultId;

            var existingIds = queryCache.Value.GeoidModels.
                Where(geoidModel => !string.IsNullOrEmpty(geoidModel.Name)).
                Select(geoidModel => geoidModel.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewGNSSAntennaName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Antenna_Name : defaultId;

            // Antennas are identified by IGSName, so uniqueness is checked against that property
            // and not against a display name.
            var existingIds = queryCache.Value.GNSSAntennas.
                Where(gnssAntenna => !string.IsNullOrEmpty(gnssAntenna.IGSName)).
                Select(gnssAntenna => gnssAntenna.IGSName).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        /// <summary> 
        ///    Create a new unique name for a LibraryImageGroup from the FeatureCollection
        /// </summary>
        public string CreateNewImageGroupName([OptionalNewModelId] string defaultId = null)
        {
            // Get all (used) existing image group Names from the featurecollection.
            var imageGroups = queryCache.Value.ImageGroups.Where(featureEntity => !string.IsNullOrEmpty(featureEntity.Name)).ToList();
            // Find the last item by iterating over them and get the name
            var lastImageGroup = imageGroups.OrderByDescending(imageGroup => imageGroup.LastModifiedNoThrow()).FirstOrDefault();
            // imageGroups is materialized once, so the most recent group and the existing-name set
            // come from the same filtered snapshot. A group with an empty name can therefore never
            // be chosen as the last one.
            string lastFeatureIdNumberString = lastImageGroup?.Name;

            // Get all existing object Ids:
            var existingIds = imageGroups.Select(featureEntity => featureEntity.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);

            return NumberedNameBuilder.GetNextName(lastFeatureIdNumberString, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_ImageGroup_Name : defaultId);
        }

        public string CreateNewLayerName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Layer_Name : defaultId;

            var existingNames = queryCache.Value.Layers.
                Where(layer => !string.IsNullOrEmpty(layer.Name)).
                Select(layer => layer.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingNames);
        }

        public string CreateNewLevelLineId([OptionalNewModelId] string defaultId = null)
        {
            // Get all (used) existing object Ids:
            var existingIds = queryCache.Value.LevelLineApplications.
                Select(featureEntity => featureEntity.LineId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Get next name according to history
            var lastLine = queryCache.Value.LevelLineApplications.
                OrderByDescending(p => p.LastModifiedNoThrow()).
                FirstOrDefault();

            // The null-conditional gives a null last id when there are no level line applications.
            return NumberedNameBuilder.GetNextName(lastLine?.LineId, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_LevelLine_Observation_Name : defaultId);
        }

        /// <summary>
        /// No resource fallback is used here: levelLineId itself is the base name, so a null or
        /// empty value goes straight to NumberedNameBuilder.
        /// </summary>
        public string CreateNewSplittedLevelLineId(string levelLineId)
        {
            var existingIds = queryCache.Value.LevelLineApplications.
                Select(featureEntity => featureEntity.LineId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Unlike the other AppendNumberIfNameExits callers, this set ignores case. An existing
            // "L1" therefore also blocks "l1".
            return NumberedNameBuilder.AppendNumberIfNameExits(levelLineId, existingIds);
        }

        public string CreateNewLineId([OptionalNewModelId] string defaultId = null)
        {
            // Get all (used) existing object Ids:
            var existingIds = queryCache.Value.LibraryLines.Select(featureEntity => featureEntity.FeatureId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Get next name according to history
            var lastFeature = queryCache.Value.LibraryLines.
                OrderByDescending(line => line.LastModifiedNoThrow()).
                FirstOrDefault();
            // Null when there are no library lines. The existing-id set itself is not filtered for
            // empty ids.
            string lastFeatureIdNumberString = lastFeature?.FeatureId;

            return NumberedNameBuilder.GetNextName(lastFeatureIdNumberString, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_Line_Name : defaultId);
        }

        public string CreateNewMeasureForesightApplicationName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_MeasureForesightApplication_Name : defaultId;

            // Setups with a null or empty MeasureForesightApplications list are skipped, which
            // avoids a null collection in SelectMany.
            var instrumentSetups = queryCache.Value.TPSInstrumentSetups.
                Where(s => s.MeasureForesightApplications != null && s.MeasureForesightApplications.Count > 0);

            // Names are flattened across all setups, and WhereNotNullOrEmpty removes blanks. A
            // name used in two setups appears only once in the set.
            var existingNames = instrumentSetups.SelectMany(s => s.MeasureForesightApplications).
                Select(application => application.Name).
                WhereNotNullOrEmpty().
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingNames);
        }

        public string CreateNewPointId([OptionalNewModelId] string defaultId = null)
        {
            // Get all existing object Ids:
            var existingIds = queryCache.Value.LibraryTechnicalPoints.
                Select(featureEntity => featureEntity.PointId()).
                WhereNot(string.IsNullOrEmpty).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Points are ordered by DateTime rather than LastModifiedNoThrow. The empty-id filter
            // above applies only to the set, so the most recent point may yield a null or empty
            // lastId.
            var lastId = queryCache.Value.LibraryTechnicalPoints.OrderByDescending(p => p.DateTime).FirstOrDefault()?.PointId();

            return NumberedNameBuilder.GetNextName(lastId, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_PointId_Name : defaultId);
        }

        public string CreateNewProjectionName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Projection_Name : defaultId;

            var existingIds = queryCache.Value.Projections.
                Where(projection => !string.IsNullOrEmpty(projection.Name)).
                Select(projection => projection.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewScanId([OptionalNewModelId] string defaultId = null)
        {
            // Scans without a FeatureId are excluded before both the last-scan lookup and the id
            // set, so the two are built from the same list.
            var scans = queryCache.Value.Scans.Where(featureEntity => !string.IsNullOrEmpty(featureEntity.FeatureId)).ToList();
            var lastScanFeature = scans.OrderByDescending(scan => scan.LastModifiedNoThrow()).FirstOrDefault();

            // Get all existing object Ids:
            var existingIds = scans.Select(featureEntity => featureEntity.FeatureId).ToHashSet(StringComparer.OrdinalIgnoreCase);

            string lastFeatureIdNumberString = lastScanFeature?.FeatureId;

            return NumberedNameBuilder.GetNextName(lastFeatureIdNumberString, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_Scan_Name : defaultId);
        }

        public string CreateNewScanGroupName([OptionalNewModelId] string defaultId = null)
        {
            // Get all (used) existing object Ids:
            var imageGroups = queryCache.Value.ScanGroups.Where(scanGroup => !string.IsNullOrEmpty(scanGroup.Name)).ToList();
            // Groups are ordered by LastModifiedNoThrow, latest first. FirstOrDefault yields null
            // when no scan group has a name.
            var last = imageGroups.OrderByDescending(scanGroup => scanGroup.LastModifiedNoThrow()).FirstOrDefault();
            var existingIds = imageGroups.Select(scanGroup => scanGroup.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);
            
            string lastFeatureIdNumberString = last?.Name;

            return NumberedNameBuilder.GetNextName(lastFeatureIdNumberString, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_ScanGroup_Name : defaultId);
        }

        public string CreateNewSetsOfAnglesApplicationName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_SetsOfAngles_Application_Name : defaultId;

            // Each setup contributes at most one name, and only when its SetsOfAnglesApplication
            // exists and is named. This keeps the Select below free of null dereferences.
            var instrumentSetups = queryCache.Value.TPSInstrumentSetups.
                Where(s => s.SetsOfAnglesApplication != null && !string.IsNullOrEmpty(s.SetsOfAnglesApplication.Name));

            var existingNames = instrumentSetups.
                Select(s => s.SetsOfAnglesApplication.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingNames);
        }

        public string CreateNewSiteId([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Site_Name : defaultId;

            // Site ids are neither filtered for empty values nor compared ignoring case. A null
            // FeatureId simply becomes one entry in the set.
            var existingIds = queryCache.Value.Sites.
                Select(site => site.FeatureId).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewSurfaceId([OptionalNewModelId] string defaultId = null)
        {
            var existingIds = queryCache.Value.LibrarySurfaces.
                OrderByDescending(p => p.LastModifiedNoThrow()).
                Select(surface => surface.FeatureId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // The collection is sorted a second time to find the most recently modified surface.
            // Its FeatureId, or null when there are none, is the history input.
            var lastFeature = queryCache.Value.LibrarySurfaces.
                OrderByDescending(p => p.LastModifiedNoThrow()).
                FirstOrDefault();

            return NumberedNameBuilder.GetNextName(lastFeature?.FeatureId, existingIds, string.IsNullOrEmpty(defaultId) ? Resources.New_SurfaceId_Name : defaultId);
        }

        public string CreateNewCutFillMapId([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_CutFillMapId_Name : defaultId;

            // The set is case-sensitive and unfiltered, so maps with null ids add a null entry.
            var existingIds = queryCache.Value.CutFillMaps.Select(mp => mp.FeatureId).ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewComparisonMapId([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_CutFillMapId_Name : defaultId;

            var existingIds = queryCache.Value.CutFillMaps.Select(mp => mp.FeatureId).ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewTransformationName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Transformation_Name : defaultId;

            // Transformations with null or empty names are skipped. Matching is case-sensitive.
            var existingIds = queryCache.Value.Transformations.Where(transformation => !string.IsNullOrEmpty(transformation.Name)).
                Select(transformation => transformation.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingIds);
        }

        public string CreateNewTransformationSetName([OptionalNewModelId] string defaultId = null)
        {
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_TransformationSet_Name : defaultId;

            // Same rules as transformations: blank names are dropped and comparison is
            // case-sensitive.
            var existingNames = queryCache.Value.TransformationSets.Where(transformationSet => !string.IsNullOrEmpty(transformationSet.Name)).
                Select(transformationSet => transformationSet.Name).
                ToHashSet();

            return NumberedNameBuilder.AppendNumberIfNameExits(defaultName, existingNames);
        }

        public string CreateNewTraverseId([OptionalNewModelId] string defaultId = null)
        {
            // The base name is resolved first because it is passed to GetNextName unchanged below.
            var defaultName = string.IsNullOrEmpty(defaultId) ? Resources.New_Traverse_Name : defaultId;

            // Only applications with a non-empty TraverseId are listed, so the last-modified pick
            // and the id set share one snapshot.
            var traverseApplications = queryCache.Value.TPSTraverseApplications.
                Where(t => !string.IsNullOrEmpty(t.TraverseId)).ToList();
            var lastTraverseApplication = traverseApplications.
                OrderByDescending(traverseApplication => traverseApplication.LastModifiedNoThrow()).
                FirstOrDefault();

            var existingIds = traverseApplications.
                Select(traverseApplication => traverseApplication.TraverseId).
                ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Example: if the latest application has TraverseId "T5", then "T5" and the
            // case-insensitive set of all traverse ids go to GetNextName along with the base name.
            return NumberedNameBuilder.GetNextName(lastTraverseApplication?.TraverseId, existingIds, defaultName);
        }

    }
}
