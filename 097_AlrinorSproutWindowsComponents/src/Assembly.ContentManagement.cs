/*
 * Helpers for content commands on the active project. They decide whether a report can be built,
 * stamp shared entities with their data source's name and coordinate-system owner, build contour
 * delete operations, and filter references and selection-part types. Most lookups go through a
 * query cache on Context by the reference's RootId and branch on its RootType. SetSharedValue
 * relies on GetSharedDataSource, which in turn uses IsDataSourceOfOwner, to pick the data source
 * an entity is tied to or to skip the entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Gives true only for two report names with non-empty items. For "points.xml", if at least
        /// one technical point has a stakeout result, the answer comes from ReportFactory given
        /// those staked points plus the active project's stakeout and unit settings. For
        /// "RoadStakeout", it is true as soon as any point has a road stakeout result. Any other
        /// name, empty items or another parameter type gives false.
        /// </summary>
        protected bool CanCreateReport(GenericCommandParameters genericCommandParameters)
        {
            if (genericCommandParameters.Is<ReportCommandParameters>())
            {
                var reportCommandParameters = genericCommandParameters as ReportCommandParameters;

                if (reportCommandParameters.ReportName == "points.xml" && reportCommandParameters.IsItemsEmpty == false)
                {
                    PointsReportParameters pointsReportParameters = genericCommandParameters as PointsReportParameters;

                    // The Any check avoids building the list and asking ReportFactory when nothing
                    // is staked. For example, results for points A and B where only B has a
                    // stakeout result give a list holding just B.
                    if (pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult.Any(tp => tp.Value.OfType<IPointStakeoutResult>().Any()))
                    {
                        List<ITechnicalPoint> stakedTechnicalPoints = pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult.Keys.Where(tp => pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult[tp].OfType<IPointStakeoutResult>().Any()).ToList();

                        // With no active project perspective, the null-conditional accesses below
                        // pass null stakeout and unit settings to ReportFactory.
                        ProjectPerspective projectPerspective = Context.PerspectiveProvider.Active as ProjectPerspective;

                        return ReportFactory.CanGenerateStakedPointsReport(reportCommandParameters.ReportName, stakedTechnicalPoints, projectPerspective?.StakeoutSettings.Current, projectPerspective?.ProjectSettings.Current.UnitSettings);
                    }
                }
                else if (reportCommandParameters.ReportName == "RoadStakeout" && reportCommandParameters.IsItemsEmpty == false)
                {
                    PointsReportParameters pointsReportParameters = genericCommandParameters as PointsReportParameters;

                    if (pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult.Keys.Any(tp => pointsReportParameters.QueryCache().TechnicalPointToPointSurveyResult[tp].OfType<IRoadStakeoutResult>().Any()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only the parameter type is checked, so any ReplaceCommandParameters instance enables the
        /// command.
        /// </summary>
        protected bool CanDoReplaceOperations(GenericCommandParameters parameter)
        {
            return parameter.Is<ReplaceCommandParameters>();
        }

        /// <summary>
        /// For each reference, narrows the given data source through GetSharedDataSource and, if
        /// the reference resolves to an Entity, sets its RootName to that data source's name.
        /// RootOwner becomes the owning coordinate system's name only when both the data source and
        /// that coordinate system are editable, and null otherwise. References with a null data
        /// source, a data source dropped by GetSharedDataSource, or a non-Entity target are left
        /// unchanged.
        /// </summary>
        protected void SetSharedValue(List<IObjectReference> references, IDataSource dataSource)
        {
            foreach (var individualReference in references)
            {
                // The original dataSource is taken afresh on each pass, so a surface's data source
                // chosen for one reference does not carry into the next.
                var item = dataSource;

                if (item == null)
                {
                    continue;
                }

                item = GetSharedDataSource(item, individualReference);

                if (item == null)
                {
                    continue;
                }

                // The entity is resolved through the measurement reference store's resolver, while
                // the surface and transformation lookups use Context's query cache.
                var entity = individualReference.Resolve(Context.MeasurementReferenceStore.Resolver);

                if (!(entity is Entity))
                {
                    continue;
                }

                var sharedEntity = (Entity)entity;

                // Expects at most one CoordinateSystem among the owners: SingleOrDefault gives
                // null if there is none and throws if there are several.
                var coordinateSystem = item.Owners.OfType<CoordinateSystem>().SingleOrDefault();

                if (coordinateSystem != null && item.IsEditable && coordinateSystem.IsEditable)
                {
                    sharedEntity.RootOwner = coordinateSystem.Name;
                }
                else
                {
                    sharedEntity.RootOwner = null;
                }

                sharedEntity.RootName = item.Name;
            }
        }

        protected void StakeoutTest()
        {
            List<IObjectReference> references = new List<IObjectReference>();

            if (references.Count > 0)
            {
                var item = references.First();

                if (item?.IsLoaded != true)
                {
                    return;
                }

                IList<IDataSource> dataSources = new List<IDataSource>();

                if (Context.PerspectiveProvider.Active is ProjectPerspective activeProjectPerspective)
                {
                    dataSources = activeProjectPerspective.GetDataSources();
                }

                var stakeoutApplications = new List<StakeoutApplicationBase>();

                var querCache = Context.Resolver.QueryCache();

                foreach (var reference in references)
                {
                    StakeoutApplicationBase stakeoutApplication = null;

                    if (typeof(TPSStakeoutApplication).IsAssignableFrom(reference.RootType))
                    {
                        stakeoutApplication = querCache.TPSStakeoutApplications.Find(reference.RootId);
                    }
                    else if (typeof(GNSSStakeoutApplication).IsAssignableFrom(reference.RootType))
                    {
                        stakeoutApplication = querCache.GNSSStakeoutApplications.Find(reference.RootId);
                    }
                    else if (typeof(LevelStakeoutApplication).IsAssignableFrom(reference.RootType))
                    {
                        stakeoutApplication = querCache.LevelStakeoutApplications.Find(reference.RootId);
                    }

                    if (stakeoutApplication != null)
                    {
                        stakeoutApplications.Add(stakeoutApplication);
                    }
                }
            }
        }

        /// <summary>
        /// For a surface, the surface's own data source replaces the one passed in, which is kept
        /// if the surface is not found. For a transformation set, null (meaning skip) is returned
        /// when any of its owners belongs to the passed data source. Every other root type returns
        /// the input unchanged.
        /// </summary>
        private IDataSource GetSharedDataSource(IDataSource dataSourceForSurfaceOrTransformationAlgorithm, IObjectReference individualReference)
        {
            if (typeof(Surface).IsAssignableFrom(individualReference.RootType))
            {
                Surface surface = Context.QueryCache().Surfaces.Find(individualReference.RootId);

                if (surface != null)
                {
                    dataSourceForSurfaceOrTransformationAlgorithm = surface.DataSource;
                }
            }
            else if (typeof(TransformationSet).IsAssignableFrom(individualReference.RootType))
            {
                TransformationSet transformationSet = Context.QueryCache().TransformationSets.Find(individualReference.RootId);

                if (transformationSet != null && transformationSet.Owners.Any(o => IsDataSourceOfOwner(o, dataSourceForSurfaceOrTransformationAlgorithm)))
                {
                    dataSourceForSurfaceOrTransformationAlgorithm = null;
                }
            }

            return dataSourceForSurfaceOrTransformationAlgorithm;
        }

        /// <summary>
        /// Matches an owner to the data source by comparing the owner's DataSource with
        /// IsIdentical. A nested TransformationSet instead compares its own owners directly with
        /// the data source, one level deep. Unlisted owner types give false.
        /// </summary>
        private bool IsDataSourceOfOwner(IEntity owner, IDataSource dataSource)
        {
            switch (owner)
            {
                case TransformationSet transformationSet:
                    return transformationSet.Owners.Any(o => o.IsIdentical(dataSource));
                case TPSInstrumentSetup tpsInstrumentSetup:
                    return tpsInstrumentSetup.DataSource.IsIdentical(dataSource);
                case GNSSInstrumentSetupEntity gnssInstrumentSetup:
                    return gnssInstrumentSetup.DataSource.IsIdentical(dataSource);
                case GNSSTrack gnssTrack:
                    return gnssTrack.DataSource.IsIdentical(dataSource);
                case TPSTraverseApplication tpsTraverseApplication:
                    return tpsTraverseApplication.DataSource.IsIdentical(dataSource);
                case TechnicalPoint technicalPoint:
                    return technicalPoint.DataSource.IsIdentical(dataSource);
                case Line line:
                    return line.DataSource.IsIdentical(dataSource);
                case Area area:
                    return area.DataSource.IsIdentical(dataSource);
                case Surface surface:
                    return surface.DataSource.IsIdentical(dataSource);
                case LevelLineApplication levelLineApplication:
                    return levelLineApplication.DataSource.IsIdentical(dataSource);
                case LevelMeasureApplication levelMeasureApplication:
                    return levelMeasureApplication.DataSource.IsIdentical(dataSource);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lazy iterator: nothing is looked up until the result is enumerated, so queryCache must
        /// stay usable until then. A reference found among surfaces yields a whole-surface delete.
        /// One found among cut-fill maps yields a delete only if its leaf resolves to an IContour.
        /// A RootId found in both therefore yields two operations.
        /// </summary>
        private IEnumerable<Operation> CreateDeleteContourOperations(IEnumerable<IObjectReference> references, IQueryCache queryCache)
        {
            foreach (var item in references)
            {
                var surface = queryCache.Surfaces.Find(item.RootId);

                if (surface != null)
                {
                    yield return new DeleteContourOperation(surface);
                }

                var cutFillMap = queryCache.CutFillMaps.Find(item.RootId);

                if (cutFillMap != null)
                {
                    var metadataContour = item.GetLeaf<IContour>(cutFillMap);

                    if (metadataContour != null)
                    {
                        yield return new DeleteContourOperation(cutFillMap, metadataContour);
                    }
                }
            }
        }

        /// <summary>
        /// Matches on the exact full type name, so references whose RootType merely derives from
        /// type are excluded. When nothing matches, a new empty list is returned.
        /// </summary>
        private List<IObjectReference> GetReferencesOfType(List<IObjectReference> references, Type type)
        {
            string typeFullName = type.FullName;

            List<IObjectReference> referencesOfType;

            if (references.FirstOrDefault(r => r.RootType.FullName == typeFullName) != default(IObjectReference))
            {
                referencesOfType = references.Where(r => r.RootType.FullName == typeFullName).ToList();
                return referencesOfType;
            }
            return new List<IObjectReference>();
        }

        /// <summary>
        /// Looks up by RootId alone without checking RootType first, and likewise in the GNSS
        /// variant below.
        /// </summary>
        private TPSInstrumentSetup ResolveTPSInstrumentSetupFromTPSInstrumentSetupReference(IObjectReference reference)
        {
            return Context.QueryCache().TPSInstrumentSetups.Find(reference.RootId);
        }

        private GNSSInstrumentSetupEntity ResolveGNSSInstrumentSetupFromGNSSInstrumentSetupReference(IObjectReference reference)
        {
            return Context.QueryCache().GNSSInstrumentSetups.Find(reference.RootId);
        }

        /// <summary>
        /// Keeps the selection-part types that the entity is an instance of, meaning part types its
        /// runtime type implements or derives from.
        /// </summary>
        private List<System.Type> GetPartsForInstrumentSetups(IEntity entity)
        {
            var typeList = TypeProvider.GetTypesForReferenceSelectionPart();

            typeList = typeList.Where(item => item.IsInstanceOfType(entity)).ToList();

            return typeList;
        }

        /// <summary>
        /// Unlike GetPartsForInstrumentSetups, this filters by the reference's LeafType and keeps
        /// part types assignable from it, so no entity has to be resolved.
        /// </summary>
        private List<System.Type> GetPartsForReferences(IObjectReference reference)
        {
            var typeList = TypeProvider.GetTypesForReferenceSelectionPart();

            typeList = typeList.Where(item => item.IsAssignableFrom(reference.LeafType)).ToList();

            return typeList;
        }
    }
}
