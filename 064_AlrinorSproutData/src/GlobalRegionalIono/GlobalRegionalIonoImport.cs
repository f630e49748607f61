/*
 * Loads iono models either into the persistence catalog or into a caller's list, skipping models
 * that the catalog already holds. Both public entry points first create the data source, then open
 * a read-write catalog unit through BeginImport. BeginImport gathers every stored message group
 * that carries iono models into existingGNSSMessageGroups. The freshly created models are compared
 * with those groups whose data source is null or has the same name; an equal match empties the
 * list, so nothing is added. Import writes a new group through the still-open unit, while
 * ImportGNSSGlobalRegionalIonoModel closes the unit at once and appends to the given list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using PPI_IONO_GLOBALREG;

namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    internal sealed unsafe partial class GlobalRegionalIonoImport : GlobalRegionalIonoFileBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly DataContext context;

        /// <summary>
        /// Returned in every ImportResult. Its Name is compared with the names on existing groups
        /// during the duplicate check.
        /// </summary>
        private DataSource dataSource;

        private NativeContext* ppi;

        /// <summary>
        /// Set to true only when a group is put into the catalog or at least one model is appended
        /// to the caller's list; it is never reset.
        /// </summary>
        private bool hasDataImported;

        /// <summary>
        /// Filled by BeginImport with the catalog groups whose model list is non-empty. It is the
        /// only input to the duplicate check.
        /// </summary>
        private List<IGNSSMessageGroup> existingGNSSMessageGroups;

        public IDataSource DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        public ImportResult Import()
        {
            ThrowIfDisposed();
            CreateDataSource();
            ICatalogOperationUnit catalogOperationUnit = null;
            try
            {
                // The unit stays open while PutGNSSMessageGroup writes. It is disposed in finally
                // whether or not the write succeeds.
                catalogOperationUnit = BeginImport(this.context.Catalog);
                PutGNSSMessageGroup(catalogOperationUnit);
            }
            finally
            {
                if (catalogOperationUnit != null)
                {
                    catalogOperationUnit.Dispose();
                }
            }
            return new ImportResult
            {
                DataSource = this.dataSource,
                HasDataImported = this.hasDataImported
            };
        }

        /// <summary>
        /// Writes nothing to the catalog. It reads the catalog only to find duplicates, then
        /// appends models to the caller's list, which must not be null.
        /// </summary>
        public ImportResult ImportGNSSGlobalRegionalIonoModel(IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels)
        {
            ThrowIfDisposed();
            if (gnssGlobalRegionalIonoModels == null)
            {
                throw new ArgumentNullException("gnssGlobalRegionalIonoModels");
            }
            CreateDataSource();
            // Catalog reading is skipped when the context or its catalog is null. Otherwise the
            // unit is opened only so that BeginImport fills existingGNSSMessageGroups, and it is
            // disposed right after.
            if (this.context != null && this.context.Catalog != null)
            {
                ICatalogOperationUnit catalogOperationUnit = null;
                try
                {
                    catalogOperationUnit = BeginImport(this.context.Catalog);
                }
                finally
                {
                    if (catalogOperationUnit != null)
                    {
                        catalogOperationUnit.Dispose();
                    }
                }
            }
            List<IGNSSGlobalRegionalIonoModel> list = CreateGNSSGlobalRegionalIonoModels();
            if (list != null && list.Count > 0)
            {
                using (List<IGNSSMessageGroup>.Enumerator enumerator = this.existingGNSSMessageGroups.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GNSSMessageGroup gNSSMessageGroup = (GNSSMessageGroup)enumerator.Current;
                        if (gNSSMessageGroup.DataSource == null || string.Equals(gNSSMessageGroup.DataSource.Name, this.dataSource.Name))
                        {
                            GNSSMessageGroupGlobalRegionalIonoModelComparer instance = GNSSMessageGroupGlobalRegionalIonoModelComparer.Instance;
                            // The comparer decides equality over whole model lists. One matching
                            // group empties the list and ends the search, so the loop below adds
                            // nothing.
                            if (GNSSMessageGroupGlobalRegionalIonoModelComparer.AreEqual(gNSSMessageGroup.GlobalRegionalIonoModels, list))
                            {
                                list.Clear();
                                break;
                            }
                        }
                    }
                }
                // hasDataImported is set inside the loop, so it stays false when the list was
                // emptied.
                using (List<IGNSSGlobalRegionalIonoModel>.Enumerator enumerator2 = list.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        IGNSSGlobalRegionalIonoModel item = enumerator2.Current;
                        gnssGlobalRegionalIonoModels.Add(item);
                        this.hasDataImported = true;
                    }
                }
            }
            return new ImportResult
            {
                DataSource = this.dataSource,
                HasDataImported = this.hasDataImported
            };
        }

        /// <summary>
        /// Opens a read-write unit and returns it to the caller, who owns it and must dispose it.
        /// Before returning, it records every stored group that has at least one iono model.
        /// </summary>
        private ICatalogOperationUnit BeginImport(Workspace.IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException("catalog");
            }
            ICatalogOperationUnit catalogOperationUnit = catalog.BeginReadWrite();
            using (IEnumerator<GNSSMessageGroup> enumerator = catalogOperationUnit.Get<GNSSMessageGroup>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GNSSMessageGroup current = enumerator.Current;
                    if (current.GlobalRegionalIonoModels != null && current.GlobalRegionalIonoModels.Count > 0)
                    {
                        this.existingGNSSMessageGroups.Add(current);
                    }
                }
            }
            return catalogOperationUnit;
        }

        /// <summary>
        /// Returns null in two cases: no models were created, or an existing group with no data
        /// source or a same-named one already holds an equal list. For example, importing the same
        /// file a second time finds the first import's group under the same source name. The list
        /// is cleared, a warning is logged and null is returned.
        /// </summary>
        private GNSSMessageGroup CreateGNSSMessageGroup()
        {
            List<IGNSSGlobalRegionalIonoModel> list = CreateGNSSGlobalRegionalIonoModels();
            if (list == null || list.Count == 0)
            {
                return null;
            }
            using (List<IGNSSMessageGroup>.Enumerator enumerator = this.existingGNSSMessageGroups.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GNSSMessageGroup gNSSMessageGroup = (GNSSMessageGroup)enumerator.Current;
                    if (gNSSMessageGroup.DataSource == null || string.Equals(gNSSMessageGroup.DataSource.Name, this.dataSource.Name))
                    {
                        GNSSMessageGroupGlobalRegionalIonoModelComparer instance = GNSSMessageGroupGlobalRegionalIonoModelComparer.Instance;
                        if (GNSSMessageGroupGlobalRegionalIonoModelComparer.AreEqual(gNSSMessageGroup.GlobalRegionalIonoModels, list))
                        {
                            list.Clear();
                            break;
                        }
                    }
                }
            }
            if (list.Count == 0)
            {
                Logger.Warn("GlobalRegionalIonoImport: not possible to import existing data again");
                return null;
            }
            return new GNSSMessageGroup
            {
                GlobalRegionalIonoModels = list
            };
        }

        /// <summary>
        /// DataSource is assigned before Put, which ties the stored group to this import's source.
        /// Later duplicate checks match groups by that source's name.
        /// </summary>
        private void PutGNSSMessageGroup(ICatalogOperationUnit workUnit)
        {
            GNSSMessageGroup gNSSMessageGroup = CreateGNSSMessageGroup();
            if (gNSSMessageGroup != null)
            {
                gNSSMessageGroup.DataSource = this.dataSource;
                workUnit.Put<GNSSMessageGroup>(gNSSMessageGroup, true);
                this.hasDataImported = true;
            }
        }

        /// <summary>
        /// With true, ReleaseResources runs first and base disposal follows in finally, so the
        /// object is marked disposed even if the release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
