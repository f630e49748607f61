/*
 * Moves lists of metadata providers through the system clipboard as a binary-serialized byte array
 * stored under the full type name of IMetadataProvider. CopyToClipboard writes that format and
 * TryGetData reads it back, so both rely on the same format key and on the list shape.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows;

    /// <summary>Provides helper methods to simplify the handling of clipboard objects.</summary>
    public abstract class ClipboardDomObjectHelper
    {
        /// <summary>
        /// The clipboard format name shared by the writer and the reader; the presence check in
        /// TryGetData uses the same type name.
        /// </summary>
        private static readonly string TypeCode = typeof(IMetadataProvider).FullName;

        /// <summary>Copies the given object to the clipboard.</summary>
        /// <param name="objects">The objects to be copied.</param>
        public static void CopyToClipboard(IEnumerable<IMetadataProvider> objects)
        {
            // Materializes the sequence into a List so a concrete collection is serialized, which
            // TryGetData later casts back to IList.
            var value = objects.ToList();

            var b = new BinaryFormatter();

            using (var ms = new MemoryStream())
            {
                b.Serialize(ms, value);
                var bytes = ms.ToArray();
                // Replaces the clipboard contents with the byte array under the custom format.
                Clipboard.SetData(TypeCode, bytes);
            }
        }

        /// <summary>
        /// Tries to the get metadata providers from the clipboard.
        /// </summary>
        /// <param name="objects">The metadata providers from the clipboard.</param>
        /// <returns>True, if successful.</returns>
        public static bool TryGetData(out IList<IMetadataProvider> objects)
        {
            // The out parameter stays null on every path that returns false.
            objects = null;

            var dataObject = Clipboard.GetDataObject();
            if (dataObject == null)
            {
                return false;
            }

            if (!dataObject.GetDataPresent(typeof(IMetadataProvider).FullName))
            {
                return false;
            }

            // The as-cast yields null when the stored data is not a byte array, which is also
            // reported as false.
            var bytes = Clipboard.GetData(TypeCode) as byte[];
            if (bytes == null)
            {
                return false;
            }

            var b = new BinaryFormatter();
            using (var ms = new MemoryStream(bytes))
            {
                // Deserializes the whole list that CopyToClipboard wrote.
                objects = (IList<IMetadataProvider>)b.Deserialize(ms);
            }
            return true;
        }
    }
}
