using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Provides the basic storage services for sprout 4 workspaces. <see cref="IStorageServices"/>
    /// </summary>
    public sealed class StorageServices : IStorageServices
    {
        #region IStorageServices

        /// <summary>
        /// Copies all data from source into the target catalog. The result will contain
        /// all blobs in the target catalog that have been copied if the operation was successful
        /// or the blobs that have been copied until the error occured.
        /// </summary>
        /// <param name="sourceCatalog">The input/source catalog</param>
        /// <param name="targetCatalog">The target workspace</param>
        /// <param name="copyMode">The copy mode denotes the operation the storage services has to perform.</param>
        /// <returns>The result of the operation, in addition blobs might be copied even if the
        /// requested operation was not executed sucessfully.</returns>
        public long Copy(ICatalogOperationUnitProvider sourceCatalog, ICatalogOperationUnitProvider targetCatalog, CopyMode copyMode)
        {
            if ( sourceCatalog == null )
            {
                throw new ArgumentNullException("sourceCatalog");
            }

            if ( targetCatalog == null )
            {
                throw new ArgumentNullException("targetCatalog");
            }

            ICatalogOperationUnit sourceCatalogOperationUnit;
            HashSet<string> identifiers = null;


            // Copy everything excluding the identifiers.
            Func<string, bool> filter = null;
            if ( copyMode == CopyMode.WithoutHistory || copyMode == CopyMode.WithoutHistoryExceptImport )
            {
                identifiers = new HashSet<string>();

                #region Build the filter (query) to select the identifiers.

                // The set is filled inside one read unit, so every lookup below sees the same
                // state of the source catalog.
                using (sourceCatalogOperationUnit = sourceCatalog.BeginRead())
                {
                    #region Audit log

                    foreach ( AuditLogEntry entry in sourceCatalogOperationUnit.Get<AuditLogEntry>())
                    {
                        // Archive entries are kept.
                        if ( copyMode == CopyMode.WithoutHistory &&
                             entry is ArchiveAuditLogEntry )
                        {
                            continue;
                        }

                        // Keep the import entry.
                        if ( entry.AuditLogEntryKind == "CreateProject" )
                        {
                            continue;
                        }

                        identifiers.Add(entry.Id);
                    }

                    #endregion Audit log

                    #region BlobKeys

                    // Every blob is excluded unless it is referenced below.
                    foreach ( string blobKey in sourceCatalogOperationUnit.Ids<Blob>())
                    {
                        identifiers.Add(blobKey);
                    }

                    #endregion BlobKeys

                    #region Grid Models

                    #region CSCS

                    foreach ( CscsModel model in sourceCatalogOperationUnit.Get<CscsModel>())
                    {
                        // Keep data blobs
                        identifiers.Remove(model.BlobKey);
                    }

                    #endregion CSCS

                    #region Geoid

                    foreach ( GeoidModel geoidModel in sourceCatalogOperationUnit.Get<GeoidModel>())
                    {
                        // Keep data blobs
                        identifiers.Remove(geoidModel.BlobKey);
                    }

                    #endregion Geoid

                    #endregion Grid Models

                    #region Result

                    foreach (Result result in sourceCatalogOperationUnit.Get<Result>())
                    {
                        // In WithoutHistory a result keeps its blob. In WithoutHistoryExceptImport
                        // the result's own Id is added, and its blob stays in the set from the
                        // blob pass, so both are left out.
                        if (copyMode != CopyMode.WithoutHistoryExceptImport)
                        {
                            // Keep data blobs
                            identifiers.Remove(result.BlobKey);
                            continue;
                        }

                        identifiers.Add(result.Id);
                    }

                    #endregion

                    #region Images

                    foreach ( Image image in sourceCatalogOperationUnit.Get<Image>())
                    {
                        // Keep data blobs
                        identifiers.Remove(image.BlobKey);
                    }

                    #endregion Images

                    #region GNSSTrack

                    foreach ( GNSSTrack track in sourceCatalogOperationUnit.Get<GNSSTrack>())
                    {
                        // A track without observations or blob keys is skipped. Any blobs it would
                        // have referenced stay in the set.
                        IGNSSObservations observations = track.Observations;
                        if ( observations == null )
                        {
                            continue;
                        }

                        List<string> blobKeys = observations.BlobKeys;
                        if ( blobKeys == null )
                        {
                            continue;
                        }

                        // Keep data blobs
                        foreach ( string blobKey in blobKeys)
                        {
                            identifiers.Remove(blobKey);
                        }
                    }

                    #endregion GNSSTrack

                    #region Scans/PLY files

                    foreach ( Scan scanEntity in sourceCatalogOperationUnit.Get<Scan>())
                    {
                        // Only PointCloud shapes reference blobs here. Scans with any other shape,
                        // or with no shape, keep nothing through this loop.
                        PointCloud pointCloud = scanEntity.Shape as PointCloud;
                        if ( pointCloud == null )
                        {
                            continue;
                        }

                        foreach ( PointCloudRevision revision in pointCloud.Revisions )
                        {
                            foreach ( PointCloudSlice slice in revision.Slices)
                            {
                                // Keep data blobs
                                identifiers.Remove(slice.Id);
                            }
                        }
                    }

                    #endregion Scans/PLY files
                }

                // The lambda captures the set, so the set must not change after this point.
                filter = (r => identifiers.Contains(r));

                #endregion Build the filter (query) to select the identifiers.
            }

            // Any mode other than the two above leaves the filter null.
            return sourceCatalog.Copy(targetCatalog, null, filter);
        }
        #endregion IStorageServices

    }
}
