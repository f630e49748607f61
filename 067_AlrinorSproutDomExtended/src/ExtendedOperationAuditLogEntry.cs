/*
 * Wraps an operation audit log entry with lazily computed views of its data sources, resolved
 * against the perspective's query cache. Data flows in a chain: the raw source list feeds the
 * subset present in the cache, which feeds the image store kind check, and each step runs once on
 * first access and is then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Dom.Extended
{
    public class ExtendedOperationAuditLogEntry : ExtendedDomainObject
    {
        private readonly Lazy<IList<IDataSource>> dataSources;
        private readonly Lazy<IList<IDataSource>> existingDataSources;
        private readonly Lazy<ImageDataStoreKind> imageDataStoreKind;
        private readonly IOperationAuditLogEntry operationAuditLogEntry;

        public ExtendedOperationAuditLogEntry(IOperationAuditLogEntry operationAuditLogEntry, IPerspective perspective) : base(perspective)
        {
            if(operationAuditLogEntry == null) throw new ArgumentNullException(nameof(operationAuditLogEntry));

            this.operationAuditLogEntry = operationAuditLogEntry;
            // When TryGetDataSources fails, an empty list is used, so the dependent properties
            // give empty results or Undefined instead of throwing.
            dataSources = new Lazy<IList<IDataSource>>(() => operationAuditLogEntry.TryGetDataSources(out var x) ? x : new List<IDataSource>());
            existingDataSources = new Lazy<IList<IDataSource>>(() => dataSources.Value.Where(dataSource => Perspective.QueryCache.DataSources.Contains(dataSource)).ToList());
            imageDataStoreKind = new Lazy<ImageDataStoreKind>(() =>
            {
                foreach (var dataSource in existingDataSources.Value)
                {
                    // Only the first image of each source is checked; sources without images are
                    // skipped, and the first source that has one decides the result.
                    var image = Perspective.QueryCache.DataSourceToImages[dataSource].FirstOrDefault();
                    if (image == null) continue;
                    // A null or empty BlobKey means partitioned storage; any other key means blob
                    // storage.
                    return string.IsNullOrEmpty(image.BlobKey) ? ImageDataStoreKind.Partitioned : ImageDataStoreKind.AsBlob;
                }
                return ImageDataStoreKind.Undefined;
            });
        }
        /// <summary>
        /// Null formats are dropped, and duplicate formats become one set entry.
        /// </summary>
        public HashSet<string> DataFormats => dataSources.Value.Select(ds => ds.DataFormat).WhereNotNull().ToHashSet();
        public IList<IDataSource> DataSources => dataSources.Value;
        public IList<IDataSource> ExistingDataSources => existingDataSources.Value;
        public ImageDataStoreKind ImageDataStoreKind => imageDataStoreKind.Value;
    }
}
