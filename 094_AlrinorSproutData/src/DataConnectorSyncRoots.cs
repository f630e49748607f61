/*
 * Hands out one lock object per connector name, created on first request and kept in a static
 * concurrent map, so all callers using one name lock on the same object.
 */
using System.Collections.Concurrent;

namespace Alrinor.Sprout.Data
{
    public abstract class DataConnectorSyncRoots
    {
        private static readonly ConcurrentDictionary<string, object> SyncRootField = new ConcurrentDictionary<string, object>();

        public static object GetSyncRootForConnector(string connectorName)
        {
            // Under a race the factory may run twice, but GetOrAdd stores and returns only one
            // object.
            return SyncRootField.GetOrAdd(connectorName, CreateSyncRootForConnector);
        }

        private static object CreateSyncRootForConnector(object arg)
        {
            return new object();
        }
    }
}
