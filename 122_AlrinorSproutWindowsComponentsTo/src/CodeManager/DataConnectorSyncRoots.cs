/*
 * Hands out one lock object per connector name, created on first request by GetOrAdd, so all
 * callers asking for the same name lock on the same object.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager {
  using System.Collections.Concurrent;

  internal static class DataConnectorSyncRoots {
    private static readonly ConcurrentDictionary<string, object> _syncRoots;

    public static object GetSyncRootForConnector(string connectorName) {
      return _syncRoots.GetOrAdd(connectorName, k => new object());
    }

    static DataConnectorSyncRoots() {
      _syncRoots = new ConcurrentDictionary<string, object>();
    }
  }
}
