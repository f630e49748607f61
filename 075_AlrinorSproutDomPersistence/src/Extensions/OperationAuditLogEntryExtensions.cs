/*
 * Recovers the data sources recorded in an audit log entry's property bag by deserializing byte
 * arrays. A byte array under "CaptureDataSource" is read first and, when present, decides the
 * result alone; otherwise a serialized list under "DataSources" is read. Null and transient
 * sources are dropped, and the method reports true only when at least one remains.
 */
namespace Alrinor.Sprout.Dom.Persistence.Extensions
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Telemetry;

    /// <summary>
    /// Contains extension methods for operation audit log entries.
    /// </summary>
    public static class OperationAuditLogEntryExtensions
    {
        /// <summary>TryGetDataSources</summary>
        public static bool TryGetDataSources(this IOperationAuditLogEntry operationAuditLogEntry, out IList<IDataSource> datasources)
        {
            if (operationAuditLogEntry == null)
                throw new ArgumentNullException(nameof(operationAuditLogEntry));

            // Assigned before any return, so callers get an empty list, never null, when the
            // result is false.
            datasources = new List<IDataSource>();
            if (operationAuditLogEntry.Properties == null)
                return false;

            object dataSourceObject;
            if (operationAuditLogEntry.Properties.TryGetValue("CaptureDataSource", out dataSourceObject))
            {
                var byteArray = dataSourceObject as byte[];
                if (byteArray != null)
                {
                    var dataSource = BinaryConverter.FromByteArray<IDataSource>(byteArray);
                    if (dataSource != null && !dataSource.IsTransientNoThrow())
                        datasources.Add(dataSource);

                    // Returns even if that one source was dropped, so "DataSources" is skipped
                    // whenever "CaptureDataSource" holds bytes.
                    return datasources.Count > 0;
                }
            }
            if (operationAuditLogEntry.Properties.TryGetValue("DataSources", out dataSourceObject))
            {
                var byteArrays = dataSourceObject as byte[];
                if (byteArrays != null)
                {
                    var dataSources = BinaryConverter.FromByteArray<List<IDataSource>>(byteArrays);
                    if (dataSources != null)
                        foreach (var ds in dataSources)
                            if (ds != null && !ds.IsTransientNoThrow())
                                datasources.Add(ds);
                }
            }

            // For example, a list of three sources with one transient leaves two, so this returns
            // true.
            return datasources.Count > 0;
        }
    }
}
