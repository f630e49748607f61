using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
    public abstract class CoordinateSystemManager
    {
        #region fields

        private static readonly Logger Logger;
        #endregion

        #region static constructor
        static CoordinateSystemManager()
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region properties

        /// <summary>
        /// Each read of this property tries to check out the base feature licence again.
        /// </summary>
        internal static bool IsLicenseAvailable
        {
            get
            {
                return LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Base);
            }
        }

        #endregion

        #region public methods


        /// <summary>
        /// Any failure during export is logged and swallowed, so callers get no exception.
        /// </summary>
        public static void ExportCoordinateSystemDatabase(IPerspective perspective)
        {
            try
            {
                CoordinateSystemDataManager.Instance.ExportDatabase(perspective.Catalog);
            }
            catch (Exception exc)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Export_FailedError, exc);
            }
        }


        public static void ExportCoordinateSystems(IPerspective perspective,
            IEnumerable<TransformationSet> transformationSets)
        {
            // A null transformationSets argument throws before the export is attempted. The
            // perspective is not checked.
            if (transformationSets == null)
            {
                throw new ArgumentNullException("transformationSets");
            }

            try
            {
                CoordinateSystemDataManager.Instance.Export(transformationSets, perspective.Catalog);
            }
            catch (Exception ex)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Export_FailedError, ex);
            }

        }

        [SuppressMessage("Reliability","CA2000:Dispose objects before losing scope", Justification = "Dispose is already handled.")]
        public static void ImportCoordinateSystems(IPerspective perspective)
        {
            var filename = string.Empty;
            try
            {
                #region monitor changes in import
                
                var hasDataImported = false;
                ((ICatalogOperationUnitProvider)perspective.Catalog).Gatherer = (unit, catalogOperation, obj) =>
                {
                    if (catalogOperation != CatalogOperation.Created && catalogOperation != CatalogOperation.Deleted)
                    {
                        return;
                    }

                    // Only transformation sets, geoid models and CSCS models mark data as
                    // imported. The gatherer is still detached for any other created or deleted
                    // object, so later operations in the same unit are no longer seen.
                    if (obj is ITransformationSet || obj is IGeoidModel || obj is ICscsModel)
                    {
                        hasDataImported = true;
                    }
                    unit.Gatherer = (Action<ICatalogOperationUnit, CatalogOperation, object>)null;
                };

                #endregion

                var coordinateSystemDataManager = CoordinateSystemDataManager.Instance;
                // The data manager is a shared singleton, so sets left from an earlier import are
                // cleared first. Otherwise they would be added to the catalog a second time.
                coordinateSystemDataManager.TransformationSets.Clear();

                var coordinateSystemImporters = ServiceProvider.Current.GetExports<IDataImport>()
                    .Select(export => export.Value)
                    .Where(importer => importer is ITransformationSetImport)
                    .ToList();
                // The Infinity file importer is always added next to the importers found through
                // the service provider that implement ITransformationSetImport.
#if OTHER_DOMAIN_VERSION
                coordinateSystemImporters.Add(new InfinityCoordinateSystemsFileImporter());
#endif
                var importResult = coordinateSystemDataManager.Import(perspective.Catalog, coordinateSystemImporters,
                                                         out filename);

                // A null result means no import took place, so nothing is reported.
                if (importResult == null)
                {
                    return;
                }

                #region record import info

                // When a set, geoid model or CSCS model was created or deleted during the import
                // and the catalog is a project catalog, the import is completed through
                // ImportResult and the duplicate check and unique naming below are skipped.
                if (hasDataImported && perspective.Catalog is ProjectCatalog)
                {
                    ImportResult.CompleteImport(perspective.Catalog);
                    return;
                }

                // Nothing is added when the user dismisses the audit information or the result
                // reports that no data was imported.
                if (!DataManager.ShowDataAuditInfo(importResult) || !importResult.HasDataImported)
                {
                    return;
                }

                #endregion

                #region reset is master if conflict and merge duplicates

                var operations = new List<Operation>();
                var existingTransformationSets = ((QueryCache)perspective.QueryCache).TransformationSets;
                foreach (var transformationSet in coordinateSystemDataManager.TransformationSets)
                {
                    // Incoming sets that are identical to an existing set, or that share its name
                    // and compare equal, are skipped instead of being added twice.
                    if (!CanAdd(transformationSet, existingTransformationSets))
                    {
                        continue;
                    }

                    // Names are made unique against the sets already in the project before the
                    // entity is created.
                    transformationSet.EnsureUniqueNames(existingTransformationSets.Cast<ITransformationSet>().ToList());
                    // Owners are cleared so that the new set does not keep the owners it came
                    // with.
                    transformationSet.Owners.Clear();
                    operations.Add(Operation.Factory.NewCreateOperation(transformationSet.Entity()));
                }

                #endregion

                // If every incoming set was a duplicate, the user is told that the import was
                // empty and the history stays unchanged.
                if (operations.Count == 0)
                {
                    DataManager.NotifyEmptyImport(filename);
                    return;
                }

                ((ICatalogOperationUnitProvider)perspective.Catalog).Gatherer = (Action<ICatalogOperationUnit, CatalogOperation, object>)null;
                // All creates run as one single or composite operation, so one history step undoes
                // the whole import.
                perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
            }
            catch (Exception ex)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Import_FailedError, ex);
                // A failed import is also reported as an empty import. The filename is still empty
                // if the failure came before Import set it.
                DataManager.NotifyEmptyImport(filename);
            }
            finally
            {
                #region remove gatherer changes monitor

                ((ICatalogOperationUnitProvider)perspective.Catalog).Gatherer = (Action<ICatalogOperationUnit, CatalogOperation, object>)null;

                #endregion
            }
        }

   

        public static void ImportCscsModel(IPerspective perspective)
        {
            try
            {
                CoordinateSystemDataManager.ImportCscsModel(perspective);
            }
            catch (Exception ex)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Import_CscsModel_FailedError, ex);
            }
        }

        public static void ImportGeoidModel(IPerspective perspective)
        {
            try
            {
                CoordinateSystemDataManager.ImportGeoidModel(perspective);
            }
            catch (Exception ex)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Import_GeoidModel_FailedError, ex);
            }
        }

        [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "Dispose is already handled.")]
        public static void ImportInfinityCoordinateSystems(IPerspective perspective)
        {
            var filename = string.Empty;
            
            try
            {
                #region monitor changes in import
                
                var hasDataImported = false;
                ((ICatalogOperationUnitProvider)perspective.Catalog).Gatherer = (unit, catalogOperation, obj) =>
                {
                    if (catalogOperation != CatalogOperation.Created && catalogOperation != CatalogOperation.Deleted)
                    {
                        return;
                    }

                    hasDataImported = true;
                    unit.Gatherer = null;
                };

                #endregion

                var coordinateSystemDataManager = CoordinateSystemDataManager.Instance;
                coordinateSystemDataManager.TransformationSets.Clear();

#if OTHER_DOMAIN_VERSION
                var coordinateSystemImporters = new List<IDataImport> { new InfinityCoordinateSystemsFileImporter() };
#endif
#if OTHER_DOMAIN_VERSION
                var importResult = coordinateSystemDataManager.Import(perspective.Catalog, coordinateSystemImporters,
                                                         out filename);
#endif

#if OTHER_DOMAIN_VERSION
                if (importResult == null)
                {
                    return;
                }
#endif

                #region record import info

                // Stops when the catalog changed during the import but the data manager holds no
                // transformation sets.
                if (hasDataImported && coordinateSystemDataManager.TransformationSets.Count == 0)
                {
                    return;
                }

#if OTHER_DOMAIN_VERSION
                if (!DataManager.ShowDataAuditInfo(importResult) || !importResult.HasDataImported)
                {
                    return;
                }
#endif

                #endregion

                #region reset is master if conflict and merge duplicates

                var operations = new List<Operation>();
                var existingTransformationSets = ((QueryCache)perspective.QueryCache).TransformationSets;
                foreach (var transformationSet in coordinateSystemDataManager.TransformationSets)
                {
                    if (!CanAdd(transformationSet, existingTransformationSets))
                    {
                        continue;
                    }

                    transformationSet.EnsureUniqueNames(existingTransformationSets.Cast<ITransformationSet>().ToList());
                    transformationSet.Owners.Clear();
                    operations.Add(Operation.Factory.NewCreateOperation(transformationSet.Entity()));
                }


                // Unlike the general import, the history operation runs even when the list is
                // empty, and the empty-import notice comes afterwards.
                perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));

                #endregion

                if (operations.Count == 0)
                {
                    DataManager.NotifyEmptyImport(filename);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(CultureInfo.InvariantCulture, Sprout.Windows.Components.Tools.Properties.Resources.CoordinateSytemManager_Import_FailedError, ex);
                DataManager.NotifyEmptyImport(filename);
            }
            finally
            {
                #region remove gatherer changes monitor

                ((ICatalogOperationUnitProvider)perspective.Catalog).Gatherer = (Action<ICatalogOperationUnit, CatalogOperation, object>)null;

                #endregion
            }

        }
        #region helper

        /// <summary>
        /// Deletes only the selected entities that GetDeletableCoordinateSystemEntities accepts.
        /// Entities it rejects are silently left in place. A busy ticket is held while the deletion
        /// runs.
        /// </summary>
        internal static void Delete(IEnumerable<IEntity> selectedEntities, IPerspective perspective)
        {
            using (BusyManager.Instance.GetTicket(typeof(CoordinateSystemManager), "coordinate_system_delete_busy"))
            {
                var operation = Operation.Factory.NewDeleteOperation(GetDeletableCoordinateSystemEntities(selectedEntities.ToList(), perspective));
                if (operation == null)
                {
                    return;
                }

                // Feedback is suppressed for this delete operation.
                operation.SuppressFeedback = true;
                perspective.Catalog.History.Do(operation);                
            } 
        }

        /// <summary>
        /// Filters a selection down to the entities that may be removed. Master transformation sets
        /// and sets with owners are kept. Predefined ellipsoids and projections are kept.
        /// Ellipsoids, projections, transformations, geoid models and CSCS models are kept while
        /// any transformation set in the query cache still refers to them. An empty selection gives
        /// an empty list.
        /// </summary>
        internal  static IEnumerable<IEntity> GetDeletableCoordinateSystemEntities(IList<IEntity> selectedEntities,
            IPerspective perspective)
        {
            #region transformation sets

            var deletableEntities = new List<IEntity>();
            deletableEntities.AddRange(
                    selectedEntities.OfType<ITransformationSet>().Where(ts => !ts.IsMaster() && !ts.HasOwners()).Cast<IEntity>());

            #endregion

            var queryCache = perspective.QueryCache;

            #region ellipsoids
            var ellipsoids = selectedEntities.OfType<IEllipsoid>().ToList();
            if (ellipsoids.Count > 0)
            {
                // An ellipsoid is deletable only when it is not predefined and no transformation
                // set uses it.
                deletableEntities.AddRange(ellipsoids.Where(ellipsoid => !EllipsoidManager.Instance.IsPredefined(ellipsoid) && queryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0).Cast<IEntity>());
            }
            #endregion
            #region Projections
            var projections = selectedEntities.OfType<IProjection>().ToList();
            if (projections.Count > 0)
            {
                deletableEntities.
                    AddRange(
                        projections.Where(projection => !ProjectionManager.Instance.IsPredefined(projection) && queryCache.ProjectionToTransformationSets[projection].Count == 0)
                            .Cast<IEntity>());
            }
            #endregion
            #region Transformations
            var transformations = selectedEntities.OfType<ITransformation>().ToList();
            if (transformations.Count > 0)
            {
                deletableEntities.
                    AddRange(
                        transformations.Where(transformation => queryCache.TransformationToTransformationSets[transformation].Count == 0)
                            .Cast<IEntity>());
            }
            #endregion
            #region GeoidModels
            var geoidModels = selectedEntities.OfType<IGeoidModel>().ToList();
            if (geoidModels.Count > 0)
            {
                deletableEntities.
                    AddRange(
                        geoidModels.Where(geoidModel => queryCache.GeoidModelToTransformationSets[geoidModel].Count == 0)
                            .Cast<IEntity>());
            }
            #endregion
            #region CscsModels
            var cscsModels = selectedEntities.OfType<ICscsModel>().ToList();
            if (cscsModels.Count > 0)
            {
                deletableEntities.AddRange(
                        cscsModels.Where(cscsModel => queryCache.CscsModelToTransformationSets[cscsModel].Count == 0)
                            .Cast<IEntity>());
            }
            #endregion

            return deletableEntities;
        }

        /// <summary>
        /// Returns false for a null set, or when an existing set is identical to it, or has the
        /// same name and is equal under TransformationSetComparer. Two sets with the same name that
        /// the comparer does not match can both be added. Null entries among the existing sets are
        /// ignored.
        /// </summary>
        private static bool CanAdd(object transformationSet, IEnumerable<ITransformationSet> transformationSets)
        {
            // This is a direct cast, so an object that is not an ITransformationSet throws
            // InvalidCastException instead of returning false.
            var ts = (ITransformationSet)transformationSet;
            return ts != null && !transformationSets.Any(x =>
            {
                if (x == null)
                {
                    return false;
                }

                if (x.IsIdentical(ts))
                {
                    return true;
                }

                // The name comparison is ordinal and case-sensitive.
                return string.Equals(x.Name, ts.Name) && TransformationSetComparer.Instance.Equals(x, ts);
            });
        }
        #endregion
        #endregion
    }
}
