/*
 * Keeps one shared selection per string key for the whole process, so list views using the same
 * key read and write the same items. The first request for a key creates its instance and later
 * requests return that same one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    internal class TransferSelectionManager
    {
        private static readonly ConcurrentDictionary<string, TransferSelectionManager> _selectionManagerMap;        
        private readonly List<object> _keyValueSelection;

        static TransferSelectionManager()
        {
            _selectionManagerMap = new ConcurrentDictionary<string, TransferSelectionManager>();
        }

        private TransferSelectionManager()
        {
            _keyValueSelection = new List<object>();
        }

        public static TransferSelectionManager GetTransferSelectionManager(string key)
        {
            return _selectionManagerMap.GetOrAdd(key, k => new TransferSelectionManager());
        }

        public object[] GetSelection()
        {
            return _keyValueSelection?.ToArray();
        }

        public void SetSelection(IEnumerable<object> objects)
        {
            // A null sequence leaves the stored selection unchanged, while an empty one clears it.
            if (objects == null) return;

            // The copy is taken before clearing, so a lazy sequence is fully read first.
            var array = (from object o in objects select o).ToArray();

            _keyValueSelection.Clear();
            _keyValueSelection.AddRange(array);
        }
    }
}
